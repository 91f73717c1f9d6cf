/*
 * Defines a Button for settings lists. It exposes a main icon and a third icon, each with a hover
 * image and a size, plus a visibility for the third icon and a hover background brush. All of them
 * are WPF dependency properties read by the control's style, which is found by the SettingItemCtrl
 * type key. The class itself has no event handling.
 */
using System.Windows;
using System.Windows.Controls;
using Syvolio.MsgMgr;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace CymeTix.UI
{
    public class SettingItemCtrl : Button
    {
        /// <summary>
        /// Registered with no metadata, so defaults come from the value types: null for the images
        /// and the brush, 0 for widths and heights, and Visible for ThirdIconVisibility.
        /// </summary>
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty HoverIconProperty;
        public static readonly DependencyProperty IconWidthProperty;
        public static readonly DependencyProperty IconHeightProperty;
        public static readonly DependencyProperty ThirdIconProperty;
        public static readonly DependencyProperty HoverThirdIconProperty;
        public static readonly DependencyProperty ThirdIconWidthProperty;
        public static readonly DependencyProperty ThirdIconHeightProperty;
        public static readonly DependencyProperty ThirdIconVisibilityProperty;
        public static readonly DependencyProperty HoverBackgroundProperty;

        static SettingItemCtrl()
        {
            IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(SettingItemCtrl));
            HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(BitmapImage), typeof(SettingItemCtrl));
            // Typed int, so SetValue with a double such as 16.0 fails type validation and throws;
            // code must pass whole numbers.
            IconWidthProperty = DependencyProperty.Register("IconWidth", typeof(int), typeof(SettingItemCtrl));
            IconHeightProperty = DependencyProperty.Register("IconHeight", typeof(int), typeof(SettingItemCtrl));
            ThirdIconProperty = DependencyProperty.Register("ThirdIcon", typeof(BitmapImage), typeof(SettingItemCtrl));
            HoverThirdIconProperty = DependencyProperty.Register("HoverThirdIcon", typeof(BitmapImage), typeof(SettingItemCtrl));
            ThirdIconWidthProperty = DependencyProperty.Register("ThirdIconWidth", typeof(int), typeof(SettingItemCtrl));
            ThirdIconHeightProperty = DependencyProperty.Register("ThirdIconHeight", typeof(int), typeof(SettingItemCtrl));
            // Because Visible is the default, a template bound to this shows the third icon unless
            // it is set to Collapsed or Hidden.
            ThirdIconVisibilityProperty = DependencyProperty.Register("ThirdIconVisibility", typeof(Visibility), typeof(SettingItemCtrl));
            // Typed SolidColorBrush rather than Brush, so gradient or image brushes cannot be
            // assigned.
            HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(SettingItemCtrl));

            // Points the default style lookup at the SettingItemCtrl type rather than Button.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SettingItemCtrl), new FrameworkPropertyMetadata(typeof(SettingItemCtrl)));
        }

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

        /// <summary>
        /// Read through GetValue, so a value set by a style or a binding is returned here as well.
        /// </summary>
        public int IconWidth
        {
            get { return (int)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public int IconHeight
        {
            get { return (int)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        public BitmapImage ThirdIcon
        {
            get { return (BitmapImage)GetValue(ThirdIconProperty); }
            set { SetValue(ThirdIconProperty, value); }
        }

        public BitmapImage HoverThirdIcon
        {
            get { return (BitmapImage)GetValue(HoverThirdIconProperty); }
            set { SetValue(HoverThirdIconProperty, value); }
        }

        public int ThirdIconWidth
        {
            get { return (int)GetValue(ThirdIconWidthProperty); }
            set { SetValue(ThirdIconWidthProperty, value); }
        }

        public int ThirdIconHeight
        {
            get { return (int)GetValue(ThirdIconHeightProperty); }
            set { SetValue(ThirdIconHeightProperty, value); }
        }

        public Visibility ThirdIconVisibility
        {
            get { return (Visibility)GetValue(ThirdIconVisibilityProperty); }
            set { SetValue(ThirdIconVisibilityProperty, value); }
        }

        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
    }
}
