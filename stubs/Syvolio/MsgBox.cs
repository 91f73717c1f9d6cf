// Stand-in for the product's message box: WPF's MessageBox.
using System.Threading.Tasks;
using System.Windows;
using Syvolio.MsgBox.Option;

namespace Syvolio.MsgBox.Option
{
    public enum BoxIconType
    {
        IconTypeQuestion,
        Error
    }

    public class MessageBoxOption
    {
        public string MsgText;
        public bool IconVisible;
        public bool CancelVisible;
        public BoxIconType IconType;
    }
}

namespace Syvolio.MsgBox
{
    public class MsgBox
    {
        public static MsgBox Impl { get; } = new MsgBox();

        /// <summary>
        /// Modal; true when the user confirms.
        /// </summary>
        public bool Show(MessageBoxOption option)
        {
            MessageBoxImage icon = MessageBoxImage.None;
            if (option.IconVisible)
            {
                icon = option.IconType == BoxIconType.Error ? MessageBoxImage.Error : MessageBoxImage.Question;
            }
            MessageBoxButton buttons = option.CancelVisible ? MessageBoxButton.OKCancel : MessageBoxButton.OK;
            return MessageBox.Show(option.MsgText, "CymeTix", buttons, icon) == MessageBoxResult.OK;
        }

        /// <summary>
        /// Returns at once; the box shows when the UI thread is next free.
        /// </summary>
        public Task<bool> ShowAsync(MessageBoxOption option)
        {
            return Application.Current.Dispatcher.InvokeAsync(() => Show(option)).Task;
        }
    }
}
