/*
 * Holds one record's results as change-notifying properties on BaseModel, carrying IdSPD and IdAna
 * and an attached EsameStrumentale. Every property is a private field plus a setter that stores
 * the value and then calls OnPropertyChanged with the property's own name. Counts and measures are
 * nullable int or double, while the short fields default to 0.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class Polisonnografia : BaseModel
    {
        /// <summary>
        /// Each backing field pairs with the property of the same name without the m_ prefix; being
        /// private, it changes only through that setter, which is the only place a change is
        /// announced.
        /// </summary>
        private int m_IdSPD;
        private int m_IdAna;
        /// <summary>
        /// Null until Esame is set; the Esame setter fires on reassignment, not on changes made
        /// inside the EsameStrumentale object.
        /// </summary>
        private EsameStrumentale m_Esame;
        private string m_Polisonnigrafo;
        /// <summary>
        /// From here through m_IndiceRussamento the values are nullable, so an unset value stays
        /// distinct from a reading of 0.
        /// </summary>
        private int? m_TempoRegistrazione;
        private int? m_ApneeOstruttive;
        private int? m_ApneeMiste;
        private int? m_ApneeCentrali;
        private int? m_Ipoapnee;
        private double? m_AHI;
        private int? m_Desaturazioni;
        private double? m_Ossiemoglobiniche;
        private double? m_ODI;
        private double? m_DesaturazioneMedia;
        private double? m_SaturazioneMinima;
        private double? m_SaturazioneMedia;
        private double? m_IndiceRussamento;
        /// <summary>
        /// These shorts are not nullable, so they read as 0 until assigned, and this class places
        /// no range on them.
        /// </summary>
        private short m_Russamento;
        private short m_Pletismografia;
        private short m_FrequenzaPolso;
        private short m_NasalCannula;
        private short m_FasceTorace;
        private short m_SensorePosizione;
        private short m_ECG;
        private short m_SpO2;
        /// <summary>
        /// Unlike the shorts above, m_Conclusione is nullable and can be left without a value.
        /// </summary>
        private short? m_Conclusione;

        /// <summary>
        /// Each setter stores first and then notifies, so a handler reading the property sees the
        /// new value; with no equality check, reassigning the same value still notifies.
        /// </summary>
        public int IdSPD { get { return m_IdSPD; } set { m_IdSPD = value; OnPropertyChanged("IdSPD"); } }

        public int IdAna { get { return m_IdAna; } set { m_IdAna = value; OnPropertyChanged("IdAna"); } }

        public EsameStrumentale Esame { get { return m_Esame; } set { m_Esame = value; OnPropertyChanged("Esame"); } }

        /// <summary>
        /// The misspelled-looking Polisonnigrafo appears in both the property name and the string
        /// passed on, and a rename must change both to keep them matching.
        /// </summary>
        public string Polisonnigrafo { get { return m_Polisonnigrafo; } set { m_Polisonnigrafo = value; OnPropertyChanged("Polisonnigrafo"); } }

        public int? TempoRegistrazione { get { return m_TempoRegistrazione; } set { m_TempoRegistrazione = value; OnPropertyChanged("TempoRegistrazione"); } }

        public int? ApneeOstruttive { get { return m_ApneeOstruttive; } set { m_ApneeOstruttive = value; OnPropertyChanged("ApneeOstruttive"); } }

        public int? ApneeMiste { get { return m_ApneeMiste; } set { m_ApneeMiste = value; OnPropertyChanged("ApneeMiste"); } }

        public int? ApneeCentrali { get { return m_ApneeCentrali; } set { m_ApneeCentrali = value; OnPropertyChanged("ApneeCentrali"); } }

        public int? Ipoapnee { get { return m_Ipoapnee; } set { m_Ipoapnee = value; OnPropertyChanged("Ipoapnee"); } }

        /// <summary>
        /// AHI, ODI and the saturation values are stored exactly as set; no property here derives
        /// one value from the counts or from another.
        /// </summary>
        public double? AHI { get { return m_AHI; } set { m_AHI = value; OnPropertyChanged("AHI"); } }

        public int? Desaturazioni { get { return m_Desaturazioni; } set { m_Desaturazioni = value; OnPropertyChanged("Desaturazioni"); } }

        public double? Ossiemoglobiniche { get { return m_Ossiemoglobiniche; } set { m_Ossiemoglobiniche = value; OnPropertyChanged("Ossiemoglobiniche"); } }

        public double? ODI { get { return m_ODI; } set { m_ODI = value; OnPropertyChanged("ODI"); } }

        public double? DesaturazioneMedia { get { return m_DesaturazioneMedia; } set { m_DesaturazioneMedia = value; OnPropertyChanged("DesaturazioneMedia"); } }

        public double? SaturazioneMinima { get { return m_SaturazioneMinima; } set { m_SaturazioneMinima = value; OnPropertyChanged("SaturazioneMinima"); } }

        public double? SaturazioneMedia { get { return m_SaturazioneMedia; } set { m_SaturazioneMedia = value; OnPropertyChanged("SaturazioneMedia"); } }

        public double? IndiceRussamento { get { return m_IndiceRussamento; } set { m_IndiceRussamento = value; OnPropertyChanged("IndiceRussamento"); } }

        public short Russamento { get { return m_Russamento; } set { m_Russamento = value; OnPropertyChanged("Russamento"); } }

        public short Pletismografia { get { return m_Pletismografia; } set { m_Pletismografia = value; OnPropertyChanged("Pletismografia"); } }

        public short FrequenzaPolso { get { return m_FrequenzaPolso; } set { m_FrequenzaPolso = value; OnPropertyChanged("FrequenzaPolso"); } }

        public short NasalCannula { get { return m_NasalCannula; } set { m_NasalCannula = value; OnPropertyChanged("NasalCannula"); } }

        public short FasceTorace { get { return m_FasceTorace; } set { m_FasceTorace = value; OnPropertyChanged("FasceTorace"); } }

        public short SensorePosizione { get { return m_SensorePosizione; } set { m_SensorePosizione = value; OnPropertyChanged("SensorePosizione"); } }

        public short ECG { get { return m_ECG; } set { m_ECG = value; OnPropertyChanged("ECG"); } }

        public short SpO2 { get { return m_SpO2; } set { m_SpO2 = value; OnPropertyChanged("SpO2"); } }

        public short? Conclusione { get { return m_Conclusione; } set { m_Conclusione = value; OnPropertyChanged("Conclusione"); } }
    }
}
