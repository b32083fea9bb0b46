/*
 * Holds one record pairing a Codice and Descrizione with an IdPrest and optional IdScheda,
 * IdPercorso and IdEvento. Each setter stores its value and then passes the property's own name to
 * OnPropertyChanged. DescrizioneCompleta is the only derived member.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class OSDIPrestazione : BaseModel
    {    
        #region Variabili Private

        private int m_IdPrest;
        private int? m_IdScheda;
        private string m_Codice;
        private string m_Descrizione;        
        private int? m_IdPercorso;
        private int? m_IdEvento;

        #endregion

        #region Proprietà Pubbliche

        public int IdPrest
        {
            get { return m_IdPrest; }
            set { m_IdPrest = value; OnPropertyChanged("IdPrest"); }
        }
        public int? IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value; OnPropertyChanged("IdScheda"); }
        }
        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged("Codice"); }
        }
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }
        public int? IdPercorso 
        { 
            get { return m_IdPercorso; }
            set { m_IdPercorso = value; OnPropertyChanged("IdPercorso"); }
        }
        public int? IdEvento 
        {
            get { return m_IdEvento; } 
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }

        /// <summary>
        /// Built on each read from the backing fields, excluded from JSON. For example, Codice "A1"
        /// and Descrizione "Test" give "A1 Test " with a trailing space, and a null part becomes an
        /// empty string. Neither setter passes this name to OnPropertyChanged, so a bound view is
        /// not told when it changes.
        /// </summary>
        [JsonIgnore]
        public string DescrizioneCompleta { get { return string.Format("{0} {1} ", m_Codice, m_Descrizione); } }
            
        #endregion
    }
}
