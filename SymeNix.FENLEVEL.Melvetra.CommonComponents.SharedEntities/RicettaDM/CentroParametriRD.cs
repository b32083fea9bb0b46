/*
 * Holds two nullable ids and the CentroUtenteRD, CentroPasswdRD and CentroPinCodeRD strings, and
 * raises PropertyChanged so bound views follow edits. CentroPasswdRD and CentroPinCodeRD each have
 * a read-only mask companion that the JSON serializer skips. Their setters also raise a change for
 * the mask, so a view bound to the mask refreshes. IdCentro and IdLoginInputRD are plain
 * auto-properties and raise nothing.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    // ATTENZIONE: sono state fatte personalizzazioni manuali
    public class CentroParametriRD : INotifyPropertyChanged
    {
        #region public methods
        public CentroParametriRD() {
        }

        public int? IdCentro { get; set; }
        public int? IdLoginInputRD { get; set; }

        // *** custom start ***
        private string centroPinCodeRD;
        private string centroUtenteRD;
        private string centroPasswdRD;

        public string CentroUtenteRD
        {
            get
            {
                return this.centroUtenteRD;
            }
            set
            {
                this.centroUtenteRD = value;
                OnPropertyChanged("CentroUtenteRD");
            }
        }

        public string CentroPasswdRD
        {
            get
            {
                return this.centroPasswdRD;
            }
            set
            {
                this.centroPasswdRD = value;
                OnPropertyChanged("CentroPasswdRD");
                OnPropertyChanged("CentroPasswdRDMask");
            }
        }
        public string CentroPinCodeRD
        {
            get
            {
                return this.centroPinCodeRD;
            }
            set
            {
                this.centroPinCodeRD = value;
                OnPropertyChanged("CentroPinCodeRD");
                OnPropertyChanged("CentroPinCodeRDMask");
            }
        }

        /// <summary>
        /// Returns a fixed five asterisks whatever the PIN length, or an empty string when the PIN
        /// is null, empty or whitespace: "1234" gives "*****" and "  " gives "". JsonIgnore keeps
        /// this derived value out of serialized output.
        /// </summary>
        [JsonIgnore]
        public string CentroPinCodeRDMask
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.CentroPinCodeRD))
                    return string.Empty;
                else
                    return "*****";
            }
        }

        [JsonIgnore]
        public string CentroPasswdRDMask
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.CentroPasswdRD))
                    return string.Empty;
                else
                    return "*****";
            }
        }
        #endregion public methods

        #region IPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so both the setters and outside code can raise notifications. The null check
        /// skips raising when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion
        // *** custom end ***
    }
}
