/*
 * Specializes BaseStandardWindow with BitmapImage and bool as its type arguments; one constructor
 * forwards an image to the base, the other passes none.
 */
using System.Windows.Media.Imaging;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Windows
{
    public class WinImageViewerBase : BaseStandardWindow<BitmapImage, bool>
    {
        public WinImageViewerBase() {}

        public WinImageViewerBase(BitmapImage InputParameter) : base(InputParameter) {}
    }
}
