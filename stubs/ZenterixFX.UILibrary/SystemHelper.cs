// Stand-in for the ZenterixFX DPI helpers: the screen's scale against 96 dpi.
using System.Windows.Media;

namespace ZenterixFX.UILibrary.Wnd.Utils
{
    public static class SystemHelper
    {
        /// <summary>
        /// 1.0 at 96 dpi. A visual that is not on screen is measured at the system DPI.
        /// </summary>
        public static double dWndDIP
        {
            get { return VisualTreeHelper.GetDpi(new DrawingVisual()).DpiScaleX; }
        }
    }
}
