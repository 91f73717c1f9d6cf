/*
 * Runs the settings popup: each button or menu item sends its click to a shared singleton (login,
 * update, process, panel layout or stream services) and often hides the popup first. The
 * constructor loads the language menu's tag-to-header pairs into
 * TitleLayoutVM.Instance.languageCodeMap, the same map the view model later uses to turn language
 * codes into display names. Choosing a language sets the program language, then asks the server
 * for live room info so the panel can be refreshed with it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZenterixFX.Dispatcher;
using Syvolio.MsgMgr.MsgProtocal;
using System.Diagnostics;
using System.Threading;
using ZenterixFX;
using ZenterixFX.UILibrary.UI;
using Syvolio;
using Syvolio.MainFrame.Module.AnchorPanel;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;
using CymeTix.Module.Title;
using Syvolio.Update;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Syvolio.MsgBox;
using Syvolio.MsgBox.Option;
using CymeTix.UI;

namespace CymeTix.Module.MoreInfoMenu
{
    /// <summary>
    /// SettingPopup.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPopup : Window
    {
        public SettingPopup()
        {
            InitializeComponent();
            // Most bindings use the shared title view model; the process-mode and settings buttons
            // are bound to the panel layout singleton instead.
            this.DataContext = TitleLayoutVM.Instance;
            //ItemsControl图像次像素，导致边框的圈粗细不一，主要是Menu的圈（MenuItem的循环Item引起的）
            this.UseLayoutRounding = true;
            programModeBtn.DataContext = PanelLayoutVM.Instance;
            settingsBtn.DataContext = PanelLayoutVM.Instance;
            // The map lives on a singleton, so it is cleared before refilling; TryAdd keeps the
            // first header if two items share a tag.
            TitleLayoutVM.Instance.languageCodeMap.Clear();
            if (LanguageMenu != null)
            {
                for (int i = 0; i < LanguageMenu.Items.Count; i++)
                {
                    var item = LanguageMenu.Items.GetItemAt(i) as MenuItem;
                    TitleLayoutVM.Instance.languageCodeMap.TryAdd(item.Tag as string, item.Header as string);
                }
                // If selectLanguage still holds a code that is a menu tag, it is swapped for that
                // item's header, e.g. "en-US" becomes its Header text; otherwise it is left
                // unchanged.
                if (TitleLayoutVM.Instance.languageCodeMap.ContainsKey(TitleLayoutVM.Instance.selectLanguage))
                {
                    TitleLayoutVM.Instance.selectLanguage = TitleLayoutVM.Instance.languageCodeMap[TitleLayoutVM.Instance.selectLanguage];
                }
            }
        }
        void DetachObsClick(object sender, RoutedEventArgs e)
        {
            // Does not detach anything itself; it only posts a toDetachObsWnd message through the
            // dispatcher.
            ThDispatcher.Current.PostMessage(new toDetachObsWnd());
        }
        private void HelpClick(object sender, RoutedEventArgs e)
        {
        }

        private void PolicyRoleClick(object sender, RoutedEventArgs e)
        {
            try
            {
                string url = "https://article.streamsite.example/p/1033/privacy_policy.html?_theme={1}";
                // UseShellExecute lets the system's default handler open the address; any failure
                // is swallowed.
                var psi = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };
                Process.Start(psi);
            }
            catch { }
        }
        private void UpdateClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Passes the UI locale to the updater before showing it.
                MainUP.Instance.setLCID(DataCenter.Instance.sUILcid);
                MainUP.Instance.ShowUpdate(true);


            }
            catch { }

        }
        private void AboutClick(object sender, RoutedEventArgs e)
        {
        }
        private void ChangeLanguage(string sLang)
        {
            try
            {
                // Hides the popup before the language switch.
                Visibility = Visibility.Hidden;

                MyLiveInfo.Instance.SetExeLanguage(sLang);
            }
            catch { }
        }

        private void LogoutClick(object sender, RoutedEventArgs e)
        {
            // Logout is refused while a live stream is running.
            if (MyLiveInfo.Instance.bIsLiving)
            {
                System.Windows.MessageBox.Show("Currently live streaming,please stop streaming and try again.");
                return;
            }
            LoginImpl.Instance.Logout();
        }

        private void UpdateLang(string lang)
        { 
            // The language is set first, so the room-info refresh runs after the switch.
            ChangeLanguage(lang);
            UpdateRoomInfoLang();
        }

        /// <summary>
        /// Async void, so callers do not wait for the refresh.
        /// </summary>
        private async void UpdateRoomInfoLang()
        {
            var result = await StreamFunc.GetLiveRoomInfo();
            // Shows an error box and stops if the call returned a description or no response.
            if (result.sDesc != "" || result.rsp == null)
            {
                MsgBox.Impl.ShowAsync(new MessageBoxOption()
                {
                    MsgText = result.sDesc,
                    IconVisible = true,
                    IconType = Syvolio.MsgBox.Option.BoxIconType.Error,
                });
                return;
            }
            // If rsp is not a LiveRoomView, the cast passes null.
            PanelLayoutVM.Instance.UpdateRoomInfo(result.rsp as LiveRoomView);
        }

        private void OnLanguageClick(object sender, RoutedEventArgs e)
        {
            var btn = sender as TextButton;
            // Falls back to "en-US" when the button has no Tag.
            string lang = "en-US";
            if (btn.Tag != null)
            {
                lang = btn.Tag.ToString();
            }
            UpdateLang(lang);
        }

        private void LoginClick(object sender, RoutedEventArgs e)
        {
            LoginImpl.Instance.ShowLoginWnd(App.Current.MainWindow, false);
        }

        private void programMode_click(object sender, RoutedEventArgs e)
        {
            PanelLayoutVM.Instance.switchProgramMode();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as MenuItem;
            string lang = "en-US";
            if (btn.Tag != null)
            {
                lang = btn.Tag.ToString();
            }
            UpdateLang(lang);
            // Closes the submenu once a language is chosen.
            LanguageMenu.IsSubmenuOpen = false;
        }

        private void SettingsClick(object sender, RoutedEventArgs e)
        {
            Visibility = System.Windows.Visibility.Hidden;
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // The wait and the settings message run on a new thread, so the 100 ms sleep
                    // does not block the UI thread; the catch only covers starting the thread, not
                    // errors inside it.
                    new Thread(() =>
                    {
                        Thread.Sleep(100);
                        ObsManager.Instance.SendExeClickSettings();
                    }).Start();
                }
                catch
                {

                }

            });
        }


        public void hideSubMenu()
        {
            // Public so other code can close the language submenu.
            LanguageMenu.IsSubmenuOpen = false;
        }

        private void LanguageMenu_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Makes the popup visible again and opens the language submenu whenever the pointer
            // enters the menu.
            Visibility = System.Windows.Visibility.Visible;
            LanguageMenu.IsSubmenuOpen = true;
            this.Show();
        }
    }
}
