/*
 * Defines a CheckBox that carries separate images for the unchecked, hovered, checked and
 * checked-hovered looks, plus a tooltip text for each check state. The values are stored as WPF
 * dependency properties so a style or template can bind to them. The control adds no behaviour of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CymeTix.UI
{
    public class Check : CheckBox
    {
        /// <summary>
        /// Registered without metadata, so each value defaults to null until set.
        /// </summary>
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty CheckIconProperty;
        public static readonly DependencyProperty CheckHoverIconProperty;
        public static readonly DependencyProperty UnCheckToolTipProperty;
        public static readonly DependencyProperty CheckToolTipProperty;
        static Check()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(Check));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(Check));
            CheckIconProperty = DependencyProperty.Register("CheckIcon", typeof(BitmapImage), typeof(Check));
            CheckHoverIconProperty = DependencyProperty.Register("CheckHoverIcon", typeof(BitmapImage), typeof(Check));
            UnCheckToolTipProperty = DependencyProperty.Register("UnCheckToolTip", typeof(string), typeof(Check));
            CheckToolTipProperty = DependencyProperty.Register("CheckToolTip", typeof(string), typeof(Check));

            // Makes WPF look up the default style keyed by the Check type instead of the CheckBox
            // style; the template that shows these icons comes from that style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Check), new FrameworkPropertyMetadata(typeof(Check)));
        }

        /// <summary>
        /// Bindings and styles call SetValue directly, so logic placed in these wrappers would be
        /// skipped.
        /// </summary>
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public BitmapImage HoverIcon
        {
            get { return (BitmapImage)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public BitmapImage CheckIcon
        {
            get { return (BitmapImage)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        public BitmapImage CheckHoverIcon
        {
            get { return (BitmapImage)GetValue(CheckHoverIconProperty); }
            set { SetValue(CheckHoverIconProperty, value); }
        }

        public string UnCheckToolTip
        {
            get { return (string)GetValue(UnCheckToolTipProperty); }
            set { SetValue(UnCheckToolTipProperty, value); }
        }

        public string CheckToolTip
        {
            get { return (string)GetValue(CheckToolTipProperty); }
            set { SetValue(CheckToolTipProperty, value); }
        }
    }
}
