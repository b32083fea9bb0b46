/*
 * Holds IdCentro, CognomeUtente, NomeUtente and IdLogin. The first three raise PropertyChanged on
 * every set, even when the value is unchanged, so bound views update. IdLogin is a plain
 * auto-property and raises nothing, so a view bound to it does not refresh after a change.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    // ATTENZIONE: sono state fatte personalizzazioni manuali
    public class FiltriRicettaDemaStrutturaConf : INotifyPropertyChanged
    {
        // *** custom start ***
        private int? idCentro;
        private string cognomeUtente;
        private string nomeUtente;

        #region public methods
        public FiltriRicettaDemaStrutturaConf() {
        }

        public int? IdCentro
        {
            get
            {
                return this.idCentro;
            }
            set
            {
                this.idCentro = value;
                OnPropertyChanged("IdCentro");
            }
        }

        public string CognomeUtente
        {
            get
            {
                return this.cognomeUtente;
            }
            set
            {
                this.cognomeUtente = value;
                OnPropertyChanged("CognomeUtente");
            }
        }

        public string NomeUtente
        {
            get
            {
                return this.nomeUtente;
            }
            set
            {
                this.nomeUtente = value;
                OnPropertyChanged("NomeUtente");
            }
        }

        /// <summary>
        /// Setting this raises no notification, unlike the three properties above.
        /// </summary>
        public int? IdLogin { get; set; }

        #endregion public methods

        #region IPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name. When no handler is attached the call is
        /// skipped instead of failing on a null event.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion
        // *** custom end ***

    }
}
