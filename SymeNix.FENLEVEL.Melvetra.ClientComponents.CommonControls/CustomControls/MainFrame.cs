using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    /// <summary>
    /// Frame hosting the pages of the main window. Navigation goes through the ContentNavigator,
    /// so the frame shows no navigation bar of its own.
    /// </summary>
    public class MainFrame : Frame
    {
        static MainFrame()
        {
            NavigationUIVisibilityProperty.OverrideMetadata(typeof(MainFrame), new FrameworkPropertyMetadata(NavigationUIVisibility.Hidden));
        }
    }
}
