/*
 * Drives the title bar's settings button and its popup menu. Hovering opens the popup after half a
 * second if the pointer is still over the button, and a click opens it at once. Leaving either the
 * button or the popup starts a 0.2 second check, which hides the popup only when neither is
 * hovered; two flags track this. On load the popup window is created and a one-shot six-second
 * timer starts the update check. All timers are DispatcherTimers, so their ticks run on the UI
 * thread alongside the mouse events and the flags need no locking.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ZenterixFX.UILibrary.Wnd.Utils;
using Syvolio.Update;
using Syvolio.MsgMgr.Info;

namespace CymeTix.Module.Title
{
    public partial class TitleLayout : UserControl
    {
        /// <summary>
        /// Created once in CreateSettingPopupWnd on Loaded; until then the show paths skip it.
        /// </summary>
        private CymeTix.Module.MoreInfoMenu.SettingPopup _popup = null;
        private DispatcherTimer _checkShowTimer = null;
        private DispatcherTimer _checkHideTimer = null;
        private DispatcherTimer _checkUpdateTimer = null;

        /// <summary>
        /// bCtrlHover follows the settings button and bWinHover the popup; the popup hides only
        /// when both are false.
        /// </summary>
        private bool bCtrlHover = false;
        private bool bWinHover = false;


        public TitleLayout()
        {
            InitializeComponent();
            this.DataContext = TitleLayoutVM.Instance;

            Loaded += SettingCtrl_Loaded;
            // Timers are built before Loaded because SettingCtrl_Loaded starts the update timer.
            _initTimer();
        }

        private void MoreInfo_Click(object sender, RoutedEventArgs e)
        {
            double dDpiScale = SystemHelper.dWndDIP;
            Point point = settBtn.PointToScreen(new Point(0, 0));
            if (_popup != null)
            {
                // PointToScreen returns physical pixels, so dividing by the DPI scale converts
                // them to window units. At scale 1.5, a button at screen x 1500 that is 40 wide
                // gives 1000 + 20 - 100 = 920 for Left; Top sits one unit below the button.
                _popup.Left = point.X / dDpiScale + settBtn.ActualWidth / 2 - 100;
                _popup.Top = point.Y / dDpiScale + settBtn.ActualHeight + 1;
                _popup.Show();
            }
            // Marks the button as hovered, so a hide check that is already running does not close
            // the popup just opened.
            bCtrlHover = true;
        }

        private void SettingCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CreateSettingPopupWnd();
                // The tick stops this timer, so the update check runs once, six seconds after
                // loading.
                _checkUpdateTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        private void _initTimer()
        {
            try
            {
                _checkShowTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkShowTimer.Interval = TimeSpan.FromSeconds(0.5);  // 界面显示一段时间后，且鼠标还在按钮上，则显示更多信息列表
                _checkShowTimer.Tick += new EventHandler(_checkShowTimer_Tick);

                _checkHideTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkHideTimer.Interval = TimeSpan.FromSeconds(0.2);      // 鼠标离开设置按钮后，等待[0.2]s，此时若弹出界面也是未Hover状态，则关闭二级界面
                _checkHideTimer.Tick += new EventHandler(_checkHideTimer_Tick);

                _checkUpdateTimer = new DispatcherTimer(DispatcherPriority.Background);
                _checkUpdateTimer.Interval = TimeSpan.FromSeconds(6.0);
                _checkUpdateTimer.Tick += new EventHandler(_checkUpdateTimer_Tick);
            }
            catch (Exception)
            {
            }
        }

        private void _checkUpdateTimer_Tick(Object sender, EventArgs e)
        {
            // Stopped first, so the update check is not repeated every six seconds.
            if (_checkUpdateTimer.IsEnabled) { _checkUpdateTimer.Stop(); }
            _initUpdateStatus();
        }

        private void _initUpdateStatus()
        {
            // 更新初始化
            MainUP.Instance.setLCID(DataCenter.Instance.sUILcid);
            MainUP.Instance.ShowUpdate(false);
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The guard keeps repeated enter events from restarting the half-second wait.
                if (!_checkShowTimer.IsEnabled)
                {
                    _checkShowTimer.Start();
                }
                bCtrlHover = true;
            }
            catch (Exception)
            {
            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (!_checkHideTimer.IsEnabled)
                {
                    _checkHideTimer.Start();
                }
                bCtrlHover = false;
            }
            catch (Exception)
            {
            }
        }

        private void _checkShowTimer_Tick(Object sender, EventArgs e)
        {    // 鼠标悬浮 [0.5s] 后，界面不再显示，但鼠标还在此处则仍显示
            try
            {
                Point mousePosInCtrl = Mouse.GetPosition(this.settBtn);
                // Strict comparisons: a pointer exactly on the button's edge counts as outside,
                // and the popup is not shown.
                if (mousePosInCtrl.X > 0 && mousePosInCtrl.Y > 0
                    && mousePosInCtrl.X < this.settBtn.ActualWidth && mousePosInCtrl.Y < this.settBtn.ActualHeight)
                {
                    double dDpiScale = SystemHelper.dWndDIP;
                    Point point = settBtn.PointToScreen(new Point(0, 0));
                    if (_popup != null)
                    {
                        _popup.Left = point.X / dDpiScale + settBtn.ActualWidth / 2 - 100;
                        _popup.Top = point.Y / dDpiScale + settBtn.ActualHeight + 1;
                        _popup.Show();
                    }
                }
                // One-shot, so each hover gives a single check.
                if (_checkShowTimer.IsEnabled) { _checkShowTimer.Stop(); }
            }
            catch (Exception)
            {
            }
        }

        private void _checkHideTimer_Tick(Object sender, EventArgs e)
        {
            try
            {
                // Measured relative to the popup. This only sets bWinHover to true; clearing it is
                // left to the popup's MouseLeave handler.
                Point mousePosInCtrl = Mouse.GetPosition(_popup);
                if (mousePosInCtrl.X > 0 && mousePosInCtrl.Y > 0
                    && mousePosInCtrl.X < _popup.ActualWidth && mousePosInCtrl.Y < _popup.ActualHeight)
                {
                    bWinHover = true;
                }

                // Hides only when neither the button nor the popup is hovered, and closes the
                // submenu before the popup itself.
                if (!bCtrlHover && !bWinHover)
                {
                    _popup?.hideSubMenu();
                    _popup?.Hide();
                }

                if (_checkHideTimer.IsEnabled) { _checkHideTimer.Stop(); }
            }
            catch (Exception)
            {

            }
        }

        private void CreateSettingPopupWnd()
        {
            try
            {
                // The guard keeps a single popup if Loaded fires more than once.
                if (_popup == null)
                {
                    _popup = new CymeTix.Module.MoreInfoMenu.SettingPopup();
                    // Owned by the window that hosts this control.
                    _popup.Owner = Window.GetWindow(this);

                    _popup.MouseEnter += (s, args) =>
                    {
                        bWinHover = true;
                    };

                    _popup.MouseLeave += (s, args) =>
                    {
                        bWinHover = false;
                        // Leaving the popup starts the same 0.2 second hide check as leaving the
                        // button.
                        if (_checkHideTimer != null && !_checkHideTimer.IsEnabled)
                        { _checkHideTimer.Start(); }
                    };
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
