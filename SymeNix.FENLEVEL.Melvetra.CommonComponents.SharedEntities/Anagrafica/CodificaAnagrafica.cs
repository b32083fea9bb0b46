/*
 * Holds one coded entry with Campo, Codice, Descrizione, an editing flag and CodFisc, and each
 * setter raises PropertyChanged through BaseModel. IdCodifica returns its stored value when one is
 * set and otherwise derives a short from Codice.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class CodificaAnagrafica : BaseModel
    {  
        private int? m_Id;
        public int? Id
        {
            get { return m_Id; }
            set
            {
                m_Id = value;
                OnPropertyChanged("Id");
            }
        }

        private string m_Campo;
        public string Campo      
        {
            get { return m_Campo; }
            set
            {
                m_Campo = value;
                OnPropertyChanged("Campo");
            }
        }

        private string m_Codice;
        public string Codice      
        {
            get { return m_Codice; }
            set
            {
                m_Codice = value;
                OnPropertyChanged("Codice");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private bool m_IsEditing;
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set
            {
                m_IsEditing = value;
                OnPropertyChanged("IsEditing");
            }
        }

        private string m_CodFisc;
        public string CodFisc
        {
            get { return m_CodFisc; }
            set
            {
                m_CodFisc = value;
                OnPropertyChanged("CodFisc");
            }
        }

        private short? m_IdCodifica;
        public short? IdCodifica
        {
            // The derived value is never stored, so it is recomputed on each read, and setting
            // null again brings derivation back. Changing Codice raises no notification for
            // IdCodifica.
            get
            {
                if (m_IdCodifica == null)
                {
                  // A null Codice also passes this test, and Convert.ToInt16 turns null into 0;
                  // only an empty Codice yields null. Example: Codice "12" gives 12, "A1" throws
                  // FormatException, and "40000" throws OverflowException because it exceeds the
                  // short range.
                  if (this.Codice != string.Empty)
                    return Convert.ToInt16(this.Codice);
                  return m_IdCodifica;
                }
                else
                  return m_IdCodifica;
            }
            set
            {
              m_IdCodifica = value;
              OnPropertyChanged("IdCodifica");
            }
        }
    }
}
