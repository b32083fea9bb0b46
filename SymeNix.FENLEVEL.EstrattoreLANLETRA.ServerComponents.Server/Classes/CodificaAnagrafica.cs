/*
 * Holds one coded entry for the field named in Campo, with its code text, description, an editing
 * flag and an id derived from the code when none is set.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class CodificaAnagrafica
    {
        private int? m_Id;
        private string m_Campo;
        private string m_Codice;
        private string m_Descrizione;
        private bool m_IsEditing;
        private string m_CodFisc;
        private short? m_IdCodifica;

        public int? Id { get => m_Id; set => m_Id = value; }
        public string Campo { get => m_Campo; set => m_Campo = value; }
        public string Codice { get => m_Codice; set => m_Codice = value; }
        public string Descrizione { get => m_Descrizione; set => m_Descrizione = value; }
        public bool IsEditing { get => m_IsEditing; set => m_IsEditing = value; }
        public string CodFisc { get => m_CodFisc; set => m_CodFisc = value; }
        public short? IdCodifica
        {
            get
            {
                // With no explicit value, the id is parsed from Codice on every read and never
                // stored. For example, "12" gives 12 and an empty Codice gives null. A null Codice
                // passes the check and Convert gives 0. Text that is not a number, or is beyond
                // short's range, throws.
                if (m_IdCodifica == null)
                {
                    if (Codice != string.Empty)
                    {
                        return Convert.ToInt16(Codice);
                    }
                }

                return m_IdCodifica;
            }
            set { m_IdCodifica = value;  }
        }
    }
}
