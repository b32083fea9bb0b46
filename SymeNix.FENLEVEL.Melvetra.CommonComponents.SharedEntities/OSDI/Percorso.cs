/*
 * Represents one Percorso with its dates, intervals in months and a Stato code, and derives
 * read-only results from them: Patologico, Intervallo, DataPrevista, Followup, Warning and
 * WarningColor. Warning and Intervallo share one rule: while DataFine is null or DataUltimaVisita
 * is later than DataFine, they use the NV/PV interval pair; otherwise they use the N/P pair. The
 * Stato setter passes the names of dependent computed values to OnPropertyChanged. The date and
 * interval setters pass only their own names.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Mapping;
using Newtonsoft.Json;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class Percorso : BaseModel
    {
        #region Variabili Private

        private string m_DescrPercorso;
        private int m_IdPercorso;
        private int m_IdAna;
        private DateTime m_DataInizio;
        private DateTime? m_DataFine;
        private DateTime? m_DataUltimaVisita;
        private bool m_Eliminato;
        private int m_Flags;
        private int? m_IdPercorsoParent;
        private string m_Note;
        private short m_IntervalloN;
        private short m_IntervalloP;
        private short m_IntervalloNV;
        private short m_IntervalloPV;
        private bool? m_Permanente;
        private short? m_Stato;
                
        #endregion

        #region Proprietà da DB

        public string DescrPercorso
        {
            get { return m_DescrPercorso; }
            set { m_DescrPercorso = value; OnPropertyChanged("DescrPercorso"); }
        }

        public int IdPercorso
        {
            get { return m_IdPercorso; }
            set { m_IdPercorso = value;  OnPropertyChanged("IdPercorso");}
        }
        
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        public DateTime DataInizio
        {
            get { return m_DataInizio; }
            set { m_DataInizio = value;  OnPropertyChanged("DataInizio");}
        }

        public DateTime? DataFine
        {
            get { return m_DataFine; }
            set { m_DataFine = value; OnPropertyChanged("DataFine"); }
        }

        public DateTime? DataUltimaVisita
        {
            get { return m_DataUltimaVisita; }
            set { m_DataUltimaVisita = value; OnPropertyChanged("DataUltimaVisita"); }
        }

        public bool Eliminato
        {
            get { return m_Eliminato; }
            set { m_Eliminato = value; OnPropertyChanged("Eliminato"); }
        }

        public int Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; OnPropertyChanged("Flags"); }
        }

        public int? IdPercorsoParent
        {
            get { return m_IdPercorsoParent; }
            set { m_IdPercorsoParent = value; OnPropertyChanged("IdPercorsoParent"); }
        }

        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; OnPropertyChanged("Note"); }
        }
        
        public short IntervalloN
        {
            get { return m_IntervalloN; }
            set { m_IntervalloN = value; OnPropertyChanged("IntervalloN");}
        }

        public short IntervalloP
        {
            get { return m_IntervalloP; }
            set { m_IntervalloP = value; OnPropertyChanged("IntervalloP");  }
        }

        public short IntervalloNV
        {
            get { return m_IntervalloNV; }
            set { m_IntervalloNV = value; OnPropertyChanged("IntervalloNV"); }
        }

        public short IntervalloPV
        {
            get { return m_IntervalloPV; }
            set { m_IntervalloPV = value; OnPropertyChanged("IntervalloPV"); }
        }

        public bool? Permanente
        {
            get { return m_Permanente; }
            set { m_Permanente = value; OnPropertyChanged("Permanente"); }
        }

        [JsonIgnore]
        public bool Warning 
        { 
            get 
            {
                // A value of -1 in IntervalloP or IntervalloN turns the warning off before any
                // date is looked at. IntervalloNV and IntervalloPV are not checked here.
                if ((IntervalloP == -1) || (IntervalloN == -1))
                    return false;

                DateTime? dataRif = null;
                short intervallo = IntervalloN;
                short intervalloPat = IntervalloP;

                // This is a lifted comparison: if DataUltimaVisita is null while DataFine is set,
                // the test is false and DataFine becomes the reference date.
                if (DataFine == null || DataUltimaVisita > DataFine)
                {
                    intervallo = IntervalloNV;
                    intervalloPat = IntervalloPV;
                    dataRif = DataUltimaVisita;
                }
                else
                {
                    dataRif = DataFine;
                }

                // When Stato is set, it chooses the interval: -1 and 1 use the P-side value, and
                // any other code, including -2, uses the N-side one. Example: Stato 0, DataFine
                // null, IntervalloNV 6, last visit seven months ago. The limit is now minus six
                // months, the visit is earlier, so Warning is true.
                if (Stato != null)
                {
                    if (Stato != -1 && Stato != 1)
                    {
                        DateTime dtInizio = DateTime.Now.AddMonths(-intervallo);

                        if (dataRif == null)
                            return false;

                        return (dataRif < dtInizio);
                    }
                    else
                    {
                        DateTime dtInizio = DateTime.Now.AddMonths(-intervalloPat);

                        if (dataRif == null)
                            return false;

                        return (dataRif < dtInizio);
                    }
                }

                // Reached only when Stato is null. A reference date equal to DateTime.MinValue is
                // treated like a missing one and gives false.
                if (dataRif != DateTime.MinValue && dataRif != null)
                {
                    DateTime dtInizio = DateTime.Now.AddMonths(-intervallo);
                    return (dataRif < dtInizio);
                }

                return false;
            } 
        }

        [JsonIgnore]
        public int SortPosition { get; set; }

        [JsonIgnore]
        public bool IsEmpty { get { return DataUltimaVisita.HasValue == false; } }

        [JsonIgnore]
        public short Followup 
        { 
            get 
            {
                // A null Permanente counts as not true, so only an explicit true picks
                // IntervalloP.
                if (Permanente == true)
                {
                    return IntervalloP;
                }

                return IntervalloN;
            } 
        }

        public short? Stato
        {
            get { return m_Stato; }

            set
            {
                // The extra names are those of values computed from Stato, so bound views re-read
                // them after each change.
                m_Stato = value;
                OnPropertyChanged("Stato");
                OnPropertyChanged("Patologico");
                OnPropertyChanged("Intervallo");
                OnPropertyChanged("DataPrevista");
                OnPropertyChanged("ScadutoDa");
                OnPropertyChanged("Warning");
                OnPropertyChanged("WarningScheda");
            }
        }
        
        public bool? Patologico
        {
            get 
            { 
                // Three-state result: null for no Stato or -2, true for -1 or 1, and false for
                // every other code.
                if (Stato == null || Stato == -2)
                    return null;

                if (Stato == -1 || Stato == 1)
                {
                    return true; 
                }
                else
                {
                    return false;
                }
            }
        }


        public short? Intervallo
        {
            get 
            {
                 // A null Patologico selects the N-side value. Example: Stato 1, DataFine null,
                 // IntervalloPV 3 gives 3. An IntervalloPV of 0 or less gives null, which also
                 // makes DataPrevista null and WarningColor 0.
                 short intervallo = (Patologico == true) ? IntervalloP : IntervalloN;

                 if (DataFine == null || DataUltimaVisita > DataFine)
                 {
                     intervallo = (Patologico == true) ? IntervalloPV : IntervalloNV;
                 }


                 if (intervallo <= 0)
                     return null;
                 
                 return intervallo;
            }
        }

        public DateTime? DataPrevista
        {
            get 
            {
                // AddMonths clamps to the last day of the target month, so a last visit on the
                // 31st with Intervallo 1 lands on the 30th when the next month has 30 days.
                return Intervallo == null || DataUltimaVisita == null ? null : (DateTime?)DataUltimaVisita.Value.AddMonths(Intervallo.Value);
            }
        }

        public int WarningColor
        {
            get
            {
                // The checks run in order, so a null Intervallo returns 0 even when no visit
                // exists. Example: Intervallo 6 and a last visit eight months before today put
                // DataPrevista two months in the past, so the result is 3.
                if (Intervallo == null)
                    return 0;

                // Non ci sono schede (data ultima visita = null)
                if (DataUltimaVisita == null)
                    return 2;

                // Non ancora scaduto
                if (DataPrevista == null || DataPrevista.Value >= DateTime.Today)
                    return 1;

                return 3;
            }
        }

        #endregion
    }
}
