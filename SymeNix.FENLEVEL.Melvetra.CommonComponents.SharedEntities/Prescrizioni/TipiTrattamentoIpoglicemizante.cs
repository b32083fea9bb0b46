/*
 * Holds a short key, TipoIns, together with the strings Descrizione, Condizione and CodATC, each
 * setter raising a change notification named after its property.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class TipiTrattamentoIpoglicemizante : BaseModel
    {

        /// <summary>
        /// Not nullable, so a new instance has TipoIns 0 until set, while the three strings start
        /// null.
        /// </summary>
        private short m_TipoIns;

        private string m_Descrizione;

        private string m_Condizione;

        private string m_CodATC;

        public short TipoIns
        {
            get { return m_TipoIns; }
            set { m_TipoIns = value; OnPropertyChanged("TipoIns"); }
        }

        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        public string Condizione
        {
            get { return m_Condizione; }
            set { m_Condizione = value; OnPropertyChanged("Condizione"); }
        }

        public string CodATC
        {
            get { return m_CodATC; }
            set { m_CodATC = value; OnPropertyChanged("CodATC"); }
        }
    }
}
