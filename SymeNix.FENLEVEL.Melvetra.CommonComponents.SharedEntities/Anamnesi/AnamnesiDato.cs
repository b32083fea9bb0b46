/*
 * Gathers the sections of one anamnesis into a single change-notifying object. Some sections are
 * collections and some are single nested objects, and all of them are created up front. Simple
 * setters store a value and pass its name to OnPropertyChanged. Two properties do more: the
 * NotaAnamnesiRemota setter refreshes the TestoCambiato flag, and Ridi feeds the derived
 * IsRidiVisibile. The Ridi setter subscribes to the assigned Ridi's PropertyChanged event, so
 * changes inside that object are relayed as IsRidiVisibile notices.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    public class AnamnesiDato : BaseModel
    {
        /// <summary>
        /// All six collections and the StileDiVita and AnamnesiFisiologica objects are created
        /// here, so callers can add or bind without null checks. Ridi is not created, so it stays
        /// null and IsRidiVisibile is false until it is assigned.
        /// </summary>
        public AnamnesiDato()
        {
            this.AnamnesiDiabetologica = new ObservableCollection<AnamnesiDiabetologica>();
            this.AnamnesiFamiliare = new ObservableCollection<AnamnesiFamiliare>();
            this.AnamnesiRemota = new ObservableCollection<AnamnesiRemota>();
            this.AnamnesiGravidanza = new ObservableCollection<AnamnesiGravidanza>();
            this.ListaClassificazioni = new ObservableCollection<ClassificazioneGenerale>();
            this.StoricoClassificazioni = new ObservableCollection<ClassificazioneGenerale>();
            this.AnamnesiFisiologica = new AnamnesiFisiologica();
            this.StileDiVita = new StileDiVita();
            // The chained assignment sets Testo first and then copies the same empty string into
            // Descrizione.
            this.Descrizione = this.Testo = string.Empty;
            // Stato starts at -2 instead of null; this class gives no meaning to that number.
            this.Stato = -2;
        }

        private short m_IdScheda;
        public short IdScheda 
        {
            get => this.m_IdScheda;
            set
            {
                this.m_IdScheda = value;
                this.OnPropertyChanged("IdScheda");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get => this.m_Descrizione;
            set
            {
                this.m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get => this.m_Data;
            set
            {
                this.m_Data = value;
                this.OnPropertyChanged("Data");
                // Changing Data also raises IsEmpty, so anything bound to that name is re-read
                // after the date changes.
                this.OnPropertyChanged("IsEmpty");
            }
        }

        private string m_Testo;
        public string Testo
        {
            get => this.m_Testo;
            set
            {
                this.m_Testo = value;
                this.OnPropertyChanged("Testo");
            }
        }


        /// <summary>
        /// TestoCambiato is a public field rather than a property, so it raises no notice when it
        /// changes. In this class, only the NotaAnamnesiRemota setter writes to it.
        /// </summary>
        public bool TestoCambiato = false;
        private string m_NotaAnamnesiRemota;
        public string NotaAnamnesiRemota
        {
            get => this.m_NotaAnamnesiRemota;
            set
            {
                this.m_NotaAnamnesiRemota = value;
                this.OnPropertyChanged(nameof(this.NotaAnamnesiRemota));
                // The flag is overwritten on every set with whatever IsPropertyChanged returns for
                // this name, after the notice has been raised. A later set can therefore turn a
                // true back to false.
                this.TestoCambiato = this.IsPropertyChanged(nameof(this.NotaAnamnesiRemota));
            }
        }

        private short? m_Stato;
        public short? Stato
        {
            get => this.m_Stato;
            set
            {
                this.m_Stato = value;
                this.OnPropertyChanged("Stato");
            }
        }

        private int m_IdAna;
        public int IdAna 
        {
            get => this.m_IdAna;
            set
            {
                this.m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private int? m_IdEvento;
        public int? IdEvento
        {
            get => this.m_IdEvento;
            set
            {
                this.m_IdEvento = value;
                this.OnPropertyChanged("IdEvento");
            }
        }

        private int m_StatoSincronizzazione;
        public int StatoSincronizzazione
        {
            get => this.m_StatoSincronizzazione;
            set
            {
                this.m_StatoSincronizzazione = value;
                this.OnPropertyChanged("StatoSincronizzazione");
            }
        }

        private DateTime? m_DataPresuntaParto;
        public DateTime? DataPresuntaParto
        {
            get => this.m_DataPresuntaParto;
            set
            {
                this.m_DataPresuntaParto = value;
                this.OnPropertyChanged("DataPresuntaParto");
            }
        }

        private StileDiVita m_StileDiVita;
        public StileDiVita StileDiVita
        {
            get => this.m_StileDiVita;
            set
            {
                this.m_StileDiVita = value;
                this.OnPropertyChanged("StileDiVita");
            }
        }

        private AnamnesiFisiologica m_AnamnesiFisiologica;
        public AnamnesiFisiologica AnamnesiFisiologica
        {
            get => this.m_AnamnesiFisiologica;
            set
            {
                this.m_AnamnesiFisiologica = value;
                this.OnPropertyChanged("AnamnesiFisiologica");
            }
        }
        /// <summary>
        /// True only when Ridi is assigned and at least one of NumFratelli, NumSorelle or IdGemello
        /// is non-null. For example, with only IdGemello set the result is true; with all three
        /// null it is false.
        /// </summary>
        public bool IsRidiVisibile
        {
            get
            {
                if (this.m_Ridi != null)
                {
                    if (this.m_Ridi.NumFratelli != null || this.m_Ridi.NumSorelle != null || this.m_Ridi.IdGemello != null)
                    {
                        return true;
                    }                    
                }
                return false;
            }
        }


        private Ridi m_Ridi;
        public Ridi Ridi
        {
            get => this.m_Ridi;
            set
            {

                this.m_Ridi = value;
                // Assigning null raises the notices too; the old Ridi keeps its handler.
                this.OnPropertyChanged("Ridi");
                // IsRidiVisibile is computed from Ridi, so replacing Ridi must also tell listeners
                // to re-read it.
                this.OnPropertyChanged("IsRidiVisibile");
                if(this.m_Ridi != null)
                {                    
                    // The handler is removed before it is added, so assigning the same Ridi twice
                    // leaves one subscription instead of two.
                    this.m_Ridi.PropertyChanged -= M_Ridi_PropertyChanged;
                    this.m_Ridi.PropertyChanged += M_Ridi_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Relays only changes to the three properties IsRidiVisibile reads and ignores every other
        /// property name, so a change inside Ridi updates the derived flag without the Ridi
        /// property itself being reassigned.
        /// </summary>
        private void M_Ridi_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Ridi.NumFratelli)) || e.PropertyName.Equals(nameof(Ridi.NumSorelle)) || e.PropertyName.Equals(nameof(Ridi.IdGemello)))
            {
                this.OnPropertyChanged("IsRidiVisibile");
            }
        }

        /// <summary>
        /// These collections have auto-property setters that raise no notice, so replacing a whole
        /// collection is not reported to bound listeners. Adding or removing items still raises
        /// ObservableCollection's own notices.
        /// </summary>
        public ObservableCollection<AnamnesiDiabetologica> AnamnesiDiabetologica { get; set; }
        public ObservableCollection<AnamnesiFamiliare> AnamnesiFamiliare { get; set; }
        public ObservableCollection<AnamnesiRemota> AnamnesiRemota { get; set; }
        public ObservableCollection<AnamnesiGravidanza> AnamnesiGravidanza { get; set; }
        public ObservableCollection<ClassificazioneGenerale> ListaClassificazioni { get; set; }
        public ObservableCollection<ClassificazioneGenerale> StoricoClassificazioni { get; set; }

    }
}
