using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Filters and input for lab exam search and import. Only DataDa and DataA raise change
    /// notifications. Patient, user, attributes, options and exams are plain properties, null until
    /// assigned.
    /// </summary>
    public class FiltriEsamiLab : INotifyPropertyChanged
    {
        public FiltriEsamiLab()
        {
        }
        /// <summary>
        /// Data iniziale
        /// </summary>
        /// <value>
        /// The data da.
        /// </value>
        public DateTime? DataDa { get { return dataDa; } set { dataDa = value; OnPropertyChanged("DataDa"); } }
        /// <summary>
        /// Data finale
        /// </summary>
        /// <value>
        /// The data a.
        /// </value>
        public DateTime? DataA { get { return dataA; } set { dataA = value; OnPropertyChanged("DataA"); } }
        /// <summary>
        /// Gets or sets the paziente.
        /// </summary>
        /// <value>
        /// The paziente.
        /// </value>
        public Anagrafica.AnagraficaBase Paziente { get; set; }
        /// <summary>
        /// Gets or sets the utente.
        /// </summary>
        /// <value>
        /// The utente.
        /// </value>
        public Utenti.UtenteLogin Utente { get; set; }
        /// <summary>
        /// Gets or sets the lista attributi.
        /// </summary>
        /// <value>
        /// The lista attributi.
        /// </value>
        public List<Attributo> ListaAttributi { get; set; }
        /// <summary>
        /// Gets or sets the lista opzioni.
        /// </summary>
        /// <value>
        /// The lista opzioni.
        /// </value>
        public List<OpzioneIntegrazione> ListaOpzioni { get; set; }

        /// <summary>
        /// Elenco esami da importare
        /// </summary>
        /// <value>
        /// The esami da importare.
        /// </value>
        public List<ValoriNumCorDati> EsamiDaImportare { get; set; }
        /// <summary>
        /// Evento OnPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing fields for DataA and DataDa; null means no date has been set.
        /// </summary>
        private DateTime? dataA;
        private DateTime? dataDa;

        /// <summary>
        /// Chiamato su modifica proprietà
        /// </summary>
        /// <param name="info"></param>
        public void OnPropertyChanged(string info)
        {
            // Nothing is raised when no handler is attached, because the event is then null.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
