using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.UtentiV2;
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Base for API request parameters. ListaOpzioni is not created here, so it is null until
    /// assigned, and it raises no change notification.
    /// </summary>
    public class ApiParametersRequestBase : INotifyPropertyChanged
    {
        public ApiParametersRequestBase()
        {
        }
        /// <summary>
        /// Lista delle opzioni da passare come parametro alla chiamata chiamata
        /// </summary>
        public List<OpzioneIntegrazione> ListaOpzioni { get; set; }
        /// <summary>
        /// Evento OnPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Chiamato su modifica proprietà
        /// </summary>
        /// <param name="info"></param>
        public void OnPropertyChanged(string info)
        {
            // With no handler attached the event is null, so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

    }
}
