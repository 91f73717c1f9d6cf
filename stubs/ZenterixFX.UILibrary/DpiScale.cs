// Stand-in for the ZenterixFX DPI helpers: the screen's scale against 96 dpi.
using System.Windows.Media;

namespace ZenterixFX.UILibrary.Util
{
    public static class DpiScale
    {
        /// <summary>
        /// 1.0 at 96 dpi. A visual that is not on screen is measured at the system DPI.
        /// </summary>
        public static double GetDpiScale()
        {
            return VisualTreeHelper.GetDpi(new DrawingVisual()).DpiScaleX;
        }
    }
}

namespace ZenterixFX.UILibrary.Wnd.Utils
{
    public static class SystemHelper
    {
        public static double dWndDIP
        {
            get { return ZenterixFX.UILibrary.Util.DpiScale.GetDpiScale(); }
        }
    }
}
