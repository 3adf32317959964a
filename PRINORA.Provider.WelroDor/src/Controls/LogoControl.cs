using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace PRINORA.Provider.WelroDor.Controls
{
    /// <summary>
    /// Shows the product's 64-pixel logo.
    /// </summary>
    public class LogoControl : ContentControl
    {
        public LogoControl()
        {
            var logo = Properties.Resources.Logo64;
            if (logo != null)
            {
                Content = new Image
                {
                    Source = Imaging.CreateBitmapSourceFromHBitmap(logo.GetHbitmap(), System.IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions())
                };
            }
        }
    }
}
