/*
 * Holds one catalogue service: its ids, codes, tariff, priority flags, session data and the ids of
 * the exemptions that apply to it. Only Selezionata and NotaDefault raise PropertyChanged; the
 * other members are plain auto-properties, so bound views are not told when they change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class PrestazioneDM : INotifyPropertyChanged
    {
        private bool m_Selezionata;

        /// <summary>
        /// Selection state is kept out of JSON, so a deserialized item always starts unselected.
        /// </summary>
        [JsonIgnore]
        public bool Selezionata
        {
            get { return m_Selezionata; }
            set
            {
                m_Selezionata = value;
                OnPropertyChanged("Selezionata");
            }
        }
        public int IdPrest { get; set; }
        public string Descrizione { get; set; }
        public string DescrProdPrest { get; set; }
        public string Branca { get; set; }
        public string CodiceCatalogoPrescr { get; set; }
        public string Codice { get; set; }
        public string Tariffa { get; set; }
        public int? PNGLA { get; set; }
        public List<int> ListaIdEsenzione { get; set; }
        public int? IdPrestCP { get; set; }
        public int? IdPrestDema { get; set; }
        public int PrioritaU { get; set; }
        public int PrioritaB { get; set; }
        public int PrioritaD { get; set; }
        public int PrioritaP { get; set; }
        public int Altro { get; set; }
        public int? TipoAccessoDef { get; set; }
        public Tipologia? RDTipoPrest { get; set; }    
        public int? Ciclica { get; set; }
        public int? NumeroSedute { get; set; }
        public int BrancaJolly { get; set; }
        private string notaDefault;
        public string NotaDefault
        {
            get { return notaDefault; }
            set
            {
                notaDefault = value;
                OnPropertyChanged("NotaDefault");
            }
        }

        public PrestazioneDM()
        {
            // All priority flags and Altro start at 0, TipoAccessoDef starts as null and
            // BrancaJolly as 0; ListaIdEsenzione stays null until AddIdEsenzione or its setter
            // fills it.
            PrioritaB = PrioritaD = PrioritaP = PrioritaU = Altro = 0;
            TipoAccessoDef = null;
            BrancaJolly = 0;
        }

        /// <summary>
        /// Creates the list on first use; duplicates are not checked, so adding the same id twice
        /// stores it twice.
        /// </summary>
        public void AddIdEsenzione(int idEsenzione)
        {
            if (ListaIdEsenzione == null)
            {
                ListaIdEsenzione = new List<int>();
            }

            ListaIdEsenzione.Add(idEsenzione);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached; with none it does nothing.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }

    
    /// <summary>
    /// Pairs an id with a Tipologia value in a plain form that raises no change events.
    /// </summary>
    public class PrestazioneDMConfig
    {
        public int Id { get; set; }
        public Tipologia RDTipoPrest { get; set; }
    }
}
