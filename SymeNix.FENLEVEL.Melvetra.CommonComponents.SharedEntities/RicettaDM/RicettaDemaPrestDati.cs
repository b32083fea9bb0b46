namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    using System.ComponentModel;

    /// <summary>
    /// Rappresenta la prestazione prescritta
    /// Inizialmente IdTestata (oltre che un's generata di default) ed i campi setti di default
    /// </summary>
    public class RicettaDemaPrestDati : INotifyPropertyChanged
    {
        #region Estesi per la modifica in Carrello
        /// <summary>
        /// La chiave PK del database sull'item, questo valore è Null per la prestazione che non arriva dal database
        /// </summary>      
        public int? IdRDPD { get; set; }
        /// <summary>
        /// La chiave del PK di RicettaDemaPrestazione
        /// </summary>      
        public int? IdRDP { get; set; }
        /// <summary>
        /// Corrisponde al codice di Catalogo Regionale
        /// </summary>        
        public int? IdPrest { get; set; }
        #endregion

        #region Properties da RicettaDemaPrescritta

        public string Descrizione { get; set; }
        public string DescrProdPrest { get; set; }
        /// <summary>
        /// codice AUSL
        /// </summary>      
        private string m_CodCatalogoPrescr;
        /// <summary>
        /// Only CodCatalogoPrescr and Tariffa raise PropertyChanged. Changes to the other
        /// properties are not seen by bindings.
        /// </summary>
        public string CodCatalogoPrescr { get { return m_CodCatalogoPrescr; } set { m_CodCatalogoPrescr = value; OnPropertyChanged("CodCatalogoPrescr"); } }
        public string CodProdPrest { get; set; }
        /// <summary>
        /// Per la tariffa in corso abbiamo utilizzato 398
        /// </summary>        
        private string m_Tariffa;
        public string Tariffa { get { return m_Tariffa; } set { m_Tariffa = value; OnPropertyChanged("Tariffa"); } }
        /// <summary>
        /// This is the enum type, while RicettaDatiExtPrescritta carries the access type as int?,
        /// so a cast is needed when mapping between the two.
        /// </summary>
        public TipoAccesso? TipoAccesso { get; set; }
        public string DescrTestoLiberoNote { get; set; }
        public int? IdLoginInput { get; set; }
        public int? StatoPresc { get; set; }
        /// <summary>
        /// Not nullable, so a new item has Quantita 0 until it is set.
        /// </summary>
        public int Quantita { get; set; }
        public int? QuantitaErogata { get; set; }
        public string CodEsito { get; set; }
        public string Esito { get; set; }
        public int? IdPrestCP { get; set; }
        public int? IdPrestDema { get; set; }
        public string Priorita { get; set; }
        public int? NumeroSedutePrescr { get; set; }
        #endregion


        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion

        /// <summary>
    /// Esegue la copia dell'oggetto corrente e lo restituisce
    /// </summary>
    /// <returns></returns>
        public object Clone()
        {
            // This is a shallow copy. Strings and nullable values end up equal, and the
            // PropertyChanged delegate is copied too, so the clone notifies the same handlers as
            // the original until they are removed.
            return (RicettaDemaPrestDati)this.MemberwiseClone();
        }
    }    
}
