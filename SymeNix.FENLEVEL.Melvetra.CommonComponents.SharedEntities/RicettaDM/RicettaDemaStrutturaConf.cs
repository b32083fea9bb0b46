/*
 * Configuration tying a doctor's login and specialization to an ASL, a structure, a sub-structure
 * and a ward, with an optional validity period. Most properties are code/description pairs whose
 * setters raise change notifications through BaseModel. The region of convenience properties, all
 * left out of JSON, builds display strings on each read by trimming the parts, skipping blank ones
 * and inserting a separator only between non-empty parts.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class RicettaDemaStrutturaConf : BaseModel
    {
        /// <summary>
        /// Backing fields for the notifying properties. IdLogin, DescrSpecializzazione,
        /// CognomeUtente and NomeUtente are auto-properties with no field here and raise no
        /// notification.
        /// </summary>
        private int? idRDSC;
        private string codSpecializzazione;
        private string codASL;
        private string descrASL;
        private string codStruttura;
        private string descrStruttura;
        private string codSubStruttura;
        private string descrSubStruttura;
        private string codReparto;
        private string descrReparto;
        private DateTime? dataInizioV;
        private DateTime? dataFineV;

        #region Properties
       
        /// <summary>
        /// Id della configurazione(chiave)
        /// </summary>
        public int? IdRDSC
        {
            get { return idRDSC; }
            set
            {
                // Each notifying setter in this class assigns first and then raises the event
                // under the property's own name. No equality check is made, so assigning the same
                // value still notifies.
                idRDSC = value; OnPropertyChanged("IdRDSC");
            }
        }

        // Id del login del medico
        public int? IdLogin { get; set; }

        /// <summary>
        /// Codice specializzazione del medico a cui è legata la configurazione struttura
        /// </summary>
        public string CodSpezializzazione
        {
            get { return codSpecializzazione; }
            set
            {
                // The event name is the property name as spelled, CodSpezializzazione, not the
                // field name. Renaming the property means changing this string with it, or
                // bindings will not refresh.
                codSpecializzazione = value; OnPropertyChanged("CodSpezializzazione");
            }
        }
        /// <summary>
        /// Codice asl di appartenenza del medico a cui è legata la configurazione struttura
        /// </summary>
        public string CodASL
        {
            get { return codASL; }
            set
            {
                codASL = value; OnPropertyChanged("CodASL");
            }
        }

        /// <summary>
        /// Descrizione del campo CodASL
        /// </summary>
        public string DescrASL
        {
            get { return descrASL; }
            set { descrASL = value;  OnPropertyChanged("DescrASL");}
        }

        /// <summary>
        /// Codice struttura di appartenenza del medico a cui è legata la configurazione struttura
        /// </summary>
        public string CodStruttura
        {
            get { return codStruttura; }
            set
            {
                codStruttura = value; OnPropertyChanged("CodStruttura");
            }

        }

        /// <summary>
        /// Descrizione del campo CodStruttura
        /// </summary>
        public string DescrStruttura
        {
            get { return descrStruttura; }
            set { descrStruttura = value;  OnPropertyChanged("DescrStruttura");}
        }

        /// <summary>
        /// Codice substruttura di appartenenza del medico a cui è legata la configurazione substruttura
        /// </summary>
        public string CodSubStruttura
        {
            get { return codSubStruttura; }
            set
            {
                codSubStruttura = value; OnPropertyChanged("CodSubStruttura");
            }

        }

        /// <summary>
        /// Descrizione del campo CodSubStruttura
        /// </summary>
        public string DescrSubStruttura
        {
            get { return descrSubStruttura; }
            set { descrSubStruttura = value;  OnPropertyChanged("DescrSubStruttura");}
        }
        /// <summary>
        /// Codice reparto di appartenenza del medico a cui è legata la configurazione struttura
        /// </summary>
        public string CodReparto
        {
            get { return codReparto; }
            set
            {
                codReparto = value; OnPropertyChanged("CodReparto");
            }
        }

        /// <summary>
        /// Descrizione del campo CodReparto
        /// </summary>
        public string DescrReparto
        {
            get { return descrReparto; }
            set { descrReparto = value;  OnPropertyChanged("DescrReparto");}
        }

        /// <summary>
        /// Data inizio validità configurazione
        /// </summary>
        public DateTime? DataInizioV
        {
            // Both validity dates are nullable and only stored; this class does not check them
            // against each other or against the current date.
            get { return dataInizioV; }
            set
            {
                dataInizioV = value; OnPropertyChanged("DataInizioV");
            }
        }

        /// <summary>
        /// Data fine validità configurazione
        /// </summary>
        public DateTime? DataFineV
        {
            get { return dataFineV; }
            set
            {
                dataFineV = value; OnPropertyChanged("DataFineV");
            }
        }

        /// <summary>
        /// Descrizione della specializzazione del medico
        /// </summary>
        public string DescrSpecializzazione { get; set; }

        /// <summary>
        /// Plain auto-properties, read only by NominativoUtente.
        /// </summary>
        public string CognomeUtente { get; set; }
        public string NomeUtente { get; set; }

        #endregion
        #region Proprietà di Comodo

        /// <summary>
        /// Joins the five codes and none of the descriptions, in the order specialization, ASL,
        /// structure, sub-structure, ward, each trimmed and separated by one space. Example: "07",
        /// blank, " 12 ", null and "R1" give "07 12 R1". All parts blank gives "".
        /// </summary>
        [JsonIgnore]
        public string DescrizioneCompleta
        {
            get
            {
                string descrizione = "";
                if (!string.IsNullOrWhiteSpace(CodSpezializzazione))
                {
                    descrizione = CodSpezializzazione.Trim();
                }
                if (!string.IsNullOrWhiteSpace(CodASL))
                {
                    // The separator is added only once something has already been collected, so
                    // the result never starts with a space and a blank part leaves no double
                    // space.
                    if (!string.IsNullOrWhiteSpace(descrizione))
                    {
                        descrizione += " ";
                    }
                    descrizione += CodASL.Trim();
                }
                if (!string.IsNullOrWhiteSpace(CodStruttura))
                {
                    if (!string.IsNullOrWhiteSpace(descrizione))
                    {
                        descrizione += " ";
                    }
                    descrizione += CodStruttura.Trim();
                }
                if (!string.IsNullOrWhiteSpace(CodSubStruttura))
                {
                    if (!string.IsNullOrWhiteSpace(descrizione))
                    {
                        descrizione += " ";
                    }
                    descrizione += CodSubStruttura.Trim();
                }
                if (!string.IsNullOrWhiteSpace(CodReparto))
                {
                    if (!string.IsNullOrWhiteSpace(descrizione))
                    {
                        descrizione += " ";
                    }
                    descrizione += CodReparto.Trim();
                }
                return descrizione;
            }


        }

        /// <summary>
        /// Surname first, then first name, with one space only when both are present. Like the
        /// other derived strings, it is recomputed on each read and has no change notification of
        /// its own.
        /// </summary>
        [JsonIgnore]
        public string NominativoUtente
        {
            get
            {
                string nominativo = "";
                if (!string.IsNullOrWhiteSpace(CognomeUtente))
                {
                    nominativo = CognomeUtente.Trim();
                }
                if (!string.IsNullOrWhiteSpace(NomeUtente))
                {
                    if (!string.IsNullOrWhiteSpace(nominativo))
                    {
                        nominativo += " ";
                    }
                    nominativo += NomeUtente.Trim();
                }
                return nominativo;
            }
        }
        /// <summary>
        /// Uses " - " as the separator, unlike the other derived strings. Example: code "07" with
        /// description "Cardio" gives "07 - Cardio", and the description alone gives just "Cardio".
        /// </summary>
        [JsonIgnore]
        public string SpecializzazioneMedico
        {
            get
            {
                string speceCodDescr = "";
                if (!string.IsNullOrWhiteSpace(CodSpezializzazione))
                {
                    speceCodDescr = CodSpezializzazione.Trim();
                }
                if (!string.IsNullOrWhiteSpace(DescrSpecializzazione))
                {
                    if (!string.IsNullOrWhiteSpace(speceCodDescr))
                    {
                        speceCodDescr += " - ";
                    }
                    speceCodDescr += DescrSpecializzazione.Trim();
                }
                return speceCodDescr;
            }
        }

        /// <summary>
        /// Structure code then its description, space-separated, with blank parts dropped.
        /// </summary>
        [JsonIgnore]
        public string DescrStrutturaCompleta
        {
            get
            {
                string str = "";
                if (!string.IsNullOrWhiteSpace(CodStruttura))
                {
                    str = CodStruttura.Trim();
                }
                if (!string.IsNullOrWhiteSpace(DescrStruttura))
                {
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        str += " ";
                    }
                    str += DescrStruttura.Trim();
                }
                return str;
            }
        }

        /// <summary>
        /// Same pattern for the ASL code and description.
        /// </summary>
        [JsonIgnore]
        public string DescrASLCompleta
        {
            get
            {
                string asl = "";
                if (!string.IsNullOrWhiteSpace(CodASL))
                {
                    asl = CodASL.Trim();
                }
                if (!string.IsNullOrWhiteSpace(DescrASL))
                {
                    if (!string.IsNullOrWhiteSpace(asl))
                    {
                        asl += " ";
                    }
                    asl += DescrASL.Trim();
                }
                return asl;
            }
        }

        /// <summary>
        /// Same pattern for the sub-structure code and description.
        /// </summary>
        [JsonIgnore]
        public string DescrSubStrutturaCompleta
        {
            get
            {
                string str = "";
                if (!string.IsNullOrWhiteSpace(CodSubStruttura))
                {
                    str = CodSubStruttura.Trim();
                }
                if (!string.IsNullOrWhiteSpace(DescrSubStruttura))
                {
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        str += " ";
                    }
                    str += DescrSubStruttura.Trim();
                }
                return str;
            }
        }

        /// <summary>
        /// Same pattern for the ward code and description.
        /// </summary>
        [JsonIgnore]
        public string DescrRepartoCompleta
        {
            get
            {
                string str = "";
                if (!string.IsNullOrWhiteSpace(CodReparto))
                {
                    str = CodReparto.Trim();
                }
                if (!string.IsNullOrWhiteSpace(DescrReparto))
                {
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        str += " ";
                    }
                    str += DescrReparto.Trim();
                }
                return str;
            }
        }
        #endregion
    }
}
