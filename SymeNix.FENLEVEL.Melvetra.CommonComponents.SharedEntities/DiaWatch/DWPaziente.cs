/*
 * Patient record with activation state and message lists. It implements property-change
 * notification by hand, but none of its own setters call OnPropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch
{
    public class DWPaziente: DWBaseClass, INotifyPropertyChanged
    {
        public short Attivato { get; set; }
        public System.Nullable<System.DateTime> DataAttivazione { get; set; }
        public System.Nullable<System.DateTime> DataDisattivazione { get; set; }

        public string NomeCompleto
        {
            get
            {
                // string.Format renders a null argument as empty, so a missing part leaves just
                // the space and the other name.
                return string.Format("{0} {1}",Nome,Cognome);
            }
        }
        public int NumeroNuoviMessaggi { get; set; }
        public List<DWMessaggio> Messaggi { get; set; }
        public DWMessaggio UltimoMessaggio { get; set; }

        public DWPaziente()
        {
            // Messaggi starts as an empty list, so callers can add to it without a null check.
            Messaggi = new List<DWMessaggio>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null) {
                    PropertyChanged(this,new PropertyChangedEventArgs(info));
            }
        }
    }

    

    
    
}
