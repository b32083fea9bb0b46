/*
 * Models one time slot of a micro-infusion within a prescription: a start and an optional end
 * time, and a rate in Valore. UI turns these into the units delivered over the slot, and the
 * OraDa, OraA and Valore setters also announce UI so bound views recompute it.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class MicroInfusione : BaseModel
    {
        public MicroInfusione()
        {
            // IdCentro comes from BaseModel; both start as null, and going through the Valore
            // setter already raises Valore and UI.
            this.IdCentro = default(Nullable<int>);
            Valore = default(Nullable<double>);
        }

        #region Field

        private DateTime m_Data;
        private int m_IdPrescr;
        private int m_IdAna;
        /// <summary>
        /// OraDa and OraA are minutes from midnight, as the 1440-minute wrap in UI shows; OraA may
        /// be null.
        /// </summary>
        private Int16 m_OraDa;
        private Nullable<Int16> m_OraA;
        private Nullable<double> m_Valore;
        private int m_IdModifica;

        #endregion
        #region Properties

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        public int IdPrescr
        {
            get { return m_IdPrescr; }
            set { m_IdPrescr = value; OnPropertyChanged("IdPrescr"); }
        }
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        public Int16 OraDa
        {
            get { return m_OraDa; }
            set 
            { 
                m_OraDa = value; 
                OnPropertyChanged("OraDa");
                OnPropertyChanged("UI");
            }
        }
        public Nullable<Int16> OraA
        {
            get { return m_OraA; }
            set 
            { 
                m_OraA = value; 
                OnPropertyChanged("OraA");
                OnPropertyChanged("UI");
            }
        }
        public Nullable<double> Valore
        {
            get { return m_Valore; }
            set 
            { 
                m_Valore = value; 
                OnPropertyChanged("Valore");
                OnPropertyChanged("UI");
            }
        }
        public int IdModifica
        {
            get { return m_IdModifica; }
            set { m_IdModifica = value; OnPropertyChanged("IdModifica"); }
        }

        /// <summary>
        /// Not serialized. Returns null when Valore is null, else Valore per hour times the slot
        /// length, rounded to 3 decimals: OraDa 480, OraA 600 and Valore 1.5 give 120 minutes, and
        /// 1.5 × 120 / 60 = 3.
        /// </summary>
        [JsonIgnore]
        public Nullable<double> UI
        {
            get
            {
                double result;
                short orario;
                short differenza;
                
                if (Valore != null)
                {
                    orario = 0;

                    // Equal start and end count as a whole day, so the result is Valore × 24: a
                    // Valore of 2.5 gives 60.
                    if (OraDa == OraA && OraA != null)
                    {
                        result = (double)Valore.Value * 24;
                        result = Math.Round(result, 3);
                        return result;
                    }
                    else if (OraDa > OraA && OraA != null)
                    {
                        // A slot crossing midnight adds 1440 to the end, so 1320 to 120 spans 240
                        // minutes. The stored end time is left as it is.
                        orario = 1440;
                    }

                    // orario is 0 or 1440 here; adding OraA gives the end minute, moved into the
                    // next day when the slot wraps.
                    if (((int?)OraA) != null)
                        orario += OraA.Value;

                    differenza = (short)(orario - OraDa);
                    result = (double)(Valore * differenza);
                    result = (double)result / 60;
                    result = Math.Round(result, 3);
                    return result;
                }

                return null;
            }
        }

        #endregion 
    }
}
