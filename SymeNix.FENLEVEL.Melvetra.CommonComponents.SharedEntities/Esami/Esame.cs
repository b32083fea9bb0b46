/*
 * Holds one exam result whose setters each store a value and raise a property-change notification
 * through BaseModel. Valore, RangeMin and RangeMax feed two read-only classifications: Stato as an
 * enum and StatoDashboard as -1, 0 or 1. Changing any of those three values also notifies Stato. A
 * fixed table maps each listed exam kind to other exam kinds, and IdEsamiDaCalcolare exposes them
 * as integer ids. TerapiaImpostabile checks IdValore against a fixed set, and the computed members
 * are excluded from JSON.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class Esame : BaseModel
    {
        /// <summary>
        /// Value and both range bounds start null, so Stato and StatoDashboard report null, and
        /// IdLab and IdEvento stay unset until assigned.
        /// </summary>
        public Esame() {
            IdLab = null;
            IdEvento = null;
            Valore = RangeMax = RangeMin = null;
        }
        #region public properties
        /// <summary>
        /// Each setter stores the value and then raises OnPropertyChanged with the property name as
        /// a literal string, so renaming a property means changing that string too.
        /// </summary>
        public int IdAna { get { return m_IdAna; } set { m_IdAna = value; base.OnPropertyChanged("IdAna"); } }
        public int IdValore { get { return m_IdValore; } set { m_IdValore = value; base.OnPropertyChanged("IdValore"); } }
        public DateTime Data { get { return m_Data; } set { m_Data = value; base.OnPropertyChanged("Data"); } }
        /// <summary>
        /// Also raises a change for Stato, because Stato is derived from Valore; the RangeMax and
        /// RangeMin setters below do the same.
        /// </summary>
        public double? Valore { get { return m_Valore; } set { m_Valore = value; base.OnPropertyChanged("Valore"); base.OnPropertyChanged("Stato"); } }
        public double? RangeMax { get { return m_RangeMax; } set { m_RangeMax = value; base.OnPropertyChanged("RangeMax"); base.OnPropertyChanged("Stato"); } }
        public double? RangeMin { get { return m_RangeMin; } set { m_RangeMin = value; base.OnPropertyChanged("RangeMin"); base.OnPropertyChanged("Stato"); } }
        public string Nota { get { return m_Nota; } set { m_Nota = value; base.OnPropertyChanged("Nota"); } }
        public short? IdLab { get { return m_IdLab; } set { m_IdLab = value; base.OnPropertyChanged("IdLab"); } }
        public int? IdEvento { get { return m_IdEvento; } set { m_IdEvento = value; base.OnPropertyChanged("IdEvento"); } }
        public bool IsSelected { get { return m_IsSelected; } set { m_IsSelected = value; base.OnPropertyChanged("IsSelected"); } }
        public int StatoSincronizzazione { get { return m_StatoSincronizzazione; } set { m_StatoSincronizzazione = value; base.OnPropertyChanged("StatoSincronizzazione"); } }
        public bool Calcolato { get { return m_Calcolato; } set { m_Calcolato = value; base.OnPropertyChanged("Calcolato"); } }
        public Prescrizioni.StatoTerapia StatoTerapia { get { return m_StatoTerapia; } set { m_StatoTerapia = value; base.OnPropertyChanged("StatoTerapia"); } }
        public string Lab { get { return m_Lab; } set { m_Lab = value; base.OnPropertyChanged("Lab"); } }
        public int? IdTestDinamico { get { return m_IdTestDinamico; } set { m_IdTestDinamico = value; base.OnPropertyChanged("IdTestDinamico"); } }

        [JsonIgnore]
        public List<int> IdEsamiDaCalcolare
        {
            get
            {
                // IdValore is cast to enEsami without a range check, so any id with no entry,
                // including values outside the enum, falls through to the empty list.
                if (esamiDaCalcolare.ContainsKey((enEsami)this.IdValore))
                {
                    // Builds a fresh int list on each call, so callers can modify the result
                    // without touching the table; for KaliemiaA this yields a single element, the
                    // id of PotassioMisurato.
                    return esamiDaCalcolare[(enEsami)this.IdValore].Select(x => (int)x).ToList();
                }
                else
                {
                    return new List<int>();
                }
            }
        }

        /// <summary>
        /// Kept out of JSON because it is recomputed from Valore, RangeMin and RangeMax on every
        /// read.
        /// </summary>
        [JsonIgnore]
        public StatoEsameInRange? Stato
        {
            get
            {
                // A missing value means no classification, so null is returned rather than
                // InRange.
                if (Valore != null)
                {
                    // With RangeMin null this test is skipped. Example: Valore 3.2 with RangeMin
                    // 3.5 gives SottoMin.
                    if (RangeMin != null && Valore < RangeMin)
                    {
                        return StatoEsameInRange.SottoMin;
                    }

                    // A RangeMax of exactly 0 never yields SopraMax. A null RangeMax passes the
                    // first test, but Valore > null is false, so both cases fall to InRange.
                    // Example: Valore 5.4 with RangeMax 5.0 gives SopraMax.
                    if (RangeMax != 0 && Valore > this.RangeMax)
                    {
                        return StatoEsameInRange.SopraMax;
                    }

                    // Also reached when both bounds are null, so a value with no range counts as
                    // in range.
                    return StatoEsameInRange.InRange;
                }

                return null;
            }
        }

        [JsonIgnore]
        public int? StatoDashboard
        {
            get
            {
                // Follows the same null convention as Stato, but the result is a signed number: -1
                // below, 1 above and 0 otherwise.
                if (Valore == null)
                    return null;

                // Comparisons against a null bound are false, so missing bounds give 0. Unlike
                // Stato, a RangeMax of 0 is checked normally, so Valore 0.5 with RangeMax 0 gives
                // 1.
                if (Valore < RangeMin)
                    return -1;
                else if (Valore > RangeMax)
                    return 1;
                else
                    return 0;
            }
        }

        [JsonIgnore]
        public bool TerapiaImpostabile
        {
            get 
            {
                // The list is rebuilt on every read, and the result is true only when IdValore
                // equals one of these eleven enEsami ids.
                List<int> idVlrList = new List<int>() { (int)enEsami.KaliemiaA, (int)enEsami.PotassioMisurato, 
                    (int)enEsami.GpoAdpMicro, (int)enEsami.GpoAdpMacro, (int)enEsami.Aggregometria, (int)enEsami.GpoA,
                    (int)enEsami.PressioneParzialeA, (int)enEsami.NfrpInr, (int)enEsami.PAO2, (int)enEsami.INR, (int)enEsami.AggregometriaBase}; 
            
                if (idVlrList.Contains(IdValore))
                    return true;
                return false;
            }
        }

        #endregion

        #region private memebrs
        /// <summary>
        /// This is an instance field, so each Esame gets its own copy of the table. Keys are unique
        /// enEsami kinds, and several pairs point back at each other, such as KaliemiaA and
        /// PotassioMisurato or UreaA and UreaAmico. The table is read only through
        /// IdEsamiDaCalcolare.
        /// </summary>
        readonly Dictionary<enEsami, enEsami[]> esamiDaCalcolare = new Dictionary<enEsami, enEsami[]>{
            { enEsami.RapportoBicarbonatiSalinita, new enEsami[] { enEsami.PressioneParzialeA, enEsami.ZPHA}},
            { enEsami.RapportoBicarbonatiSalinitaLoS, new enEsami[] { enEsami.PressioneParzialeA, enEsami.ZPHA}},
            { enEsami.RapportoBicarbonatiSalinitaAcidosi, new enEsami[] { enEsami.PressioneParzialeA, enEsami.PHA}},
            { enEsami.PAO2OverPA02Ratio, new enEsami[] { enEsami.PAO2, enEsami.ZPHA }},
            { enEsami.AlveolarArterialOxygenGradient, new enEsami[] { enEsami.PAO2, enEsami.ZPHA, enEsami.RapportoBicarbonatiSalinitaLoS}},
            { enEsami.PA02, new enEsami[] { enEsami.PAO2}},
            { enEsami.GradienteMax, new enEsami[] { enEsami.PressioneBarometrica}},
            { enEsami.GradienteMaxPerc, new enEsami[] { enEsami.GradienteMax, enEsami.PressioneBarometrica}},
            { enEsami.PH2OVapor, new enEsami[] { enEsami.PressioneBarometrica}},
            { enEsami.PO2PreFase2, new enEsami[] { enEsami.Temperatura}},
            { enEsami.PO2PostFase2, new enEsami[] { enEsami.Temperatura}},
            { enEsami.KaliemiaA, new enEsami[] { enEsami.PotassioMisurato }},
            { enEsami.PotassioMisurato, new enEsami[] { enEsami.KaliemiaA }},
            { enEsami.Aggregometria, new enEsami[] { enEsami.GpoA, enEsami.GpoB, enEsami.GpoS, enEsami.Fibrinogeno, enEsami.Piastrine}},
            { enEsami.AggregometriaBase, new enEsami[] { enEsami.GpoA, enEsami.GpoB, enEsami.GpoS}},
            { enEsami.FibrinogenoFunzionale, new enEsami[] { enEsami.Fibrinogeno}},
            { enEsami.EGCPrima, new enEsami[] { enEsami.GpoA, enEsami.Bicarbonato, enEsami.GpoS, enEsami.PAO21, enEsami.Peso2, enEsami.Bic1}},
            { enEsami.BilancioFluidi, new enEsami[] { enEsami.Bicarbonato, enEsami.Bic2, enEsami.PAO21, enEsami.PAO22, enEsami.PCO21, enEsami.PCO22, enEsami.Peso1, enEsami.Peso2}},
            { enEsami.PiastrineCitrato, new enEsami[] { enEsami.Piastrine}},
            { enEsami.OsmolaritaSierica, new enEsami[] { enEsami.VolU, enEsami.Piastrine, enEsami.UreaA, enEsami.UreaAmico, enEsami.NatriemiaA, enEsami.NatriemiaAmico, enEsami.GlucosioPlasmaA, enEsami.PCO2A}},
            { enEsami.VU, new enEsami[] { enEsami.VolU }},
            { enEsami.VUIeri, new enEsami[] { enEsami.VolU }},
            { enEsami.VolUAmico, new enEsami[] { enEsami.VolU }},
            { enEsami.Peso3, new enEsami[] { enEsami.PesoRiferimento }},
            { enEsami.Peso4, new enEsami[] { enEsami.PesoRiferimento }},
            { enEsami.Peso5, new enEsami[] { enEsami.PesoRiferimento }},
            { enEsami.Peso2, new enEsami[] { enEsami.PesoRiferimento }},
            { enEsami.OsmolaritaSiero, new enEsami[] { enEsami.OsmolaritaSierica2Ore, enEsami.UreaA, enEsami.UreaAmico, enEsami.NatriemiaA, enEsami.NatriemiaAmico, enEsami.PotassioSiero}},
            { enEsami.OsmolaritaSierica2Ore, new enEsami[] { enEsami.OsmolaritaSiero, enEsami.UreaA, enEsami.UreaAmico, enEsami.NatriemiaA, enEsami.NatriemiaAmico, enEsami.PotassioSiero}},
            { enEsami.OsmolaritaU, new enEsami[] { enEsami.UreaA, enEsami.UreaAmico, enEsami.NatriemiaA, enEsami.NatriemiaAmico, enEsami.PotassioSiero}},
            { enEsami.UreaAmico, new enEsami[] { enEsami.UreaA }},
            { enEsami.UreaA, new enEsami[] { enEsami.UreaAmico }},
            { enEsami.NatriemiaAmico, new enEsami[] { enEsami.NatriemiaA }},
            { enEsami.NatriemiaA, new enEsami[] { enEsami.NatriemiaAmico }},
            { enEsami.GlicemiaA, new enEsami[] { enEsami.GlucosioPlasmaA }},
            { enEsami.PotassioUrinarioAmico, new enEsami[] { enEsami.KaliemiaU }},
            { enEsami.KaliemiaU, new enEsami[] { enEsami.PotassioUrinarioAmico }},
            { enEsami.Bicarbonato, new enEsami[] { enEsami.PHA, enEsami.PCO2A }},
            { enEsami.EccessoBasi, new enEsami[] { enEsami.PHA }},
            { enEsami.IoneIdrogeno, new enEsami[] { enEsami.PHA }},
            { enEsami.PHCorretto, new enEsami[] { enEsami.PHA }},
            { enEsami.RapportoPO2FiO2, new enEsami[] { enEsami.PO2A, enEsami.PCO2A }},
            { enEsami.IndiceOssigenazione, new enEsami[] { enEsami.PO2A, enEsami.PCO2A }},
            { enEsami.ShuntPolmonare, new enEsami[] { enEsami.PO2A, enEsami.PCO2A }},
            { enEsami.GradientePCO2, new enEsami[] { enEsami.PCO2A }}
    };
        #region model member
        int m_IdAna;
        int m_IdValore;
        DateTime m_Data;
        double? m_Valore = default(double?);
        double? m_RangeMax = default(double?);
        double? m_RangeMin = default(double?);
        string m_Nota;
        short? m_IdLab = null;
        int? m_IdEvento = null;
        bool m_IsSelected;
        int m_StatoSincronizzazione;
        bool m_Calcolato;
        Prescrizioni.StatoTerapia m_StatoTerapia;
        [JsonIgnore]
        string m_Lab;
        int? m_IdTestDinamico;
              
        #endregion
        #endregion
    }
}
