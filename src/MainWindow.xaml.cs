/*
 * Hosts the main window. The constructor fits the window to the screen work area and hooks Win32
 * messages, and the title bar content is added once the window has loaded. The title-bar handlers
 * minimize, drag or close the window. A system close request and the close button share one path:
 * it asks for confirmation while streaming, stops the stream, ends the message server and then
 * exits the whole application.
 */
using ZenterixFX.Log;
using ZenterixFX.UILibrary.Wnd;
using CymeTix.Module.Title;
using Syvolio.MsgBox;
using Syvolio.MsgBox.Option;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Interop;

namespace CymeTix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        public MainWindow()
        {
            double SMWidth = System.Windows.SystemParameters.WorkArea.Size.Width;
            double SMHeight = System.Windows.SystemParameters.WorkArea.Size.Height;

            // Capped at 1410 by 860 device-independent units; a 1366 by 728 work area gives a
            // Width of 1366 and a Height of 728.
            Width = SMWidth > 1410 ? 1410 : SMWidth;
            Height = SMHeight > 860 ? 860 : SMHeight;

            if (SMWidth > 1024)
            {
                MinWidth = 1024;
            }
            else
            {
                // Below 1024 wide, the minimum and maximum both equal the work area width, so the
                // window cannot be resized horizontally.
                MinWidth = SMWidth;
                MaxWidth = SMWidth;
            }

            if (SMHeight > 768)
            {
                MinHeight = 768;
            }
            else
            {
                // For a 728-high work area, this allows heights from 718 to 728.
                MinHeight = SMHeight - 10;
                MaxHeight = SMHeight;
            }

            SourceInitialized += (s, e) =>
            {
                // The window handle only exists once SourceInitialized fires, so the hook is
                // attached here and not in the constructor.
                HwndSource hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                hwndSource.AddHook(WpfHandleWinowMsg);
            };

            InitializeComponent();
            Loaded += MainWindow_Loaded;
        }

        /// <summary>
        /// A system close, such as Alt+F4 or the taskbar menu, is marked handled and takes the close
        /// button's path, which stops a live stream and ends the message server before exiting.
        /// </summary>
        public System.IntPtr WpfHandleWinowMsg(System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAND && (int)wParam == SC_CLOSE)
            {
                handled = true;
                OnCloseButtonClicked();
            }
            return System.IntPtr.Zero;
        }

        private void MainWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Any failure while building the title content is swallowed, leaving the title bar
                // without it.
                HeaderTitleBar.Children.Add(new TitleLayout());
            }
            catch
            { }
        }

        #region 标题栏按钮
        protected override void OnMinimizeButtonClicked()
        {
            try
            {
                WindowState = System.Windows.WindowState.Minimized;
            }
            catch
            { }
        }

        /// <summary>
        /// Declared async void, so callers such as the message hook return before the exit
        /// finishes; all exceptions are swallowed here.
        /// </summary>
        protected async override void OnCloseButtonClicked()
        {
            try
            {
                if (MyLiveInfo.Instance.bIsLiving)
                {
                    // Show returns false when the user declines, and the window then stays open.
                    if (!MsgBox.Impl.Show(new MessageBoxOption()
                    {
                        MsgText = Tools.getLanguange("Streaming_Need_Confirm_Exit", "Currently live streaming, confirm exit?"),
                        IconVisible = true,
                        CancelVisible = true,
                        IconType = BoxIconType.IconTypeQuestion
                    }))
                    {
                        return;
                    }

                    // 需要同步关闭推流,确保逻辑线程退出
                    Syvolio.MainFrame.Module.AnchorPanel.PanelLayoutVM.Instance.StopLive(false);
                    this.Hide();

                    // Blocks the UI thread for one second after hiding, which gives the stopped
                    // stream time to wind down before the message server ends.
                    Task.Delay(1000).Wait();
                }
                Logging.Impl.Info("User click exit app.");

                Hide();
                // Awaited before ExitApp, which kills the process, so the server finishes ending
                // first.
                await MsgServer.Instance.End();
                App.Ins.ExitApp();
            }
            catch
            { }
        }
        #endregion

        private void OnTitleLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left mouse button is not down; the catch absorbs that.
                DragMove();
            }
            catch
            {

            }
        }
    }
}
