/*
 * Holds one municipality record: ids, codes, names, USL fields, Provincia, Regione, CAP,
 * SiglaProv, CodReg, CodFisc, activation and closure dates and a Soppresso flag. Each property has
 * a backing field, and its setter raises PropertyChanged with the property's own name through
 * BaseModel. Every assignment notifies, even when the value is unchanged. No property depends on
 * another, and nothing here validates formats or ranges.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class Comune : BaseModel
    {
        /// <summary>
        /// IdComune and IdComuni are separate integers; nothing in the class links them, and both
        /// default to 0.
        /// </summary>
        private int m_IdComune;
        public int IdComune
        {
            get
            {
                return m_IdComune;
            }
            set
            {
                m_IdComune = value;
                // The name passed must match the property name exactly, or bindings on IdComune
                // would not refresh.
                OnPropertyChanged("IdComune");            
            }
        }

        private string m_CodComune;
        public string CodComune
        {
            get
            {
                return m_CodComune;
            }
            set
            {
                m_CodComune = value;
                OnPropertyChanged("CodComune");            
            }
        }

        /// <summary>
        /// USL and NomeUsl are stored independently; setting one leaves the other unchanged.
        /// </summary>
        private string m_USL;
        public string USL
        {
            get
            {
                return m_USL;
            }
            set
            {
                m_USL = value;
                OnPropertyChanged("USL");            
            }
        }

        private string m_NomeComune;
        public string NomeComune
        {
            get
            {
                return m_NomeComune;
            }
            set
            {
                m_NomeComune = value;
                OnPropertyChanged("NomeComune");            
            }
        }

        private string m_Provincia;
        public string Provincia
        {
            get
            {
                return m_Provincia;
            }
            set
            {
                m_Provincia = value;
                OnPropertyChanged("Provincia");            
            }
        }

        private string m_Regione;
        public string Regione
        {
            get
            {
                return m_Regione;
            }
            set
            {
                m_Regione = value;
                OnPropertyChanged("Regione");            
            }
        }

        /// <summary>
        /// Kept as a string, so a value with leading zeros keeps them.
        /// </summary>
        private string m_CAP;
        public string CAP
        {
            get
            {
                return m_CAP;
            }
            set
            {
                m_CAP = value;
                OnPropertyChanged("CAP");            
            }
        }

        private string m_SiglaProv;
        public string SiglaProv
        {
            get
            {
                return m_SiglaProv;
            }
            set
            {
                m_SiglaProv = value;
                OnPropertyChanged("SiglaProv");            
            }
        }

        private string m_CodReg;
        public string CodReg
        {
            get
            {
                return m_CodReg;
            }
            set
            {
                m_CodReg = value;
                OnPropertyChanged("CodReg");            
            }
        }

        private int m_IdComuni;
        public int IdComuni
        {
            get
            {
                return m_IdComuni;
            }
            set
            {
                m_IdComuni = value;
                OnPropertyChanged("IdComuni");            
            }
        }

        private string m_NomeUsl;
        public string NomeUsl
        {
            get
            {
                return m_NomeUsl;
            }
            set
            {
                m_NomeUsl = value;
                OnPropertyChanged("NomeUsl");            
            }
        }

        /// <summary>
        /// A free string, with no length or format check here.
        /// </summary>
        private string m_CodFisc;
        public string CodFisc
        {
            get
            {
                return m_CodFisc;
            }
            set
            {
                m_CodFisc = value;
                OnPropertyChanged("CodFisc");            
            }
        }

        /// <summary>
        /// Null until assigned; no rule here requires DataChiusura to fall after DataAttivazione.
        /// </summary>
        private DateTime? m_DataAttivazione;
        public DateTime? DataAttivazione
        {
            get
            {
                return m_DataAttivazione;
            }
            set
            {
                m_DataAttivazione = value;
                OnPropertyChanged("DataAttivazione");            
            }
        }

        private DateTime? m_DataChiusura;
        public DateTime? DataChiusura
        {
            get
            {
                return m_DataChiusura;
            }
            set
            {
                m_DataChiusura = value;
                OnPropertyChanged("DataChiusura");            
            }
        }

        /// <summary>
        /// Independent of DataChiusura: setting a closure date does not set Soppresso, nor the
        /// reverse.
        /// </summary>
        private bool m_Soppresso;
        public bool Soppresso
        {
            get
            {
                return m_Soppresso;
            }
            set
            {
                m_Soppresso = value;
                OnPropertyChanged("Soppresso");            
            }
        }
    }
}
