/*
 * Holds filter values for a search: Tipologia, Branca, Codice and Descrizione notify through
 * PropertyChanged on every assignment, while the flags, IdProfilo, IdCentro and ListaOpzioni are
 * plain properties without notification. The constructor fixes the starting values of the three
 * Use flags; nothing else is initialised, so strings and the option list start null.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class FiltriPrestazioniPrescrivibili : INotifyPropertyChanged
    {
        public bool IsFiltroEsenzioniPrestazione { get; set; }
        public int? IdProfilo { get; set; }

        /// <summary>
        /// Nullable, so the filter can carry no Tipologia at all; null is the starting value.
        /// </summary>
        private Tipologia? m_Tipologia;

        /// <summary>
        /// Tipologia di ricetta
        /// </summary>
        public Tipologia? Tipologia
        {
            get { return m_Tipologia; }
            set { m_Tipologia = value; OnPropertyChanged(nameof(Tipologia)); }
        }

        private string m_Branca;

        /// <summary>
        /// Branca usata nel filtro
        /// </summary>
        public string Branca
        {
            get { return m_Branca; }
            set { m_Branca = value; OnPropertyChanged(nameof(Branca)); }
        }

        private string m_Codice;
        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged(nameof(Codice)); }
        }



        private string m_Descrizione;

        /// <summary>
        /// Descrizione usata nel filtro
        /// </summary>
        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged(nameof(Descrizione)); }
        }

        /// <summary>
        /// Solo per l'integrazione REST
        /// </summary>
        public List<OpzioneIntegrazioneDM> ListaOpzioni { get; set; }

        public int IdCentro { get; set; }
        /// <summary>
        /// La chiamata è nel contributo esterno
        /// </summary>
        public bool IsChiamataExt { get; set; }

        public bool UseDescPrestazione { get; set; }

        public bool UseBrancaJolly { get; set; }

        public bool UseNoteDefaultPrest { get; set; }

        public FiltriPrestazioniPrescrivibili()
        {
            // UseDescPrestazione starts true while UseBrancaJolly and UseNoteDefaultPrest start
            // false; IsFiltroEsenzioniPrestazione and IsChiamataExt are not set here and so start
            // false.
            UseDescPrestazione = true;
            UseBrancaJolly = false;
            UseNoteDefaultPrest = false;
        }


        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name; does nothing without subscribers.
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
