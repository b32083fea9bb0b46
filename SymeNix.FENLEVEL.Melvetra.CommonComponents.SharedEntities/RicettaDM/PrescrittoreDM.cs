/*
 * Bindable record of a PrescrittoreDM: Cognome, Nome, CodFiscale and the UserRD, PasswdRD and
 * PinCodeRD strings each raise PropertyChanged when set, and Nominativo is computed from Cognome
 * and Nome on every read. Because Nominativo has no backing field or setter, the Nome and Cognome
 * setters also raise a change for it, which keeps a bound view of the full name in step. IdLogin
 * and PasswordRDCriptata are plain properties without notification.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class PrescrittoreDM : INotifyPropertyChanged
    {
        public int? IdLogin { get; set; }
        private string cognome;
        private string nome;
        private string codFiscale;
        private string pinCodeRD;
        private string userRD;
        private string passwdRD;

        public string Nome
        {
            get
            {
                return nome;
            }
            set
            {
                nome = value;
                OnPropertyChanged(nameof(Nome));
                // Nominativo is named by a string literal here and in the Cognome setter, so
                // renaming that property requires updating both texts or bound views stop
                // refreshing.
                OnPropertyChanged("Nominativo");
            }
        }
        public string Cognome
        {
            get
            {
                return cognome;
            }
            set
            {
                cognome = value;
                OnPropertyChanged(nameof(Cognome));
                OnPropertyChanged("Nominativo");
            }
        }
        public string CodFiscale
        {
            get
            {
                return codFiscale;
            }
            set
            {
                codFiscale = value;
                OnPropertyChanged(nameof(CodFiscale));
            }
        }

        public string UserRD
        {
            get
            {
                return userRD;
            }
            set
            {
                userRD = value;
                OnPropertyChanged(nameof(UserRD));
            }
        }

        public string PasswdRD
        {
            get
            {
                return passwdRD;
            }
            set
            {
                passwdRD = value;
                OnPropertyChanged(nameof(PasswdRD));
            }
        }
        public string PinCodeRD
        {
            get
            {
                return pinCodeRD;
            }
            set
            {
                pinCodeRD = value;
                OnPropertyChanged(nameof(PinCodeRD));
            }
        }
        public int? PasswordRDCriptata { get; set; }

        public string Nominativo
        {
            get
            {
                // Puts the trimmed Cognome first and appends a space plus the trimmed Nome:
                // Cognome " Alfa " with Nome "Beta" gives "Alfa Beta", only Nome gives " Beta"
                // with a leading space, only Cognome gives "Alfa", and neither gives an empty
                // string.
                string descrCompleta = "";
                if (!string.IsNullOrWhiteSpace(Cognome))
                {
                    descrCompleta = Cognome.Trim();
                }
                if (!string.IsNullOrWhiteSpace(Nome))
                {
                    descrCompleta += " " + Nome.Trim();
                }
                return descrCompleta;
            }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name; does nothing when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
