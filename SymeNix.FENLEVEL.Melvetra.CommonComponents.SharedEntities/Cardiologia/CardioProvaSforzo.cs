/*
 * Holds one CardioProvaSforzo record as a BaseModel entity: every stored value sits in a private
 * field behind a property whose setter writes the field and then calls OnPropertyChanged with the
 * property's own name. Apart from the identifiers, the linked EsameStrumentale and a few summary
 * values, the fields fall into groups by prefix: Basale, Stop and Recupero. StopDP and FC85 are
 * read-only and are computed on every read from other properties instead of being kept in fields,
 * so the setters of their inputs also call OnPropertyChanged for them. No setter validates, clamps
 * or converts its input.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Logs;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.CustomExceptions;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Cardiologia
{
    public class CardioProvaSforzo : BaseModel
    {
        #region declare

        /// <summary>
        /// IdSPD and IdAna are plain int values, so they read 0 until assigned, unlike the nullable
        /// values below.
        /// </summary>
        private int m_IdSPD;

        private int m_IdAna;

        /// <summary>
        /// Reference to the linked EsameStrumentale, null until the Esame setter is called.
        /// </summary>
        private EsameStrumentale m_Esame;

        /// <summary>
        /// From here on every value is nullable, so a new instance starts with all of them null,
        /// and a null assigned later is stored as given with no default put in its place.
        /// </summary>
        private short? m_MotivoEsame;

        private short? m_TipoEsame;

        /// <summary>
        /// Values under the Basale prefix; BasaleFC and the two BasalePA values are double? while
        /// the others are short?.
        /// </summary>
        private short? m_BasaleSintomi;

        private short? m_BasaleRitmo;

        private double? m_BasaleFC;

        private short? m_BasaleConduzione;

        private short? m_BasaleSTT;

        private double? m_BasalePA1;

        private double? m_BasalePA2;

        /// <summary>
        /// Values under the Stop prefix; StopFC and StopPA2 in this group are the only inputs of
        /// the computed StopDP.
        /// </summary>
        private short? m_StopMinuto;

        private short? m_StopMotivo;

        private short? m_StopSintomi;

        private short? m_StopSintomiSoglia_stadio;

        private short? m_StopSTT;

        private short? m_StopSTTSoglia_stadio;

        private double? m_StopSTTSoglia_mm;

        private short? m_StopRitmo;

        private short? m_StopConduzione;

        private double? m_StopFC;

        private double? m_StopPA1;

        private double? m_StopPA2;

        /// <summary>
        /// Values under the Recupero prefix, all short?, none of them feeding a computed property.
        /// </summary>
        private short? m_RecuperoSintomi;

        private short? m_RecuperoRitmo;

        private short? m_RecuperoConduzione;

        private short? m_RecuperoSTT;

        private short? m_RecuperoSTTNormalizzato;

        private short? m_RisultatoProva;

        /// <summary>
        /// FCMaxTeorica is the only input of the computed FC85, while FCRaggiunta is stored on its
        /// own and is never compared with either inside this class.
        /// </summary>
        private double? m_FCMaxTeorica;

        private double? m_FCRaggiunta;

        #endregion

        #region Property

        public int IdSPD
        {
            get { return m_IdSPD; }
            set
            {
                m_IdSPD = value;
                // The field is written before OnPropertyChanged is called, so anything reading the
                // property during that call already sees the new value; there is no equality
                // check, so assigning the same value again still makes the call.
                OnPropertyChanged("IdSPD");
            }
        }

        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public EsameStrumentale Esame
        {
            get { return m_Esame; }
            set
            {
                m_Esame = value;
                OnPropertyChanged("Esame");
            }
        }

        /// <summary>
        /// MotivoEsame, TipoEsame and the grouped values after them announce only themselves,
        /// because no computed property here reads them.
        /// </summary>
        public short? MotivoEsame
        {
            get { return m_MotivoEsame; }
            set
            {
                m_MotivoEsame = value;
                OnPropertyChanged("MotivoEsame");
            }
        }

        public short? TipoEsame
        {
            get { return m_TipoEsame; }
            set
            {
                m_TipoEsame = value;
                OnPropertyChanged("TipoEsame");
            }
        }

        public short? BasaleSintomi
        {
            get { return m_BasaleSintomi; }
            set
            {
                m_BasaleSintomi = value;
                OnPropertyChanged("BasaleSintomi");
            }
        }

        public short? BasaleRitmo
        {
            get { return m_BasaleRitmo; }
            set
            {
                m_BasaleRitmo = value;
                OnPropertyChanged("BasaleRitmo");
            }
        }

        public double? BasaleFC
        {
            get { return m_BasaleFC; }
            set
            {
                m_BasaleFC = value;
                OnPropertyChanged("BasaleFC");
            }
        }

        public short? BasaleConduzione
        {
            get { return m_BasaleConduzione; }
            set
            {
                m_BasaleConduzione = value;
                OnPropertyChanged("BasaleConduzione");
            }
        }

        public short? BasaleSTT
        {
            get { return m_BasaleSTT; }
            set
            {
                m_BasaleSTT = value;
                OnPropertyChanged("BasaleSTT");
            }
        }

        public double? BasalePA1
        {
            get { return m_BasalePA1; }
            set
            {
                m_BasalePA1 = value;
                OnPropertyChanged("BasalePA1");
            }
        }

        public double? BasalePA2
        {
            get { return m_BasalePA2; }
            set
            {
                m_BasalePA2 = value;
                OnPropertyChanged("BasalePA2");
            }
        }

        public short? StopMinuto
        {
            get { return m_StopMinuto; }
            set
            {
                m_StopMinuto = value;
                OnPropertyChanged("StopMinuto");
            }
        }

        public short? StopMotivo
        {
            get { return m_StopMotivo; }
            set
            {
                m_StopMotivo = value;
                OnPropertyChanged("StopMotivo");
            }
        }

        public short? StopSintomi
        {
            get { return m_StopSintomi; }
            set
            {
                m_StopSintomi = value;
                OnPropertyChanged("StopSintomi");
            }
        }

        public short? StopSintomiSoglia_stadio
        {
            get { return m_StopSintomiSoglia_stadio; }
            set
            {
                m_StopSintomiSoglia_stadio = value;
                OnPropertyChanged("StopSintomiSoglia_stadio");
            }
        }

        public short? StopSTT
        {
            get { return m_StopSTT; }
            set
            {
                m_StopSTT = value;
                OnPropertyChanged("StopSTT");
            }
        }

        public short? StopSTTSoglia_stadio
        {
            get { return m_StopSTTSoglia_stadio; }
            set
            {
                m_StopSTTSoglia_stadio = value;
                OnPropertyChanged("StopSTTSoglia_stadio");
            }
        }

        public double? StopSTTSoglia_mm
        {
            get { return m_StopSTTSoglia_mm; }
            set
            {
                m_StopSTTSoglia_mm = value;
                OnPropertyChanged("StopSTTSoglia_mm");
            }
        }

        public short? StopRitmo
        {
            get { return m_StopRitmo; }
            set
            {
                m_StopRitmo = value;
                OnPropertyChanged("StopRitmo");
            }
        }

        public short? StopConduzione
        {
            get { return m_StopConduzione; }
            set
            {
                m_StopConduzione = value;
                OnPropertyChanged("StopConduzione");
            }
        }

        public double? StopFC
        {
            get { return m_StopFC; }
            set
            {
                m_StopFC = value;
                OnPropertyChanged("StopFC");
                // StopDP has neither a field nor a setter, so its change is announced here and in
                // the StopPA2 setter; without these calls a change to either input would leave
                // StopDP unannounced.
                OnPropertyChanged("StopDP");
            }
        }

        public double? StopPA1
        {
            get { return m_StopPA1; }
            set
            {
                m_StopPA1 = value;
                // StopPA1 is not an input of StopDP, so this setter announces only itself.
                OnPropertyChanged("StopPA1");
            }
        }

        public double? StopPA2
        {
            get { return m_StopPA2; }
            set
            {
                m_StopPA2 = value;
                OnPropertyChanged("StopPA2");
                // Mirrors the second call in the StopFC setter, since StopDP reads both values.
                OnPropertyChanged("StopDP");
            }
        }

        /// <summary>
        /// Product of StopPA2 and StopFC, recomputed on every read and never stored; for example
        /// StopPA2 = 150 and StopFC = 120 give 150 * 120 = 18000.
        /// </summary>
        public double? StopDP
        {
            get
            {
                double? valore = null;
                // If either input is null the result stays null, so a half-filled pair never
                // yields a number.
                if (StopPA2.HasValue && StopFC.HasValue)
                    valore = StopPA2 * StopFC;
                return valore;
            }
        }

        public short? RecuperoSintomi
        {
            get { return m_RecuperoSintomi; }
            set
            {
                m_RecuperoSintomi = value;
                OnPropertyChanged("RecuperoSintomi");
            }
        }

        public short? RecuperoRitmo
        {
            get { return m_RecuperoRitmo; }
            set
            {
                m_RecuperoRitmo = value;
                OnPropertyChanged("RecuperoRitmo");
            }
        }

        public short? RecuperoConduzione
        {
            get { return m_RecuperoConduzione; }
            set
            {
                m_RecuperoConduzione = value;
                OnPropertyChanged("RecuperoConduzione");
            }
        }

        public short? RecuperoSTT
        {
            get { return m_RecuperoSTT; }
            set
            {
                m_RecuperoSTT = value;
                OnPropertyChanged("RecuperoSTT");
            }
        }

        public short? RecuperoSTTNormalizzato
        {
            get { return m_RecuperoSTTNormalizzato; }
            set
            {
                m_RecuperoSTTNormalizzato = value;
                OnPropertyChanged("RecuperoSTTNormalizzato");
            }
        }

        public short? RisultatoProva
        {
            get { return m_RisultatoProva; }
            set
            {
                m_RisultatoProva = value;
                OnPropertyChanged("RisultatoProva");
            }
        }

        public double? FCMaxTeorica
        {
            get { return m_FCMaxTeorica; }
            set
            {
                m_FCMaxTeorica = value;
                OnPropertyChanged("FCMaxTeorica");
                // FC85 reads only FCMaxTeorica, so this is the one setter that announces it.
                OnPropertyChanged("FC85");
            }
        }

        /// <summary>
        /// 85 percent of FCMaxTeorica, recomputed on every read; FCMaxTeorica = 180 gives 180 *
        /// 0.85 = 153.
        /// </summary>
        public double? FC85
        {
            get
            {
                double? valore = null;
                // A null FCMaxTeorica leaves FC85 null.
                if (FCMaxTeorica.HasValue)
                    valore = FCMaxTeorica * 0.85;
                return valore;
            }
        }

        /// <summary>
        /// Setting FCRaggiunta triggers no other announcement, as neither computed property reads
        /// it.
        /// </summary>
        public double? FCRaggiunta
        {
            get { return m_FCRaggiunta; }
            set
            {
                m_FCRaggiunta = value;
                OnPropertyChanged("FCRaggiunta");
            }
        }

        #endregion
    }
}
