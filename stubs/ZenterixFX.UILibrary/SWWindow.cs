// Stand-in for the ZenterixFX window: no system title bar, its own minimize and close buttons
// drawn over the window's content (the template is in Themes/Generic.xaml).
using System.Windows;
using System.Windows.Controls;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace ZenterixFX.UILibrary.Wnd
{
    public class SWWindow : Window
    {
        static SWWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SWWindow), new FrameworkPropertyMetadata(typeof(SWWindow)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (GetTemplateChild("PART_MinButton") is Button minButton)
            {
                minButton.Click += (s, e) => OnMinimizeButtonClicked();
            }
            if (GetTemplateChild("PART_CloseButton") is Button closeButton)
            {
                closeButton.Click += (s, e) => OnCloseButtonClicked();
            }
        }

        protected virtual void OnMinimizeButtonClicked()
        {
            WindowState = WindowState.Minimized;
        }

        protected virtual void OnCloseButtonClicked()
        {
            Close();
        }
    }
}
