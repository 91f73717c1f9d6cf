// Stand-in for the ZenterixFX buttons: plain WPF buttons.
using System.Windows.Controls;

namespace ZenterixFX.UILibrary.UI
{
    public class IconButton : Button
    {
    }

    public class TextButton : Button
    {
    }
}
