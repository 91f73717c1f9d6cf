/*
 * Holds title-bar state as a lazily created singleton whose properties raise change notifications
 * through Set. The constructor reads the dev-environment flag and the entry assembly version. It
 * then subscribes to login, logout and language events. languageCodeMap is filled by SettingPopup,
 * and the language handler uses it to turn a code into a display name.
 */
using System;
using System.Collections.Generic;
using ZenterixFX.UILibrary.Helper;
using Syvolio.MsgMgr.Login;
using Syvolio.MainFrame.Module.AnchorPanel;
using CymeTix.Module.MoreInfoMenu;
using Syvolio.Update;
using System.Reflection;
using Syvolio.MsgMgr;
using Syvolio.MsgMgr.Info;
using CymeTix.UI;
using Syvolio.MsgBox.Option;
using Syvolio.MainFrame.Module.AnchorPanel.Tools;

namespace CymeTix.Module.Title
{
    internal class TitleLayoutVM : ViewModelBase
    {

        public static TitleLayoutVM Instance { get { return lazy.Value; } }
        /// <summary>
        /// Lazy&lt;T&gt; builds the single instance on first access to Instance.
        /// </summary>
        private static readonly Lazy<TitleLayoutVM> lazy = new Lazy<TitleLayoutVM>(() => new TitleLayoutVM());

        private bool _showTestDevTitle;
        public bool showTestDevTitle
        {
            get => _showTestDevTitle;
            set => Set(() => showTestDevTitle, ref _showTestDevTitle, value);
        }

        /// <summary>
        /// Kept only if the constructor fails before the version is read.
        /// </summary>
        private string _sVersion = "1.0.0.0";
        public string sVersion
        {
            get => _sVersion;
            set => Set(() => sVersion, ref _sVersion, value);
        }

        private bool _bIsLogined;
        public bool bIsLogined
        {
            get => _bIsLogined;
            set => Set(() => bIsLogined, ref _bIsLogined, value);
        }
        private string _selectLanguage = "";
        public string selectLanguage
        {
            get => _selectLanguage;
            set => Set(() => selectLanguage, ref _selectLanguage, value);
        }
        /// <summary>
        /// Maps language tag to menu header; empty until SettingPopup fills it.
        /// </summary>
        public Dictionary<string, string> languageCodeMap = new Dictionary<string, string>();
        public TitleLayoutVM()
        {
            // Any exception silently stops the remaining setup, leaving later handlers
            // unsubscribed.
            try
            {
                showTestDevTitle = MsgServer.Instance.m_bDevEnv;

                sVersion = "v" + Assembly.GetEntryAssembly()?.GetName().Version.ToString();

                LoginImpl.Instance.EventLoginSuccess += (s, e) => { bIsLogined = true; };
                LoginImpl.Instance.EventLogout += (s, e) => { bIsLogined = false; };

                MyLiveInfo.Instance.selectNewLanguage += (newLanguage) => {
                    // Known codes show their header; an unmapped code is shown as is.
                    if (languageCodeMap.ContainsKey(newLanguage))
                    {
                        selectLanguage = languageCodeMap[newLanguage];
                    }
                    else
                    {
                        selectLanguage = newLanguage;
                    }
                };
            }
            catch { }
        }
    }
}
