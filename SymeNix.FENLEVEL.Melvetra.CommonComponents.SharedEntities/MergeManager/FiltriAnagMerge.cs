/*
 * Holds the criteria for searching patient records to merge and notifies bound views when the
 * name, sex, birth date or fiscal code change. Those five properties sit on explicit backing
 * fields whose setters raise PropertyChanged with the property's name. IdAna,
 * CriterioMatchingCognomeNome and IsRicercaDuplicatiIncludiEstCodAna are auto-properties and raise
 * nothing. Every value starts null, zero or false, so an empty filter needs no setup.
 */
using System;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager
{
    [Serializable()]
    public class FiltriAnagMerge:INotifyPropertyChanged
    {
        public FiltriAnagMerge() { }

        public int IdAna { get; set; }

        public string CriterioMatchingCognomeNome { get; set; }

        private string m_cognome = null;
        /// <summary>
        /// The setter raises PropertyChanged even when the new value equals the old one, as do the
        /// other four notifying setters.
        /// </summary>
        public string Cognome { 
            get
            {
                return m_cognome;
            }
            set
            {
                m_cognome = value;
                OnPropertyChanged("Cognome");
            }
        }

        private string m_nome = null;
        public string Nome { 
            get
            {
                return m_nome;
            }
            set
            {
                m_nome = value;
                OnPropertyChanged("Nome");
            }
        }

        private string m_sesso =null;
        public string Sesso {
            get
            {
                return m_sesso;
            }
            set
            {
                m_sesso = value;
                OnPropertyChanged("Sesso");
            }
        }

        private DateTime? m_ddn = null;
        public DateTime? DDN {
            get
            {
                return m_ddn;
            }
            set
            {
                m_ddn = value;
                OnPropertyChanged("DDN");
            }
        }

        private string m_codFiscale = null;
        public string CodFiscale {
            get
            {
                return m_codFiscale;
            }
            set
            {
                m_codFiscale = value;
                OnPropertyChanged("CodFiscale");
            }
        }

        /// <summary>
        /// Se Impostato a TRUE Nelle ricerche per merge manager, Includi EstCodAna nella ricerca dei duplicati
        /// </summary>
        public bool IsRicercaDuplicatiIncludiEstCodAna { get; set; }

        #region Event Handler
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the given name unchecked, so each setter's string literal has to match its
        /// property name exactly for bindings to refresh.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
