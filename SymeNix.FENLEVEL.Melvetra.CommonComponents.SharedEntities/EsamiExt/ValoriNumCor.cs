using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.UtentiV2;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Lab exam row with codes, descriptions, unit and state. Only IdValore, ValoriNumDatiDescr,
    /// ValoriNumDatiUM and Stato raise change notifications.
    /// </summary>
    public class ValoriNumCor : INotifyPropertyChanged
    {
        /// <summary>
        /// Id Laboratorio
        /// </summary>
        /// <value>
        /// The identifier lis.
        /// </value>
        public int? IdLIS
        {
            // Reads 1 whenever the field is null, including after null is assigned, so this getter
            // never returns null.
            get
            {
                //if IdLab se null allora sarà 1
                if (!idLIS.HasValue)
                    return 1;
                else
                    return idLIS;
            }
            set
            {
                // No change notification is raised for IdLIS.
                idLIS = value;
            }
        }
        /// <summary>
        /// Codice secondario assegnazione esami su laboratorio
        /// </summary>
        /// <value>
        /// The cod secondario.
        /// </value>
        public string CodSecondario { get; set; }
        /// <summary>
        /// Descrizione secondaria assegnazione esami su laboratorio
        /// </summary>
        /// <value>
        /// The desc secondario.
        /// </value>
        public string DescSecondario { get; set; }
        private string unitaMisura;
        /// <summary>
        /// Inserimento unità misura dell'esame 
        /// </summary>
        public string UnitaMisura
        {
            get
            {
                // A null, empty or blank unit reads as an empty string. Other values come back
                // untrimmed, for example " mg " stays " mg ".
                if (!string.IsNullOrWhiteSpace(unitaMisura))
                    return unitaMisura;
                return string.Empty;
            }
            set
            {
                unitaMisura = value;
            }
        }
        /// <summary>
        /// Codice principale assegnazione esami su laboratorio
        /// </summary>
        /// <value>
        /// The cod principale.
        /// </value>
        public string CodPrincipale { get; set; }
        /// <summary>
        /// Descrizione principale assegnazione esami su laboratorio
        /// </summary>
        /// <value>
        /// The desc principale.
        /// </value>
        public string DescPrincipale { get; set; }
        /// <summary>
        /// Id login di chi ha inserito il risultato
        /// </summary>
        public int? IdLoginInput { get; set; }
        /// <summary>
        /// Data inserimento
        /// </summary>
        public DateTime? DataInput { get; set; }
        private int? idValore;
        /// <summary>
        /// IdValore inserimento manuale
        /// </summary>
        public int? IdValore { get { return idValore; } set { idValore = value; OnPropertyChanged("IdValore"); } }
        private string valoriNumDatiDescr;
        /// <summary>
        /// Descrizione del risultato
        /// </summary>
        public string ValoriNumDatiDescr { get { return valoriNumDatiDescr; } set { valoriNumDatiDescr = value; OnPropertyChanged("ValoriNumDatiDescr"); } }
        private string valoriNumDatiUM;
        /// <summary>
        /// Descrizione del risultato, solo la frase relativa l'unità di misura
        /// </summary>
        public string ValoriNumDatiUM { get { return valoriNumDatiUM; } set { valoriNumDatiUM = value; OnPropertyChanged("ValoriNumDatiUM"); } }
        /// <summary>
        /// Not nullable, so a new row starts at the enum's zero value.
        /// </summary>
        private ValoriNumCorStato stato;
        /// <summary>
        /// Stato risultato da inserire su PZ
        /// </summary>
        public ValoriNumCorStato Stato { get { return stato; } set { stato = value; OnPropertyChanged("Stato"); } }

        /// <summary>
        /// Backing field for IdLIS; the getter reads null here as 1.
        /// </summary>
        private int? idLIS = null;
        /// <summary>
        /// Codice completo dell'esame da Laboratorio
        /// </summary>
        [JsonIgnore]
        public string CodiceLabCompleto
        {
            // Built on every read and excluded from JSON. The principal code comes first: " A1"
            // and "B2 " give "A1 - B2". If only one code is present, that code is returned
            // trimmed; if neither is, the result is "".
            get
            {
                string Codice = "";
                if (CodSecondario != null)
                {
                    Codice = CodSecondario.Trim();
                }

                if (CodPrincipale != null)
                {
                    // Only the trimmed secondary code is checked for emptiness, so a blank
                    // secondary yields just the principal code.
                    if (Codice != "")
                    {
                        Codice = CodPrincipale.Trim() + " - " + Codice;
                    }
                    else
                    {
                        Codice = CodPrincipale.Trim();
                    }
                }
                return Codice;
            }

        }
        /// <summary>
        /// Descrizione completa dell'esame da Laboratorio
        /// </summary>
        [JsonIgnore]
        public string DescrEsameLabCompleto
        {
            // Same rule as CodiceLabCompleto, applied to the descriptions: principal, then " - ",
            // then secondary, each trimmed. It is excluded from JSON and raises no notification
            // when its parts change.
            get
            {
                string Descr = "";
                if (DescSecondario != null)
                {
                    Descr = DescSecondario.Trim();
                }
                if (DescPrincipale != null)
                {
                    if (Descr != "")
                    {
                        Descr = DescPrincipale.Trim() + " - " + Descr;
                    }
                    else
                    {
                        Descr = DescPrincipale.Trim();
                    }
                }
                return Descr;
            }

        }

        /// <summary>
        /// Evento OnPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Chiamato su modifica proprietà
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
