/*
 * Serializable row describing one patient record offered for merging, with identity, residence,
 * birth, centre and display fields. Selezionata is the only property that raises PropertyChanged.
 * The rest, including Colore, are auto-properties whose changes bound views will not see.
 * AnagraficheDaAccorpare holds these rows as the master and the slaves.
 */
using System;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager
{
    [Serializable()]
    public class AnagraficaMerge:INotifyPropertyChanged
    {
        /// <summary>
        /// Both values equal the type defaults. Setting Selezionata here fires PropertyChanged
        /// before any handler can have subscribed.
        /// </summary>
        public AnagraficaMerge()
        {
            Colore = 0;
            Selezionata = false;
        }

        public int? IdAna { get; set; }
        public string EstCodAna { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string Sesso { get; set; }
        public DateTime? DDN { get; set; }
        public string DescrizioneCentro { get; set; } //Dove risiedono i dati
        public string CodFiscale { get; set; }
        public string CodSanitario { get; set; }

        public string Localita { get; set; }
        public string Indirizzo { get; set; }
        public string CodComune { get; set; }

        public string LuogoNascita { get; set; }
        public string CodComuneNascita { get; set; }
        public short? StatoNascita { get; set; }

        public int? IdCentro { get; set; }
        public string Omonimo { get; set; }

        public int Colore { get; set; }

        private bool m_selezionata;

        /// <summary>
        /// The setter notifies even when the value is unchanged, so a checkbox bound to it
        /// refreshes on every assignment.
        /// </summary>
        public bool Selezionata
        {
            get { return m_selezionata; }
            set { m_selezionata = value; OnPropertyChanged("Selezionata"); }
        }

        #region Event Handler
        public event PropertyChangedEventHandler PropertyChanged;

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
