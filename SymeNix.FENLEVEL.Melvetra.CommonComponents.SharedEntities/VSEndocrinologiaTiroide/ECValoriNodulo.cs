/*
 * Holds the values recorded for one nodulo in a visit: ids, position, measurements, many short?
 * coded fields, texts and dates, each setter passing its property name to OnPropertyChanged from
 * BaseModel. Setting AnteroPosteriore, Traverso or Longitudinale recomputes Volume from all three,
 * and Volume or VolumeVisitaPrecedente in turn signal Delta, a percentage computed on every read.
 * The constructor runs two of those setters, so a new instance starts with Volume null and Delta
 * 0. Operato is read through the linked ECNodulo, while IsFake and UpdateNodulo are flags that
 * never call OnPropertyChanged.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
    using System;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

    public class ECValoriNodulo: BaseModel
    {
        /// <summary>
        /// Backing fields for the notifying properties; the nullable types keep an unset value
        /// apart from 0, while m_AsseX, m_AsseY, m_IsChecked, m_Visibile and m_IsDeleted always
        /// hold a value and default to 0 or false.
        /// </summary>
        private ECNodulo m_Nodulo;
        private int m_IdNodulo;
        private int m_IdSPD;
        private double m_AsseX;
        private double m_AsseY;
        private short? m_Sede;
        private double? m_AnteroPosteriore;
        private double? m_Traverso;
        private double? m_Longitudinale;
        private double? m_Volume;
        /// <summary>
        /// Never derived inside this class; it only changes through the VolumeVisitaPrecedente
        /// setter.
        /// </summary>
        private double? m_VolumeVisitaPrecedente;
        private bool m_IsChecked;
        private short? m_Ecostruttura;
        private short? m_Ecogenicita;
        private short? m_Vascolarizzazioni;
        private short? m_Margini;
        private short? m_Calcificazioni;
        private short? m_EcoElastografia;
        private short? m_ClasseAACE;
        private short? m_ClasseACR;
        private short? m_EcoForma;
        private double? m_AlcolizzLiquidoIniettato;
        private double? m_AlcolizzLiquidoDrenato;
        private short? m_AlcolizzCaratteri;
        private short? m_AlcolizzRecidiva;
        private short? m_AlcolizzStruttura;
        private short? m_DiagnosiCitologica;
        private short? m_MarcatoriGAL3;
        private short? m_MarcatoriCK19;
        private short? m_MarcatoriHBME1;
        private short? m_MarcatoriBRAF;
        private short? m_MarcatoriNRAS;
        private short? m_MarcatoriCT;
        private short? m_MarcatoriCEA;
        private short? m_MarcatoriTg;
        private short? m_MarcatoriPTH;
        private short? m_Materialeprelevato;
        private int? m_Numerovetrini;
        private string m_Materialeinviato;
        private string m_Diagnosidescrittiva;
        private short? m_DiagnosiCitologicaPrecedente1;
        private DateTime? m_DataDiagnosiCitologicaPrecedente1;
        private short? m_DiagnosiCitologicaPrecedente2;
        private DateTime? m_DataDiagnosiCitologicaPrecedente2;
        private short? m_TermoablazioneMetodica;
        private double? m_TermoablazioneEnergia;
        private short? m_Funzionalita;
        private string m_Note;
        private short? m_ScintigrafiaTiroidea;
        private short? m_DiagnosiIstologica;
        private bool m_Visibile;
        private bool m_IsDeleted;

        public ECValoriNodulo()
        {
            
            // These go through the setters, not the fields: each finds Longitudinale still null
            // and sets Volume to null, so Delta reads 0. Both start at 0, so setting only
            // Longitudinale gives Volume 0, and Delta then returns null whenever
            // VolumeVisitaPrecedente is above 0.
            Traverso = 0;
            AnteroPosteriore = 0;

            // Visibile is the only flag set true on construction; IsDeleted and IsChecked stay
            // false.
            Visibile = true;
        }
        
        public ECNodulo Nodulo
        {
            get { return this.m_Nodulo; }
            set
            {
                // Only "Nodulo" is passed here; Operato reads through Nodulo, but its name is not
                // passed when Nodulo is replaced.
                this.m_Nodulo = value;
                OnPropertyChanged("Nodulo");
            }
        }

        /// <summary>
        /// Auto-property with no backing field, so changing it never calls OnPropertyChanged.
        /// </summary>
        public bool UpdateNodulo{ get; set; }



        /// <summary>
        /// IdNodulo and IdSPD are stored independently of Nodulo; setting one does not update the
        /// other.
        /// </summary>
        public int IdNodulo
        {
            get { return this.m_IdNodulo; }
            set
            {
                this.m_IdNodulo = value;
                OnPropertyChanged("IdNodulo");
            }
        }

        public int IdSPD
        {
            get { return this.m_IdSPD; }
            set
            {
                this.m_IdSPD = value;
                OnPropertyChanged("IdSPD");
            }
        }

        /// <summary>
        /// AsseX and AsseY are non-nullable doubles, so an unset position reads 0 rather than null.
        /// </summary>
        public double AsseX
        {
            get { return this.m_AsseX; }
            set
            {
                this.m_AsseX = value;
                OnPropertyChanged("AsseX");
            }
        }

        public double AsseY
        {
            get { return this.m_AsseY; }
            set
            {
                this.m_AsseY = value;
                OnPropertyChanged("AsseY");
            }
        }

        public short? Sede
        {
            get { return m_Sede; }
            // Like every setter here, it does not compare with the old value, so assigning the
            // same value again still calls OnPropertyChanged.
            set
            {
                m_Sede = value;
                OnPropertyChanged("Sede");
            }
        }

        public double? AnteroPosteriore
        {
            get { return m_AnteroPosteriore; }
            set
            {
                // The field is stored first because the check below reads the property back;
                // assigning it after the check would compute Volume from the old value.
                m_AnteroPosteriore = value;
                if (AnteroPosteriore != null && Traverso != null && Longitudinale != null)
                {
                    // Volume is set before this property's own name is passed, so
                    // OnPropertyChanged runs for Volume and Delta first. Example: AnteroPosteriore
                    // 10, Traverso 20, Longitudinale 30 give 10 × 20 × 30 × 0.52 / 1000 = 3.12.
                    Volume = ((AnteroPosteriore * Traverso) * Longitudinale * 0.52) / 1000;
                }
                else
                {
                    // Any one of the three being null clears Volume, which also discards a Volume
                    // that was set directly.
                    Volume = null;
                }

                OnPropertyChanged("AnteroPosteriore");
            }
        }

        public double? Traverso
        {
            get { return m_Traverso; }
            set
            {
                // Same recomputation as in AnteroPosteriore; the three setters must stay identical
                // or Volume will depend on which measure was entered last.
                m_Traverso = value;
                if (AnteroPosteriore != null && Traverso != null && Longitudinale != null)
                {
                    Volume = ((AnteroPosteriore * Traverso) * Longitudinale * 0.52)/1000;
                }
                else
                {
                    Volume = null;
                }

                OnPropertyChanged("Traverso");
            }
        }

        public double? Longitudinale
        {
            get { return m_Longitudinale; }
            set
            {
                // Setting the last of the three to a non-null value is what first turns Volume
                // from null into a number.
                m_Longitudinale = value;
                if (AnteroPosteriore != null && Traverso != null && Longitudinale != null)
                {
                    Volume = ((AnteroPosteriore * Traverso) * Longitudinale * 0.52)/1000;
                }
                else
                {
                    Volume = null;
                }

                OnPropertyChanged("Longitudinale");
            }
        }

        public double? Volume
        {
            get { return m_Volume; }
            // Volume can also be set directly, but the next change to any of the three measures
            // overwrites it.
            set
            {
                m_Volume = value;
                OnPropertyChanged("Volume");
                // Delta has no setter, so its name is passed from each of its inputs, here and in
                // VolumeVisitaPrecedente.
                OnPropertyChanged("Delta");

            }
        }

        public double? VolumeVisitaPrecedente
        {
            get { return m_VolumeVisitaPrecedente; }
            // Setting it never changes Volume; only the result of Delta moves.
            set
            {
                m_VolumeVisitaPrecedente = value;
                OnPropertyChanged("VolumeVisitaPrecedente");
                OnPropertyChanged("Delta");

            }
        }

        public double? Delta
        {
            get
            {
                // A previous volume above 0 is required to avoid dividing by zero; when either
                // volume is null, or the previous one is 0 or negative, Delta returns 0, not null.
                if (Volume != null && VolumeVisitaPrecedente != null &&  VolumeVisitaPrecedente.Value > 0) 
                {
                    // A current Volume of exactly 0 returns null instead of −100. Example: Volume
                    // 3.12 and VolumeVisitaPrecedente 2.4 give (3.12 − 2.4) / 2.4 × 100, about 30,
                    // and Volume 1.2 gives −50.
                    if (Volume != 0)
                        return ((Volume - VolumeVisitaPrecedente) / VolumeVisitaPrecedente) * 100;
                    return null;
                }
                else
                {
                    return 0;
                }
            }

        } 


        /// <summary>
        /// Notifies like the data properties, but nothing else in this class reads it.
        /// </summary>
        public bool IsChecked
        {
            get { return this.m_IsChecked; }
            set
            {
                this.m_IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// The short? fields from here on hold coded values exactly as stored; nothing in this
        /// class checks their range or links one to another.
        /// </summary>
        public short? Ecostruttura
        {
            get { return this.m_Ecostruttura; }
            set
            {
                this.m_Ecostruttura = value;
                OnPropertyChanged("Ecostruttura");
            }
        }

        public short? Ecogenicita
        {
            get { return this.m_Ecogenicita; }
            set
            {
                this.m_Ecogenicita = value;
                OnPropertyChanged("Ecogenicita");
            }
        }

        public short? Vascolarizzazioni
        {
            get { return this.m_Vascolarizzazioni; }
            set
            {
                this.m_Vascolarizzazioni = value;
                OnPropertyChanged("Vascolarizzazioni");
            }
        }

        public short? Margini
        {
            get { return this.m_Margini; }
            set
            {
                this.m_Margini = value;
                OnPropertyChanged("Margini");
            }
        }

        public short? Calcificazioni
        {
            get { return this.m_Calcificazioni; }
            set
            {
                this.m_Calcificazioni = value;
                OnPropertyChanged("Calcificazioni");
            }
        }

        public short? EcoElastografia
        {
            get { return this.m_EcoElastografia; }
            set
            {
                this.m_EcoElastografia = value;
                OnPropertyChanged("EcoElastografia");
            }
        }

        /// <summary>
        /// ClasseAACE and ClasseACR are independent of each other, and neither is computed from
        /// Ecostruttura, Margini or the other codes.
        /// </summary>
        public short? ClasseAACE
        {
            get { return this.m_ClasseAACE; }
            set
            {
                this.m_ClasseAACE = value;
                OnPropertyChanged("ClasseAACE");
            }
        }

        public short? ClasseACR
        {
            get { return this.m_ClasseACR; }
            set
            {
                this.m_ClasseACR = value;
                OnPropertyChanged("ClasseACR");
            }
        }

        public short? EcoForma
        {
            get { return this.m_EcoForma; }
            set
            {
                this.m_EcoForma = value;
                OnPropertyChanged("EcoForma");
            }
        }

        /// <summary>
        /// Stored as given, with no check for negative values and no link to Volume.
        /// </summary>
        public double? AlcolizzLiquidoIniettato
        {
            get { return this.m_AlcolizzLiquidoIniettato; }
            set
            {
                this.m_AlcolizzLiquidoIniettato = value;
                OnPropertyChanged("AlcolizzLiquidoIniettato");
            }
        }

        public double? AlcolizzLiquidoDrenato
        {
            get { return this.m_AlcolizzLiquidoDrenato; }
            set
            {
                this.m_AlcolizzLiquidoDrenato = value;
                OnPropertyChanged("AlcolizzLiquidoDrenato");
            }
        }

        public short? AlcolizzCaratteri
        {
            get { return this.m_AlcolizzCaratteri; }
            set
            {
                this.m_AlcolizzCaratteri = value;
                OnPropertyChanged("AlcolizzCaratteri");
            }
        }

        public short? AlcolizzRecidiva
        {
            get { return this.m_AlcolizzRecidiva; }
            set
            {
                this.m_AlcolizzRecidiva = value;
                OnPropertyChanged("AlcolizzRecidiva");
            }
        }

        public short? AlcolizzStruttura
        {
            get { return this.m_AlcolizzStruttura; }
            set
            {
                this.m_AlcolizzStruttura = value;
                OnPropertyChanged("AlcolizzStruttura");
            }
        }

        /// <summary>
        /// Kept apart from DiagnosiCitologicaPrecedente1 and 2; setting it does not shift older
        /// values down.
        /// </summary>
        public short? DiagnosiCitologica
        {
            get { return this.m_DiagnosiCitologica; }
            set
            {
                this.m_DiagnosiCitologica = value;
                OnPropertyChanged("DiagnosiCitologica");
            }
        }

        public short? MarcatoriGAL3
        {
            get { return this.m_MarcatoriGAL3; }
            set
            {
                this.m_MarcatoriGAL3 = value;
                OnPropertyChanged("MarcatoriGAL3");
            }
        }

        public short? MarcatoriCK19
        {
            get { return this.m_MarcatoriCK19; }
            set
            {
                this.m_MarcatoriCK19 = value;
                OnPropertyChanged("MarcatoriCK19");
            }
        }

        public short? MarcatoriHBME1
        {
            get { return this.m_MarcatoriHBME1; }
            set
            {
                this.m_MarcatoriHBME1 = value;
                OnPropertyChanged("MarcatoriHBME1");
            }
        }
        
        public short? MarcatoriBRAF
        {
            get { return this.m_MarcatoriBRAF; }
            set
            {
                this.m_MarcatoriBRAF = value;
                OnPropertyChanged("MarcatoriBRAF");
            }
        }

        public short? MarcatoriNRAS
        {
            get { return this.m_MarcatoriNRAS; }
            set
            {
                this.m_MarcatoriNRAS = value;
                OnPropertyChanged("MarcatoriNRAS");
            }
        }

        public short? MarcatoriCT
        {
            get { return this.m_MarcatoriCT; }
            set
            {
                this.m_MarcatoriCT = value;
                OnPropertyChanged("MarcatoriCT");
            }
        }

        public short? MarcatoriCEA
        {
            get { return this.m_MarcatoriCEA; }
            set
            {
                this.m_MarcatoriCEA = value;
                OnPropertyChanged("MarcatoriCEA");
            }
        }

        public short? MarcatoriTg
        {
            get { return this.m_MarcatoriTg; }
            set
            {
                this.m_MarcatoriTg = value;
                OnPropertyChanged("MarcatoriTg");
            }
        }

        public short? MarcatoriPTH
        {
            get { return this.m_MarcatoriPTH; }
            set
            {
                this.m_MarcatoriPTH = value;
                OnPropertyChanged("MarcatoriPTH");
            }
        }

        public short? Materialeprelevato
        {
            get { return this.m_Materialeprelevato; }
            set
            {
                this.m_Materialeprelevato = value;
                OnPropertyChanged("Materialeprelevato");
            }
        }

        /// <summary>
        /// An int? unlike the short? codes, so null means not recorded and 0 is a distinct value.
        /// </summary>
        public int? Numerovetrini
        {
            get { return this.m_Numerovetrini; }
            set
            {
                this.m_Numerovetrini = value;
                OnPropertyChanged("Numerovetrini");
            }
        }

        /// <summary>
        /// Text fields are stored as given and can come back null; no getter here substitutes
        /// string.Empty.
        /// </summary>
        public string Materialeinviato
        {
            get { return this.m_Materialeinviato; }
            set
            {
                this.m_Materialeinviato = value;
                OnPropertyChanged("Materialeinviato");
            }
        }

        public string Diagnosidescrittiva
        {
            get { return this.m_Diagnosidescrittiva; }
            set
            {
                this.m_Diagnosidescrittiva = value;
                OnPropertyChanged("Diagnosidescrittiva");
            }
        }

        /// <summary>
        /// Each Precedente code has its own date property; the two are set separately and nothing
        /// keeps a code and its date together.
        /// </summary>
        public short? DiagnosiCitologicaPrecedente1
        {
            get { return this.m_DiagnosiCitologicaPrecedente1; }
            set
            {
                this.m_DiagnosiCitologicaPrecedente1 = value;
                OnPropertyChanged("DiagnosiCitologicaPrecedente1");
            }
        }

        public DateTime? DataDiagnosiCitologicaPrecedente1
        {
            get { return this.m_DataDiagnosiCitologicaPrecedente1; }
            set
            {
                this.m_DataDiagnosiCitologicaPrecedente1 = value;
                OnPropertyChanged("DataDiagnosiCitologicaPrecedente1");
            }
        }

        public short? DiagnosiCitologicaPrecedente2
        {
            get { return this.m_DiagnosiCitologicaPrecedente2; }
            set
            {
                this.m_DiagnosiCitologicaPrecedente2 = value;
                OnPropertyChanged("DiagnosiCitologicaPrecedente2");
            }
        }

        public DateTime? DataDiagnosiCitologicaPrecedente2
        {
            get { return this.m_DataDiagnosiCitologicaPrecedente2; }
            set
            {
                this.m_DataDiagnosiCitologicaPrecedente2 = value;
                OnPropertyChanged("DataDiagnosiCitologicaPrecedente2");
            }
        }

        public short? TermoablazioneMetodica
        {
            get { return this.m_TermoablazioneMetodica; }
            set
            {
                this.m_TermoablazioneMetodica = value;
                OnPropertyChanged("TermoablazioneMetodica");
            }
        }

        /// <summary>
        /// TermoablazioneEnergia is a double? while TermoablazioneMetodica is a short? code;
        /// neither depends on the other.
        /// </summary>
        public double? TermoablazioneEnergia
        {
            get { return this.m_TermoablazioneEnergia; }
            set
            {
                this.m_TermoablazioneEnergia = value;
                OnPropertyChanged("TermoablazioneEnergia");
            }
        }

        public short? Funzionalita
        {
            get { return this.m_Funzionalita; }
            set
            {
                this.m_Funzionalita = value;
                OnPropertyChanged("Funzionalita");
            }
        }

        public string Note
        {
            get { return this.m_Note; }
            set
            {
                this.m_Note = value;
                OnPropertyChanged("Note");
            }
        }

        public short? ScintigrafiaTiroidea
        {
            get { return this.m_ScintigrafiaTiroidea; }
            set
            {
                this.m_ScintigrafiaTiroidea = value;
                OnPropertyChanged("ScintigrafiaTiroidea");
            }
        }

        public short? DiagnosiIstologica
        {
            get { return this.m_DiagnosiIstologica; }
            set
            {
                this.m_DiagnosiIstologica = value;
                OnPropertyChanged("DiagnosiIstologica");
            }
        }


        /// <summary>
        /// Starts true from the constructor; IsDeleted is a separate flag, so an instance can be
        /// both deleted and visible.
        /// </summary>
        public bool Visibile
        {
            get { return this.m_Visibile; }
            set
            {
                this.m_Visibile = value;
                OnPropertyChanged("Visibile");
            }
        }

        public bool IsDeleted
        {
            get { return this.m_IsDeleted; }
            set
            {
                this.m_IsDeleted = value;
                OnPropertyChanged("IsDeleted");
            }
        }

        /// <summary>
        /// Public field, not a property, so it never calls OnPropertyChanged and starts false.
        /// </summary>
        public bool IsFake;

        public bool Operato
        {
            // False when Nodulo is null; otherwise returns whatever Nodulo.Operato reports at the
            // moment of reading, since nothing is cached.
            get { return Nodulo != null && Nodulo.Operato; }
        }

    }
}
