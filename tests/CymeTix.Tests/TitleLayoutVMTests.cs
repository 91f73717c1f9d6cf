/*
 * Checks that TitleLayoutVM follows language and sign-in changes made through the MyLiveInfo and
 * LoginImpl singletons; since these are shared instances, map entries and the UI language set here
 * persist across tests.
 */
using CymeTix.Module.Title;
using Syvolio.MsgMgr.Info;
using Syvolio.MsgMgr.Login;
using Xunit;

namespace CymeTix.Tests
{
    public class TitleLayoutVMTests
    {
        [Fact]
        public void PickedLanguageShowsItsMenuName()
        {
            var vm = TitleLayoutVM.Instance;
            // As SettingPopup fills it from the language menu.
            vm.languageCodeMap["en-US"] = "English";
            vm.languageCodeMap["th-TH"] = "ไทย";

            MyLiveInfo.Instance.SetExeLanguage("th-TH");
            Assert.Equal("ไทย", vm.selectLanguage);
            Assert.Equal("th-TH", DataCenter.Instance.sUILcid);

            // xx-XX has no map entry, so the expected display falls back to the language code
            // itself.
            MyLiveInfo.Instance.SetExeLanguage("xx-XX");
            Assert.Equal("xx-XX", vm.selectLanguage);
        }

        [Fact]
        public void SignInAndOutFollowLogin()
        {
            var vm = TitleLayoutVM.Instance;

            LoginImpl.Instance.ShowLoginWnd(null, false);
            // Expects the sign-in to reach the view model before ShowLoginWnd returns.
            Assert.True(vm.bIsLogined);

            LoginImpl.Instance.Logout();
            Assert.False(vm.bIsLogined);
        }
    }
}
