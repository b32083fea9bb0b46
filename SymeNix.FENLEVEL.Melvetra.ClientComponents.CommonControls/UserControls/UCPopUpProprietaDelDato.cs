using System.Windows;
using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.UserControls
{
    /// <summary>
    /// Pop-up layer of the main window for the properties of a datum; the programs here only
    /// place it and register it in Instances (PopUpPropieta), so it starts hidden and empty.
    /// </summary>
    public class UCPopUpProprietaDelDato : UserControl
    {
        public UCPopUpProprietaDelDato()
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
