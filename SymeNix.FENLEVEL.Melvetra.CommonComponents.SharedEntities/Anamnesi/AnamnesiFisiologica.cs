/*
 * Holds one record of patient history answers as nullable fields and reports, through
 * IsAnamnesiFisiologicaVisibile, whether any of them has been filled in. Each setter stores its
 * value and calls the inherited OnPropertyChanged with its own name. Every answer field's setter
 * also names IsAnamnesiFisiologicaVisibile, so anything watching that flag is told to read it
 * again. The flag is not stored anywhere: its getter recomputes it from the private fields on
 * every read. IdAna, Data, IdScheda and DataPrimaVisita take no part in the flag, and their
 * setters raise only their own names.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    /// <summary>
    /// Change notification comes from BaseModel; this class adds no equality checks, validation or
    /// cross-field rules beyond the visibility flag.
    /// </summary>
    public class AnamnesiFisiologica : BaseModel
    {
        /// <summary>
        /// These three identity fields are not in the blank check, so setting them never makes the
        /// record count as filled in.
        /// </summary>
        private int m_IdAna;
        private DateTime m_Data;
        private short m_IdScheda;
        /// <summary>
        /// Every field from here through m_NeoplasiaAnno is tested by
        /// IsAnamnesiFisiologicaVisibile. Nullable types let null mean "not answered", so a stored
        /// 0 still counts as an answer.
        /// </summary>
        private short? m_AttFis;
        private short? m_Alcool;
        private short? m_Fumo;
        private short? m_CC;
        private short? m_Sigarette;
        private short? m_ConOrm;
        private int? m_MenarEta;
        private int? m_MenopEta;
        private int? m_Macrosomie;
        private int? m_ParATerm;
        private int? m_ParPreTerm;
        private int? m_Gravidanze;
        private int? m_Aborti;
        private short? m_PedGravidanza;
        private short? m_PedParto;
        private short? m_PedPartoOper;
        private short? m_PedAllattamento;
        private int? m_PedDurataAllat;
        private int? m_PedSvezzamento;
        private int? m_PedGlutine;
        private DateTime? m_PedMenarca;
        private double? m_PedPeso;
        private double? m_PedLunghezza;
        private double? m_PedCircCranica;
        private int? m_PedEtaGest;
        private short? m_PedGemello;
        /// <summary>
        /// The string fields are tested with string.IsNullOrEmpty, so both null and "" count as
        /// blank, but a single space counts as filled.
        /// </summary>
        private string m_PedMalform;
        private string m_PedCariotipo;
        private short? m_GR;
        private string m_Testo;
        private short? m_CalLibido;
        private int? m_CalLibidoMesi;
        private short? m_DeficErett;
        private int? m_DeficErettAnni;
        private short? m_MicosiPene;
        private int? m_MicosiPeneAnno;
        private short? m_Fimosi;
        private int? m_FimosiAnno;
        private short? m_Circoncisione;
        private int? m_CirconcisioneAnno;
        private short? m_Farmaci;
        private short? m_ProstataNorm;
        private short? m_DistMinz;
        private int? m_DistMinzAnno;
        private short? m_Cistiti;
        private int? m_CistitiAnno;
        private short? m_Ipertrofia;
        private short? m_Turp;
        private short? m_Neoplasia;
        private int? m_NeoplasiaAnno;
        /// <summary>
        /// Left out of the blank check, so a record holding only this date still reports itself as
        /// empty.
        /// </summary>
        private DateTime? m_DataPrimaVisita;

        /// <summary>
        /// A new instance reports IsAnamnesiFisiologicaVisibile as null, because every numeric and
        /// date answer starts as null and the strings start empty.
        /// </summary>
        public AnamnesiFisiologica()
        {
            // The chained assignment runs right to left (Testo, then PedCariotipo, then
            // PedMalform). Because it goes through the properties, each one raises its own name
            // and the flag name during construction.
            PedMalform = PedCariotipo = Testo = string.Empty;
            // Assigning through the property raises "DataPrimaVisita" even though the field is
            // already null by default.
            DataPrimaVisita = null;
        }

        /// <summary>
        /// Like the other identity members, its setter raises only its own name and leaves the
        /// visibility flag untouched.
        /// </summary>
        public int IdAna
        {
            get { return m_IdAna; }
            // No comparison with the old value: assigning the same number again still raises the
            // notification.
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue until it is set, and it can
        /// never read as "not answered".
        /// </summary>
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        public short IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        /// <summary>
        /// Template for every answer property down to NeoplasiaAnno: store, raise own name, then
        /// raise the flag name.
        /// </summary>
        public short? AttFis
        {
            get { return m_AttFis; }
            set
            {
                m_AttFis = value;
                OnPropertyChanged("AttFis");
                // The flag has no setter and no backing field, so this second notification is the
                // only way watchers learn it may have changed. A new answer property left out of
                // the getter's condition, or missing this call, would make the flag wrong or
                // stale.
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Alcool
        {
            get { return m_Alcool; }
            set
            {
                m_Alcool = value;
                OnPropertyChanged("Alcool");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Fumo
        {
            get { return m_Fumo; }
            set
            {
                m_Fumo = value;
                OnPropertyChanged("Fumo");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? CC
        {
            get { return m_CC; }
            set
            {
                m_CC = value;
                OnPropertyChanged("CC");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Sigarette
        {
            get { return m_Sigarette; }
            set
            {
                m_Sigarette = value;
                OnPropertyChanged("Sigarette");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? ConOrm
        {
            get { return m_ConOrm; }
            set
            {
                m_ConOrm = value;
                OnPropertyChanged("ConOrm");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// An int? answer: null means blank, and any number, 0 included, makes the flag 1. For
        /// example, MenarEta = 0 on a new instance makes IsAnamnesiFisiologicaVisibile go from null
        /// to 1.
        /// </summary>
        public int? MenarEta
        {
            get { return m_MenarEta; }
            set
            {
                m_MenarEta = value;
                OnPropertyChanged("MenarEta");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? MenopEta
        {
            get { return m_MenopEta; }
            set
            {
                m_MenopEta = value;
                OnPropertyChanged("MenopEta");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? Macrosomie
        {
            get { return m_Macrosomie; }
            set
            {
                m_Macrosomie = value;
                OnPropertyChanged("Macrosomie");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? ParATerm
        {
            get { return m_ParATerm; }
            set
            {
                m_ParATerm = value;
                OnPropertyChanged("ParATerm");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? ParPreTerm
        {
            get { return m_ParPreTerm; }
            set
            {
                m_ParPreTerm = value;
                OnPropertyChanged("ParPreTerm");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? Gravidanze
        {
            get { return m_Gravidanze; }
            set
            {
                m_Gravidanze = value;
                OnPropertyChanged("Gravidanze");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? Aborti
        {
            get { return m_Aborti; }
            set
            {
                m_Aborti = value;
                OnPropertyChanged("Aborti");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// The Ped-prefixed answers follow the same pattern; their numeric types differ (short?,
        /// int?, double?, DateTime?), but the blank test is only "== null" for each.
        /// </summary>
        public short? PedGravidanza
        {
            get { return m_PedGravidanza; }
            set
            {
                m_PedGravidanza = value;
                OnPropertyChanged("PedGravidanza");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? PedParto
        {
            get { return m_PedParto; }
            set
            {
                m_PedParto = value;
                OnPropertyChanged("PedParto");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? PedPartoOper
        {
            get { return m_PedPartoOper; }
            set
            {
                m_PedPartoOper = value;
                OnPropertyChanged("PedPartoOper");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? PedAllattamento
        {
            get { return m_PedAllattamento; }
            set
            {
                m_PedAllattamento = value;
                OnPropertyChanged("PedAllattamento");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? PedDurataAllat
        {
            get { return m_PedDurataAllat; }
            set
            {
                m_PedDurataAllat = value;
                OnPropertyChanged("PedDurataAllat");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? PedSvezzamento
        {
            get { return m_PedSvezzamento; }
            set
            {
                m_PedSvezzamento = value;
                OnPropertyChanged("PedSvezzamento");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? PedGlutine
        {
            get { return m_PedGlutine; }
            set
            {
                m_PedGlutine = value;
                OnPropertyChanged("PedGlutine");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// A date answer; any non-null DateTime, even DateTime.MinValue, counts as filled.
        /// </summary>
        public DateTime? PedMenarca
        {
            get { return m_PedMenarca; }
            set
            {
                m_PedMenarca = value;
                OnPropertyChanged("PedMenarca");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// Any non-null double counts as filled, including 0.0 and double.NaN, because the check
        /// compares only with null.
        /// </summary>
        public double? PedPeso
        {
            get { return m_PedPeso; }
            set
            {
                m_PedPeso = value;
                OnPropertyChanged("PedPeso");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public double? PedLunghezza
        {
            get { return m_PedLunghezza; }
            set
            {
                m_PedLunghezza = value;
                OnPropertyChanged("PedLunghezza");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public double? PedCircCranica
        {
            get { return m_PedCircCranica; }
            set
            {
                m_PedCircCranica = value;
                OnPropertyChanged("PedCircCranica");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? PedEtaGest
        {
            get { return m_PedEtaGest; }
            set
            {
                m_PedEtaGest = value;
                OnPropertyChanged("PedEtaGest");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? PedGemello
        {
            get { return m_PedGemello; }
            set
            {
                m_PedGemello = value;
                OnPropertyChanged("PedGemello");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// Assigning null here is allowed and is treated the same as the empty string the
        /// constructor sets.
        /// </summary>
        public string PedMalform
        {
            get { return m_PedMalform; }
            set
            {
                m_PedMalform = value;
                OnPropertyChanged("PedMalform");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public string PedCariotipo
        {
            get { return m_PedCariotipo; }
            set
            {
                m_PedCariotipo = value;
                OnPropertyChanged("PedCariotipo");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? GR
        {
            get { return m_GR; }
            set
            {
                m_GR = value;
                OnPropertyChanged("GR");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// A free-text answer. "" leaves the record blank as far as this field goes, while "  "
        /// makes the flag 1.
        /// </summary>
        public string Testo
        {
            get { return m_Testo; }
            set
            {
                m_Testo = value;
                OnPropertyChanged("Testo");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// From here the answers mostly come in pairs, a short? value and an int? companion such as
        /// CalLibidoMesi. Each half is checked on its own, so either one alone makes the flag 1.
        /// </summary>
        public short? CalLibido
        {
            get { return m_CalLibido; }
            set
            {
                m_CalLibido = value;
                OnPropertyChanged("CalLibido");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? CalLibidoMesi
        {
            get { return m_CalLibidoMesi; }
            set
            {
                m_CalLibidoMesi = value;
                OnPropertyChanged("CalLibidoMesi");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? DeficErett
        {
            get { return m_DeficErett; }
            set
            {
                m_DeficErett = value;
                OnPropertyChanged("DeficErett");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? DeficErettAnni
        {
            get { return m_DeficErettAnni; }
            set
            {
                m_DeficErettAnni = value;
                OnPropertyChanged("DeficErettAnni");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? MicosiPene
        {
            get { return m_MicosiPene; }
            set
            {
                m_MicosiPene = value;
                OnPropertyChanged("MicosiPene");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? MicosiPeneAnno
        {
            get { return m_MicosiPeneAnno; }
            set
            {
                m_MicosiPeneAnno = value;
                OnPropertyChanged("MicosiPeneAnno");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Fimosi
        {
            get { return m_Fimosi; }
            set
            {
                m_Fimosi = value;
                OnPropertyChanged("Fimosi");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? FimosiAnno
        {
            get { return m_FimosiAnno; }
            set
            {
                m_FimosiAnno = value;
                OnPropertyChanged("FimosiAnno");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Circoncisione
        {
            get { return m_Circoncisione; }
            set
            {
                m_Circoncisione = value;
                OnPropertyChanged("Circoncisione");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? CirconcisioneAnno
        {
            get { return m_CirconcisioneAnno; }
            set
            {
                m_CirconcisioneAnno = value;
                OnPropertyChanged("CirconcisioneAnno");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Farmaci
        {
            get { return m_Farmaci; }
            set
            {
                m_Farmaci = value;
                OnPropertyChanged("Farmaci");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? ProstataNorm
        {
            get { return m_ProstataNorm; }
            set
            {
                m_ProstataNorm = value;
                OnPropertyChanged("ProstataNorm");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? DistMinz
        {
            get { return m_DistMinz; }
            set
            {
                m_DistMinz = value;
                OnPropertyChanged("DistMinz");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? DistMinzAnno
        {
            get { return m_DistMinzAnno; }
            set
            {
                m_DistMinzAnno = value;
                OnPropertyChanged("DistMinzAnno");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Cistiti
        {
            get { return m_Cistiti; }
            set
            {
                m_Cistiti = value;
                OnPropertyChanged("Cistiti");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public int? CistitiAnno
        {
            get { return m_CistitiAnno; }
            set
            {
                m_CistitiAnno = value;
                OnPropertyChanged("CistitiAnno");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Ipertrofia
        {
            get { return m_Ipertrofia; }
            set
            {
                m_Ipertrofia = value;
                OnPropertyChanged("Ipertrofia");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// Same pattern; the name is used as it stands.
        /// </summary>
        public short? Turp
        {
            get { return m_Turp; }
            set
            {
                m_Turp = value;
                OnPropertyChanged("Turp");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        public short? Neoplasia
        {
            get { return m_Neoplasia; }
            set
            {
                m_Neoplasia = value;
                OnPropertyChanged("Neoplasia");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// The last field tested in the blank check; any answer property added after it must also
        /// join that condition.
        /// </summary>
        public int? NeoplasiaAnno
        {
            get { return m_NeoplasiaAnno; }
            set
            {
                m_NeoplasiaAnno = value;
                OnPropertyChanged("NeoplasiaAnno");
                OnPropertyChanged("IsAnamnesiFisiologicaVisibile");
            }
        }

        /// <summary>
        /// Setter raises only its own name, matching its absence from the blank check.
        /// </summary>
        public DateTime? DataPrimaVisita
        {
            get { return m_DataPrimaVisita; }
            set
            {
                m_DataPrimaVisita = value;
                OnPropertyChanged("DataPrimaVisita");
            }
        }

        /// <summary>
        /// Returns short? rather than bool: null when nothing is answered, 1 otherwise. It never
        /// returns 0, so callers test for null, not for 0.
        /// </summary>
        public short? IsAnamnesiFisiologicaVisibile
        {
            get
            {
                // One && chain: the first non-null numeric or date field, or non-empty string,
                // short-circuits it to false and the getter returns 1. Only when all of them are
                // blank does it return null. For example, with only Fumo = 2 set, the chain fails
                // at m_Fumo and the result is 1.
                if (m_AttFis == null && m_Alcool == null && m_Fumo == null && m_CC == null && m_Sigarette == null &&
                    m_ConOrm == null && m_MenarEta == null && m_MenopEta == null && m_Macrosomie == null && m_ParATerm == null && m_ParPreTerm == null && m_Gravidanze == null && m_Aborti == null && m_PedGravidanza == null && m_PedParto == null && m_PedPartoOper == null && m_PedAllattamento == null && m_PedDurataAllat == null && m_PedSvezzamento == null && m_PedGlutine == null && m_PedMenarca == null &&
                    m_PedPeso == null && m_PedLunghezza == null && m_PedCircCranica == null && m_PedEtaGest == null && m_PedGemello == null && string.IsNullOrEmpty(m_PedMalform) && string.IsNullOrEmpty(m_PedCariotipo) && m_GR == null && string.IsNullOrEmpty(m_Testo) && m_CalLibido == null && m_CalLibidoMesi == null && m_DeficErett == null && m_DeficErettAnni == null &&
                    m_MicosiPene == null && m_MicosiPeneAnno == null && m_Fimosi == null && m_FimosiAnno == null && m_Circoncisione == null && m_CirconcisioneAnno == null && m_Farmaci == null && m_ProstataNorm == null && m_DistMinz == null && m_DistMinzAnno == null && m_Cistiti == null && m_CistitiAnno == null && m_Ipertrofia == null && m_Turp == null &&
                    m_Neoplasia == null && m_NeoplasiaAnno == null)
                    return null;

                // Reached whenever at least one tested field holds a value, whatever that value
                // is.
                return 1;
            }
        }
    }
}
