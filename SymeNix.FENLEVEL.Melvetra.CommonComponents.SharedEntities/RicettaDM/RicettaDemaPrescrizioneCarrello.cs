namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    using Newtonsoft.Json;
    using System.ComponentModel;

    /// <summary>
    /// E' il modello (somigliante a RicettaDemaPrescrizione) da dare in pasto a SingleRicettaDMAdjanceCollectionViewModel 
    /// per la gestione dell'elenco nel Carrello e la stampa di gruppo
    /// Non sono aggiorna a RicettaDemaPrescrizione per evitare di mandare parametri inutili nelle chiamate REST
    /// </summary>
    public class RicettaDemaPrescrizioneCarrello : RicettaDemaPrescrizione, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// OP: XXX
        /// </summary>
        public string NominativoOperatore { get; set; }

        /// <summary>
        /// E' il tipo di stampa, inizilizzato di default a Viewer
        /// </summary>        
        private TipoStampa m_TipoStampa;
        /// <summary>
        /// TipoStampa is kept out of the JSON so the print mode stays on the client and is never
        /// sent in REST calls.
        /// </summary>
        [JsonIgnore]
        public TipoStampa TipoStampa
        {
            get { return m_TipoStampa; }
            // Raises PropertyChanged on every assignment, even when the value is unchanged.
            set { m_TipoStampa = value; OnPropertyChanged("TipoStampa"); }
        }
        /// <summary>
        /// Viene utilizzato nella stampa di gruppo per determinare se la ricetta x è stata selezionata o meno
        /// </summary>
        private bool m_Selezionata;
        /// <summary>
        /// The group-print selection state is client-side only and is never serialized.
        /// </summary>
        [JsonIgnore]
        public bool Selezionata
        {
            get { return m_Selezionata; }
            set { m_Selezionata = value; OnPropertyChanged("Selezionata"); }
        }        

        #endregion

        public RicettaDemaPrescrizioneCarrello()
        {
            // This goes through the setter, so PropertyChanged fires, but nothing can be
            // subscribed yet during construction.
            TipoStampa = TipoStampa.Viewer;
        }

        /// <summary>
        /// Solo per titoli descrittivi
        /// </summary>
        /// <returns></returns>
        public override string GetDescrizioneRowHeader()
        {
            // Starts as one space, so with no date and no names the header is " " rather than
            // empty. A date replaces that space instead of appending to it. For example, date,
            // surname, name and operator give "<short date>     Surname Name (op: Operator) ", and
            // a surname alone gives " Surname ".
            string descrizione = " ";
            if (DataRicetta != null)
                descrizione = DataRicetta.Value.ToShortDateString() + "     ";
            if (!string.IsNullOrWhiteSpace(CognomePaziente))
                descrizione += CognomePaziente.Trim() + " ";
            if (!string.IsNullOrWhiteSpace(NomePaziente))
                descrizione += NomePaziente.Trim() + " ";
            if (!string.IsNullOrWhiteSpace(NominativoOperatore))
                descrizione += "(op: " + NominativoOperatore.Trim() + ") ";
            return descrizione;
        }

        #region INotifyPropertyChanged
         public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion
    }
}
