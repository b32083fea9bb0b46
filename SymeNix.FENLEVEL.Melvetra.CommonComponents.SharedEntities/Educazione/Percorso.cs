/*
 * Describes educational paths. Percorso stores one path's identifiers, diabetes type, dates,
 * judgement and score with change notifications, and derives a tooltip text from the judgement
 * code. Percorsi wraps a list of paths.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

    #region Percorso
    public class Percorso : BaseModel
    {
        #region member variables
        string m_descrPercorso;
        int m_tipoDiab;
        int m_IdEP;
        int m_IdEPD;
        int m_IdEPDati;
        DateTime? m_dataFine;
        /// <summary>
        /// Judgement code read by ToolTipPunteggio; it is nullable, so a path can have none.
        /// </summary>
        int? m_giudizio;
        int m_punteggio;
        string m_ToolTipPunteggio;

        #endregion

        #region public properties

        public string descrPercorso
        {
            get { return m_descrPercorso; }
            set
            {
                m_descrPercorso = value;
                OnPropertyChanged("descrPercorso");
            }
        }

        public int tipoDiab
        {
            get { return m_tipoDiab; }
            set
            {
                m_tipoDiab = value;
                OnPropertyChanged("tipoDiab");
            }
        }

        public int IdEP
        {
            get { return m_IdEP; }
            set
            {
                m_IdEP = value;
                OnPropertyChanged("IdEP");
            }
        }

        public int IdEPD
        {
            get { return m_IdEPD; }
            set
            {
                m_IdEPD = value;
                OnPropertyChanged("IdEPD");
            }
        }

        public int IdEPDati
        {
            get { return m_IdEPDati; }
            set
            {
                m_IdEPDati = value;
                OnPropertyChanged("IdEPDati");
            }
        }

        /// <summary>
        /// Auto-property, so setting the start date raises no change notification.
        /// </summary>
        public DateTime dataInizio { get; set; }

        public DateTime? dataFine
        {
            get { return m_dataFine; }
            set
            {
                m_dataFine = value;
                OnPropertyChanged("dataFine");
            }
        }

        public int? giudizio
        {
            get { return m_giudizio; }
            set
            {
                m_giudizio = value;
                OnPropertyChanged("giudizio");
            }
        }
        public int punteggio
        {
            get { return m_punteggio; }
            set
            {
                m_punteggio = value;
                OnPropertyChanged("punteggio");
            }
        }
        public string ToolTipPunteggio
        {
            get
            {
                // Codes 0 to 3 map to fixed texts and overwrite the stored value; for example,
                // giudizio 1 gives "Esito positivo".
                switch (giudizio)
                {
                    case 0: m_ToolTipPunteggio = "Percorso incompleto";
                        break;
                    case 1: m_ToolTipPunteggio = "Esito positivo";
                        break;
                    case 2: m_ToolTipPunteggio = "Esito metà e metà";
                        break;
                    case 3: m_ToolTipPunteggio = "Esito negativo";
                        break;
                            }

                // For null or any other code, the last stored text is returned, whether it was set
                // through the setter or written by an earlier read.
                return m_ToolTipPunteggio;
            }
            set
            {
                // A value set here lasts only until a read with giudizio 0 to 3 replaces it.
                m_ToolTipPunteggio = value;
                OnPropertyChanged("ToolTipPunteggio");
            }
        }
        #endregion
    }
    #endregion

    #region Percorsi
    public class Percorsi : BaseModel
    {
        public List<Percorso> percorsi { get; set; }

        public Percorsi()
        {
            // Starts empty so the list is never null after construction; it is a plain list, so
            // additions raise no notification.
            percorsi = new List<Percorso>();
        }
    }
    #endregion
}
