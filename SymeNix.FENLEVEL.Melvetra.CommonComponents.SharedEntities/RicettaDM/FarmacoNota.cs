/*
 * Note on a drug, made of a code and a description, that raises property-change events itself
 * instead of through BaseModel. Two read-only properties, both left out of JSON, derive a display
 * string and a tooltip flag from the stored fields.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class FarmacoNota : INotifyPropertyChanged
    {
        private string codNota;
        private string descrNota;

        public string CodNota
        {
            get { return codNota; }
            set
            {
                codNota = value;
                OnPropertyChanged("CodNota");
            }
        }

        public string DescrNota
        {
            get { return descrNota; }
            set
            {
                descrNota = value;
                OnPropertyChanged("DescrNota");
            }
        }

        /// <summary>
        /// Starts from CodNota as stored, untrimmed and possibly null, then appends three spaces
        /// and the trimmed DescrNota when that is not blank. With CodNota null and DescrNota "x",
        /// the result is "   x".
        /// </summary>
        [JsonIgnore]
        public string DescrCompleta
        {
            get
            {
                var descrCompleta = CodNota;

                if (!string.IsNullOrWhiteSpace(DescrNota))
                {
                    descrCompleta = descrCompleta + "   " + DescrNota.Trim();
                }

                return descrCompleta;
            }
        }

        #region INotifyPropertyChanged Membri di

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so callers outside the class can also raise the event. The null check skips
        /// raising when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion

        [JsonIgnore]
        public bool IsShowToolTipNota
        {
            get
            {
                // Reads the backing field directly. Whitespace-only or null codes give false, even
                // if DescrNota is filled.
                bool res = !string.IsNullOrWhiteSpace(codNota);//se è valorizzato mostro il tooltip
                return res;
            }
        }
    }
}
