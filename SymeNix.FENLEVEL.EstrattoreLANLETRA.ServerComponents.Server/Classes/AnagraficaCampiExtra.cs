/*
 * Holds optional extra patient fields, all nullable so an unknown value stays null instead of a
 * default, and derives two read-only values from them relative to DateTime.Today. Both derived
 * properties are marked JsonIgnore, so serialized output carries only the stored fields, and the
 * derived values are recomputed on every read.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class AnagraficaCampiExtra
    {
        private string m_TipoDiabete;
        private int? m_IdTipoDiabete;
        private DateTime? m_DataDiabete;
        private double? m_Peso;
        private DateTime? m_DataUltimaMestruazione;
        private DateTime? m_DataInizioGI;
        private DateTime? m_DataInput;
        private int? m_IdLoginInput;
        private int? m_IdCentro;

        private bool m_IsNew;

        public string TipoDiabete { get => m_TipoDiabete; set => m_TipoDiabete = value; }
        public int? IdTipoDiabete { get => m_IdTipoDiabete; set => m_IdTipoDiabete = value; }
        public DateTime? DataDiabete { get => m_DataDiabete; set => m_DataDiabete = value; }
        public double? Peso { get => m_Peso; set => m_Peso = value; }
        public DateTime? DataUltimaMestruazione { get => m_DataUltimaMestruazione; set => m_DataUltimaMestruazione = value; }
        /// <summary>
        /// Whole weeks since DataUltimaMestruazione: elapsed days are divided by 7 and rounded with
        /// Math.Round's default to-even rule, so 45 days gives 6.43 and then 6. Results above 400
        /// give null, and a date after today gives a negative count.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public int? SettimanaGestazione
        {
            get
            {
                int? queRetVal = null;
                if (!DataUltimaMestruazione.HasValue)
                {
                    return null;
                }
                double mySettimaneGestazione = (DateTime.Today - DataUltimaMestruazione.Value).TotalDays;
                if ((int)Math.Round(mySettimaneGestazione / 7) <= 400)
                {
                    queRetVal = (int)Math.Round(mySettimaneGestazione / 7);
                }

                return queRetVal;
            }
        }
        [Newtonsoft.Json.JsonIgnore()]
        public int? AnniDiabete
        {
            get
            {
                if (DataDiabete == null)
                    return null;

                var mdt = DateTime.Today;
                // Subtracts the calendar years, then subtracts one more if this year's anniversary
                // has not come yet. For a date five calendar years back whose month and day fall
                // later than today's, this gives 5 and then 4.
                var myAnniDiabeteDT = mdt.Year - DataDiabete.Value.Year;
                if (DataDiabete.Value > mdt.AddYears(-myAnniDiabeteDT))
                    myAnniDiabeteDT--;
                return myAnniDiabeteDT;
            }

        }
        public DateTime? DataInizioGI { get => m_DataInizioGI; set => m_DataInizioGI = value; }
        public DateTime? DataInput { get => m_DataInput; set => m_DataInput = value; }
        public int? IdLoginInput { get => m_IdLoginInput; set => m_IdLoginInput = value; }
        public int? IdCentro { get => m_IdCentro; set => m_IdCentro = value; }
        public bool IsNew { get => m_IsNew; set => m_IsNew = value; }
    }
}
