using System.ComponentModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    /// <summary>
    /// Holds one dynamic field and its value. Only Value raises PropertyChanged; the other
    /// auto-properties change silently.
    /// </summary>
    public class AnagCampoDinamico : INotifyPropertyChanged
    {
        /// <summary>
        /// Id del campo nella tabella delle impostazioni
        /// </summary>
        public int IdCampo { get; set; }

        /// <summary>
        /// Nome del campo dinamico
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Tipo del campo: int, date, string
        /// </summary>
        public string Tipo { get; set; }

        /// <summary>
        /// Dimensione massima del campo
        /// </summary>
        public int Grandezza { get; set; }

        /// <summary>
        /// Campo obbligatorio?
        /// </summary>
        public bool Obbligatorio { get; set; }

        /// <summary>
        /// Campo codificato?
        /// </summary>
        public bool Codificato { get; set; }

        /// <summary>
        /// Valore del campo
        /// </summary>
        private object m_Value;
        public object Value
        {
            get{ return m_Value;}
            set
            {
                m_Value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Nullable here, so null is a third state distinct from false, unlike the plain bools in
        /// ImpostazioniAnagrafica.
        /// </summary>
        public bool? SolaLettura { get; set; }
        public bool? Criptato { get; set; }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string info)
        {
            // Checks for subscribers first, because invoking the event with none attached would
            // throw NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
