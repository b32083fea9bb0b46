/*
 * A WPF window whose code-behind only loads its XAML-defined content and closes itself when the
 * btnChiudi button is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Interaction logic for WinInfoEsecuzioneEsterna.xaml
    /// </summary>
    public partial class WinInfoEsecuzioneEsterna : Window
    {
        public WinInfoEsecuzioneEsterna()
        {
            InitializeComponent();
                      
        }

        private void btnChiudi_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
