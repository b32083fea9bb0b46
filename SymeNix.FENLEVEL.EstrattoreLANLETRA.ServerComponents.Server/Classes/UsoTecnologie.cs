/*
 * Carries one row from ADOServer.GetUsoTecnologie: a short Tecnologia code with a start date and
 * an optional end date.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class UsoTecnologie
    {
        private short m_Tecnologia;        
        private DateTime m_DataInizio;
        /// <summary>
        /// DataFine is nullable, so an entry with no end keeps null. DataInizio always holds a
        /// value, which is DateTime.MinValue if it is never set.
        /// </summary>
        private DateTime? m_DataFine;

        public short  Tecnologia
        {
            get
            {
                return m_Tecnologia;
            }
            set
            {
                m_Tecnologia = value;
            }
        }


        public DateTime DataInizio
        {
            get
            {
                return m_DataInizio;
            }
            set
            {
                m_DataInizio = value;
            }
        }


        public DateTime? DataFine
        {
            get
            {
                return m_DataFine;
            }
            set
            {
                m_DataFine = value;
            }
        }

    }
}
