using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox
{
    public static class IconUtilities
    {
        /// <summary>Converts a Win32 icon (e.g. SystemIcons.Error) into a WPF image source.</summary>
        public static ImageSource ToImageSource(Icon icon)
        {
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>The system icon matching a MessageBoxImage; null for None.</summary>
        public static ImageSource FromMessageBoxImage(MessageBoxImage image)
        {
            switch (image)
            {
                case MessageBoxImage.Error:
                    return ToImageSource(SystemIcons.Error);
                case MessageBoxImage.Warning:
                    return ToImageSource(SystemIcons.Warning);
                case MessageBoxImage.Question:
                    return ToImageSource(SystemIcons.Question);
                case MessageBoxImage.Information:
                    return ToImageSource(SystemIcons.Information);
                default:
                    return null;
            }
        }
    }
}
