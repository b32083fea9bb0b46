/*
 * Describes a centre's registration data: structure, district, ward, facility and health-authority
 * codes with their descriptions, two optional dates and the centre's credentials. Every stored
 * value except IdCentro raises the inherited OnPropertyChanged from its setter. Four read-only
 * properties join each code with its description for display, and two more show the credentials
 * masked; all six are computed on each read and kept out of JSON.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{    
    [Serializable]
    public class RicettaDemaErogatore : BaseModel
    {
        public RicettaDemaErogatore()
        { 
        }

        private int? m_IdRDE;
        public int? IdRDE
        {
            get
            {
                return m_IdRDE;
            }
            set
            {
                m_IdRDE = value;
                OnPropertyChanged("IdRDE");
            }
        }

        /// <summary>
        /// IdCentro is a plain auto-property, so changing it raises no PropertyChanged event,
        /// unlike the other stored values.
        /// </summary>
        public int? IdCentro { get; set; }        

        private string codiceStruttura;
        public string CodiceStruttura
        {
            get
            {
                return codiceStruttura;
            }
            set
            {
                codiceStruttura = value;
                // Only CodiceStruttura itself is notified; no event is raised for
                // DescrizioneCompleta, so a binding to the joined text does not refresh from this
                // change alone.
                OnPropertyChanged("CodiceStruttura");
            }
        }

        private string distretto;
        public string Distretto
        {
            get
            {
                return distretto;
            }
            set
            {
                distretto = value;
                OnPropertyChanged("Distretto");
            }
        }

        private string codReparto;
        public string CodReparto
        {
            get
            {
                return codReparto;
            }
            set
            {
                codReparto = value;
                OnPropertyChanged("CodReparto");
            }
        }

        private string descrReparto;
        public string DescrReparto
        {
            get
            {
                return descrReparto;
            }
            set
            {
                descrReparto = value;
                OnPropertyChanged("DescrReparto");
            }
        }

        private string codPresidio;
        public string CodPresidio
        {
            get
            {
                return codPresidio;
            }
            set
            {
                codPresidio = value;
                OnPropertyChanged("CodPresidio");
            }
        }

        private string descrPresidio;
        public string DescrPresidio
        {
            get
            {
                return descrPresidio;
            }
            set
            {
                descrPresidio = value;
                OnPropertyChanged("DescrPresidio");
            }
        }

        private string codiceASL;
        public string CodiceASL
        {
            get
            {
                return codiceASL;
            }
            set
            {
                codiceASL = value;
                OnPropertyChanged("CodiceASL");
            }
        }

        private string descrASL;
        public string DescrASL
        {
            get
            {
                return descrASL;
            }
            set
            {
                descrASL = value;
                OnPropertyChanged("DescrASL");
            }
        }

        private DateTime? dataInizioV;
        public DateTime? DataInizioV
        {
            get
            {
                return dataInizioV;
            }
            set
            {
                dataInizioV = value;
                OnPropertyChanged("DataInizioV");
            }
        }

        private DateTime? dataFineV;
        public DateTime? DataFineV
        {
            get
            {
                return dataFineV;
            }
            set
            {
                dataFineV = value;
                OnPropertyChanged("DataFineV");
            }
        }

        /// <summary>
        /// The credential setters notify their own names only, and the two mask properties get no
        /// event when these values change.
        /// </summary>
        private string centroPinCodeRD;
        public string CentroPinCodeRD
        {
            get
            {
                return centroPinCodeRD;
            }
            set
            {
                centroPinCodeRD = value;
                OnPropertyChanged("CentroPinCodeRD");
            }
        }

        private string centroUserRD;
        public string CentroUserRD
        {
            get
            {
                return centroUserRD;
            }
            set
            {
                centroUserRD = value;
                OnPropertyChanged("CentroUserRD");
            }
        }

        private string centroPassRD;
        public string CentroPassRD
        {
            get
            {
                return centroPassRD;
            }
            set
            {
                centroPassRD = value;
                OnPropertyChanged("CentroPassRD");
            }
        }

        /// <summary>
        /// Joins the trimmed CodiceStruttura and Distretto with one space and skips any part that
        /// is null or whitespace. For example, " S1 " and "Nord" give "S1 Nord", a blank code gives
        /// just "Nord", and both blank give an empty string, never null.
        /// </summary>
        [JsonIgnore] 
        public string DescrizioneCompleta
        {
            get
            {
                string res = "";

                if (!String.IsNullOrWhiteSpace(CodiceStruttura))
                {
                    res = CodiceStruttura.Trim();
                }

                if (!string.IsNullOrWhiteSpace(Distretto))
                {
                    // The separator is added only when something precedes it, so the result never
                    // starts with a space.
                    if (!string.IsNullOrWhiteSpace(res))
                        res += " ";

                    res += Distretto.Trim();
                }
                return res;
            }
        }

        /// <summary>
        /// Uses the same join for CodReparto and DescrReparto, e.g. "12" and " Lab " give "12 Lab".
        /// </summary>
        [JsonIgnore] 
        public string DescrizioneRepartoCompleta
        {
            get
            {
                string res = "";

                if (!string.IsNullOrWhiteSpace(CodReparto))
                {
                    res = CodReparto.Trim();
                }

                if (!string.IsNullOrWhiteSpace(DescrReparto))
                {
                    if (!string.IsNullOrWhiteSpace(res))
                        res += " ";

                    res += DescrReparto.Trim();
                }
                return res;
            }
        }

        /// <summary>
        /// Uses the same join for CodiceASL and DescrASL.
        /// </summary>
        [JsonIgnore]
        public string DescrizioneASLCompleta
        {
            get
            {
                string res = "";

                if (!string.IsNullOrWhiteSpace(CodiceASL))
                {
                    res = CodiceASL.Trim();
                }

                if (!string.IsNullOrWhiteSpace(DescrASL))
                {
                    if (!string.IsNullOrWhiteSpace(res))
                        res += " ";

                    res += DescrASL.Trim();
                }
                return res;
            }
        }

        /// <summary>
        /// Uses the same join for CodPresidio and DescrPresidio.
        /// </summary>
        [JsonIgnore]
        public string DescrizionePresidioCompleta
        {
            get
            {
                string res = "";

                if (!string.IsNullOrWhiteSpace(CodPresidio))
                {
                    res = CodPresidio.Trim();
                }

                if (!string.IsNullOrWhiteSpace(DescrPresidio))
                {
                    if (!string.IsNullOrWhiteSpace(res))
                        res += " ";

                    res += DescrPresidio.Trim();
                }
                return res;
            }
        }

        /// <summary>
        /// Returns a fixed five asterisks whenever a PIN is present, whatever its length, so the
        /// display reveals neither the value nor its length; it returns an empty string when the
        /// PIN is null or whitespace.
        /// </summary>
        [JsonIgnore]
        public string CentroPinCodeRDMask
        {
            get
            {
                if (String.IsNullOrWhiteSpace(CentroPinCodeRD))
                    return String.Empty;
                else
                    return "*****";
            }
        }
        /// <summary>
        /// Applies the same masking rule to CentroPassRD.
        /// </summary>
        [JsonIgnore]
        public string CentroPassRDMask
        {
            get
            {
                if (String.IsNullOrWhiteSpace(CentroPassRD))
                    return String.Empty;
                else
                    return "*****";
            }
        }
    }
}
