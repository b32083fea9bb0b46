/*
 * Models one drug line of a prescription on top of the Farmaco base, with dosage, reason and flag
 * fields that each raise PropertyChanged when set. Its value entries live in FarmaciValori, and
 * the class subscribes to every entry so that a change of an entry's Valore is re-announced as a
 * change of UnitaGiornaliere. Reading UnitaGiornaliere sums the matching entries and writes the
 * result into UnitaTotali, whose notification is what Prescrizione listens to for its own insulin
 * total. HasInsulinaBasale and HasInsulinaPrandiale classify the drug by its TipoIns code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class FarmacoPrescrizione : Farmaco
    {
        public FarmacoPrescrizione()
        {
            // Assigned through the property rather than the field, so the empty collection gets
            // the same CollectionChanged hook as any collection set later; the setter needs a
            // non-null collection.
            FarmaciValori = new ObservableCollection<FarmacoValore>();
        }

        #region Field

        private FarmaciMotivazione m_FarmacoMotivazione;
        private string m_FarmacoPosologia;
        private string m_Posologia;
        private int m_IdPrescr;
        private int m_IdAna;
        private string m_CodicePA;
        private Nullable<Int16> m_Continuativo;
        private Nullable<Int16> m_EventoAvverso;
        private Nullable<Int16> m_EffettoCollaterale;
        private string m_PrincipioAttivo;
        private Nullable<Int32> m_FrequenzaVolte;
        /// <summary>
        /// Holds the last total computed by UnitaGiornaliere; it changes only when that getter runs
        /// or when it is set directly.
        /// </summary>
        private Nullable<double> m_UnitaTotali;
        
        [JsonIgnore]
        public Nullable<bool> m_IsSomma;

        private ObservableCollection<FarmacoValore> m_FarmaciValori;
        private int m_FrequenzaAssunzione;
        private string m_CodiceGE;

        #endregion
        #region Properties

        public FarmaciMotivazione FarmacoMotivazione
        {
            get { return m_FarmacoMotivazione; }
            set { m_FarmacoMotivazione = value; OnPropertyChanged("FarmacoMotivazione"); }
        }

        public string FarmacoPosologia
        {
            get { return m_FarmacoPosologia; }
            set { m_FarmacoPosologia = value; OnPropertyChanged("FarmacoPosologia"); }
        }
        public string Posologia
        {
            get { return m_Posologia; }
            set { m_Posologia = value; OnPropertyChanged("Posologia"); }
        }

        public int IdPrescr
        {
            get { return m_IdPrescr; }
            set { m_IdPrescr = value; OnPropertyChanged("IdPrescr"); }
        }
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        public string CodicePA
        {
            get { return m_CodicePA; }
            set { m_CodicePA = value; OnPropertyChanged("CodicePA"); }
        }
        public Nullable<Int16> Continuativo
        {
            get { return m_Continuativo; }
            set { m_Continuativo = value; OnPropertyChanged("Continuativo"); }
        }
        public Nullable<Int16> EventoAvverso
        {
            get { return m_EventoAvverso; }
            set { m_EventoAvverso = value; OnPropertyChanged("EventoAvverso"); }
        }
        public Nullable<Int16> EffettoCollaterale
        {
            get { return m_EffettoCollaterale; }
            set { m_EffettoCollaterale = value; OnPropertyChanged("EffettoCollaterale"); }
        }
        public string PrincipioAttivo
        {
            get { return m_PrincipioAttivo; }
            set { m_PrincipioAttivo = value; OnPropertyChanged("PrincipioAttivo"); }
        }
        public Nullable<Int32> FrequenzaVolte
        {
            get { return m_FrequenzaVolte; }
            set { m_FrequenzaVolte = value; OnPropertyChanged("FrequenzaVolte"); }
        }
        public Nullable<double> UnitaTotali
        {
            get { return m_UnitaTotali; }
            set { m_UnitaTotali = value; OnPropertyChanged("UnitaTotali"); }
        }

        public Nullable<bool> IsSomma
        {
            get { return m_IsSomma; }
            set { m_IsSomma = value; OnPropertyChanged("IsSomma"); }
        }

        /// <summary>
        /// Not serialized and recomputed on every read. It returns null when TipoIns is null or
        /// 1000 or above. Otherwise it starts at 0 and, only if some entry with this IdFarm has a
        /// Valore, sums Valore over the entries with this IdFarm, skipping nulls: entries 4, null
        /// and 6 give 10, while entries holding only nulls give 0.
        /// </summary>
        [JsonIgnore]
        public Nullable<double> UnitaGiornaliere
        {
            get
            {
                Nullable<double> somma = 0;

                if (TipoIns < 1000 && TipoIns.HasValue)
                {
                    if (FarmaciValori.FirstOrDefault(x => x.IdFarm == this.IdFarm && x.Valore.HasValue) != null)
                    {
                        somma = FarmaciValori.Where(x => x.IdFarm == this.IdFarm).Sum(x => x.Valore);
                    }

                    // Reading has a side effect: storing the sum raises UnitaTotali, which
                    // Prescrizione turns into an UnitaInsulinaTotali notification, so the
                    // prescription total follows only after this getter has been read.
                    UnitaTotali = somma;
                    return somma;
                }
                else
                    return null;
            }
        }

        public ObservableCollection<FarmacoValore> FarmaciValori
        {
            get { return m_FarmaciValori; }
            set
            {
                m_FarmaciValori = value;

                // Keeps per-item subscriptions in step with the collection: added entries start
                // forwarding Valore changes, removed ones stop, and any collection change
                // announces UnitaGiornaliere. Replace, Move and Reset only raise the notification
                // and leave subscriptions as they are.
                m_FarmaciValori.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(
                    (s, e) =>
                    {
                        if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                        {
                            e.NewItems.Cast<FarmacoValore>().ToList().ForEach(t => t.PropertyChanged +=
                                new System.ComponentModel.PropertyChangedEventHandler(UpdateUnitaGiornaliereValue));
                        }
                        else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                        {
                            // Removing a fresh delegate works because delegates for the same
                            // method on the same instance compare equal.
                            e.OldItems.Cast<FarmacoValore>().ToList().ForEach(t => t.PropertyChanged -=
                                new System.ComponentModel.PropertyChangedEventHandler(UpdateUnitaGiornaliereValue));
                        }

                        OnPropertyChanged("UnitaGiornaliere");
                    });

                // Entries already in the assigned collection raise no Add event, so they are
                // subscribed here.
                m_FarmaciValori.ToList().ForEach(t => t.PropertyChanged +=
                    new System.ComponentModel.PropertyChangedEventHandler(UpdateUnitaGiornaliereValue));

                OnPropertyChanged("FarmaciValori");
                OnPropertyChanged("UnitaGiornaliere");
            }
        }

        /// <summary>
        /// Only Valore changes are forwarded; a change to an entry's IdFarm is not re-announced.
        /// </summary>
        void UpdateUnitaGiornaliereValue(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Valore"))
            {
                OnPropertyChanged("UnitaGiornaliere");
            }
        }

        [JsonIgnore]
        public bool HasInsulinaBasale
        {
            get
            {
                // True only when TipoIns is 3 or 4; a null TipoIns gives false.
                return new Int16?[] { 3, 4 }.Contains(TipoIns);
            }
        }
        [JsonIgnore]
        public bool HasInsulinaPrandiale
        {
            get
            {
                // Same test with the codes 1 and 14.
                return new Int16?[] { 1, 14 }.Contains(TipoIns);
            }
        }

        public int FrequenzaAssunzione 
        {
            get 
            {
                return m_FrequenzaAssunzione;
            }
            set
            {
                m_FrequenzaAssunzione = value;
                OnPropertyChanged("FrequenzaAssunzione");
            }
        }
        public string CodiceGE
        {
            get 
            {
                return m_CodiceGE;
            }
            set
            {
                m_CodiceGE = value;
                OnPropertyChanged("CodiceGE");
            }
        }

        #endregion 
    }
}
