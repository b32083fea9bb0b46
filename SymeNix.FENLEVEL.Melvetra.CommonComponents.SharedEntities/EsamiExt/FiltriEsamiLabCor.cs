/*
 * Holds filter values for lab exam lookups: a lab id, a description and an optional work state.
 * Descrizione and Stato call OnPropertyChanged whenever they are set, while IdLIS raises nothing.
 */
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    public class FiltriEsamiLabCor : INotifyPropertyChanged
    {
        public FiltriEsamiLabCor()
        {

        }

        private int? idLIS = null;
        /// <summary>
        /// Id Laboratorio
        /// </summary>
        public int? IdLIS
        {
            // A null backing value reads back as 1, so callers never get null here. Setting null
            // just restores that default on the next read.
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
                idLIS = value;
            }
        }
        private string descrizione;
        /// <summary>
        /// Descrizione esame
        /// </summary>
        public string Descrizione { get { return descrizione; } set { descrizione = value; OnPropertyChanged("Descrizione"); } }
        private ValoriNumCorStato? stato;
        /// <summary>
        /// Stato lavorazione
        /// </summary>
        public ValoriNumCorStato? Stato { get { return stato; } set { stato = value; OnPropertyChanged("Stato"); } }

        /// <summary>
        /// Evento OnPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Chiamato su modifica proprietà
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            // With no subscribers the event is null, so this check skips the raise instead of
            // throwing.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

    }
}
