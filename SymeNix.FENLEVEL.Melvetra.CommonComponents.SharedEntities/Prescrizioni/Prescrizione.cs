/*
 * Models a whole prescription for a patient: header fields, drug lists, micro-infusion slots,
 * bolus calculations and therapy states, each property raising PropertyChanged when set.
 * FarmaciTrattamenti is watched item by item so that a change of any drug's UnitaTotali, which
 * that drug writes whenever its UnitaGiornaliere is read, is re-announced as UnitaInsulinaTotali.
 * AltriFarmaci only re-announces itself on collection changes, and the remaining collections
 * notify only when replaced. The constructor resets the nullable flags and ids to null and creates
 * empty collections through their setters so the hooks are in place from the start.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using System.ComponentModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class Prescrizione : BaseModel
    {
        public Prescrizione()
        {
            Note = String.Empty;
            
            // Chained assignment runs right to left: Inviato gets null first and each property in
            // turn receives the same null through its setter, so each raises PropertyChanged;
            // int16Null ends up null as well.
            Int16? int16Null = Microinfusori = PrescrPaz = TerIntens = CalcLenta = Inviato = null;
            // int16Null is always null at this point, so intNull is null; the conversion only
            // bridges from Int16? to the Int32? properties below.
            int? intNull = int16Null == null ? default(Nullable<Int32>) : new int?(int16Null.Value);
            // Same chaining for the Int32? ids and flags, IdCentro from BaseModel included, all
            // left null.
            IdFarmCalcLenta = IdCentro = IdEvento = CalcBoli = IdReparto = IdPrescrRemoto = StatoRemoto = IdFarmCalcBoli = intNull;
            
            IdPrescSelezionata = null;
            
            // Set through the properties: FarmaciTrattamenti and AltriFarmaci install their
            // CollectionChanged hooks in their setters, so assigning the fields directly would
            // leave added items unwatched.
            FarmaciTrattamenti = new ObservableCollection<FarmacoPrescrizione>();
            MicroInfusioni = new ObservableCollection<MicroInfusione>();
            AltriFarmaci = new ObservableCollection<FarmacoPrescrizione>();
            CalcoloBoli = new ObservableCollection<CalcoloBolo>();
            StatoTerapiaEsami = new ObservableCollection<StatoTerapia>();

            // Auto-property, so this assignment raises no PropertyChanged.
            ProvenienzaTerapiaInAtto = false;
        }
        #region Field



        private int m_IdPrescr;
        private int m_IdAna;
        private DateTime m_Data;
        private Nullable<Int16> m_Microinfusori;
        private string m_Note;
        private bool m_Dieta;
        private Nullable<Int16> m_PrescrPaz;
        private Nullable<Int32> m_IdEvento;
        private Nullable<Int16> m_TerIntens;
        private Nullable<Int32> m_IdFarmCalcBoli;
        private Nullable<Int32> m_CalcBoli;
        private Nullable<Int16> m_CalcLenta;
        private Nullable<Int32> m_IdFarmCalcLenta;
        private Nullable<Int16> m_Inviato;
        private Nullable<Int32> m_IdReparto;
        private Nullable<Int32> m_IdPrescrRemoto;
        private Nullable<Int32> m_StatoRemoto;
        private int m_StatoSincronizzazione;
        private Nullable<Int32> m_IdPrescSelezionata;
        private Nullable<bool> m_IsDeleted;
        private bool m_Titolaz_Basale;
        private bool m_Titolaz_Pronta;
        private ObservableCollection<MicroInfusione> m_MicroInfusioni;
        private ObservableCollection<CalcoloBolo> m_CalcoloBoli;
        private ObservableCollection<StatoTerapia> m_StatoTerapiaEsami;
        private ObservableCollection<FarmacoPrescrizione> m_FarmaciTrattamenti;
        private ObservableCollection<FarmacoPrescrizione> m_AltriFarmaci;
        
        private Ipoglicemia m_Ipoglicemia;
        
        private double? m_PesoPaziente;
        
        private bool m_NonImportareTerapiaPrecedentee;

        #endregion
        #region Properties


        /// <summary>
        /// IdPrescr and IdAna are plain ints, so they start at 0 rather than null, unlike the
        /// nullable ids reset in the constructor.
        /// </summary>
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
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        public Nullable<Int16> Microinfusori
        {
            get { return m_Microinfusori; }
            set { m_Microinfusori = value; OnPropertyChanged("Microinfusori"); }
        }
        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; OnPropertyChanged("Note"); }
        }
        public bool Dieta
        {
            get { return m_Dieta; }
            set { m_Dieta = value; OnPropertyChanged("Dieta"); }
        }
        public Nullable<Int16> PrescrPaz
        {
            get { return m_PrescrPaz; }
            set { m_PrescrPaz = value; OnPropertyChanged("PrescrPaz"); }
        }
        public Nullable<Int32> IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }
        public Nullable<Int16> TerIntens
        {
            get { return m_TerIntens; }
            set { m_TerIntens = value; OnPropertyChanged("TerIntens"); }
        }
        public Nullable<Int32> IdFarmCalcBoli
        {
            get { return m_IdFarmCalcBoli; }
            set { m_IdFarmCalcBoli = value; OnPropertyChanged("IdFarmCalcBoli"); }
        }
        public Nullable<Int32> CalcBoli
        {
            get { return m_CalcBoli; }
            set { m_CalcBoli = value; OnPropertyChanged("CalcBoli"); }
        }
        public Nullable<Int16> CalcLenta
        {
            get { return m_CalcLenta; }
            set { m_CalcLenta = value; OnPropertyChanged("CalcLenta"); }
        }
        public Nullable<Int32> IdFarmCalcLenta
        {
            get { return m_IdFarmCalcLenta; }
            set { m_IdFarmCalcLenta = value; OnPropertyChanged("IdFarmCalcLenta"); }
        }
        public Nullable<Int16> Inviato
        {
            get { return m_Inviato; }
            set { m_Inviato = value; OnPropertyChanged("Inviato"); }
        }
        public Nullable<Int32> IdReparto
        {
            get { return m_IdReparto; }
            set { m_IdReparto = value; OnPropertyChanged("IdReparto"); }
        }
        public Nullable<Int32> IdPrescrRemoto
        {
            get { return m_IdPrescrRemoto; }
            set { m_IdPrescrRemoto = value; OnPropertyChanged("IdPrescrRemoto"); }
        }
        public Nullable<Int32> StatoRemoto
        {
            get { return m_StatoRemoto; }
            set { m_StatoRemoto = value; OnPropertyChanged("StatoRemoto"); }
        }
        /// <summary>
        /// A plain int that the constructor does not touch, so it starts at 0.
        /// </summary>
        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set { m_StatoSincronizzazione = value; OnPropertyChanged("StatoSincronizzazione"); }
        }
        public Nullable<Int32> IdPrescSelezionata
        {
            get { return m_IdPrescSelezionata; }
            set { m_IdPrescSelezionata = value; OnPropertyChanged("IdPrescSelezionata"); }
        }
        /// <summary>
        /// Nullable flag with three distinct states, null, true and false; it starts null.
        /// </summary>
        public Nullable<bool> IsDeleted
        {
            get { return m_IsDeleted; }
            set { m_IsDeleted = value; OnPropertyChanged("IsDeleted"); }
        }
        public bool Titolaz_Basale
        {
            get { return m_Titolaz_Basale; }
            set { m_Titolaz_Basale = value; OnPropertyChanged("Titolaz_Basale"); }
        }
        public bool Titolaz_Pronta
        {
            get { return m_Titolaz_Pronta; }
            set { m_Titolaz_Pronta = value; OnPropertyChanged("Titolaz_Pronta"); }
        }
        /// <summary>
        /// Plain setter: replacing the collection notifies, but adding or removing slots raises
        /// nothing from this class.
        /// </summary>
        public ObservableCollection<MicroInfusione> MicroInfusioni
        {
            get { return m_MicroInfusioni; }
            set { m_MicroInfusioni = value; OnPropertyChanged("MicroInfusioni"); }
        }
        public ObservableCollection<CalcoloBolo> CalcoloBoli
        {
            get { return m_CalcoloBoli; }
            set { m_CalcoloBoli = value; OnPropertyChanged("CalcoloBoli"); }
        }
        public ObservableCollection<StatoTerapia> StatoTerapiaEsami
        {
            get { return m_StatoTerapiaEsami; }
            set { m_StatoTerapiaEsami = value; OnPropertyChanged("StatoTerapiaEsami"); }
        }

        /// <summary>
        /// Not serialized. Returns 0 for an empty list, else the sum of each drug's stored
        /// UnitaTotali with nulls skipped: 10, null and 6 give 16, and all nulls give 0. It does
        /// not recompute any drug's UnitaGiornaliere.
        /// </summary>
        [JsonIgnore]
        public Nullable<double> UnitaInsulinaTotali
        {
            get
            {
                if (FarmaciTrattamenti.FirstOrDefault() != null)
                    return FarmaciTrattamenti.Sum(x => x.UnitaTotali);
                else
                    return 0;
            }
        }

        public ObservableCollection<FarmacoPrescrizione> FarmaciTrattamenti
        {
            get { return m_FarmaciTrattamenti; }
            set 
            { 
                m_FarmaciTrattamenti = value;

                // Hooks the assigned collection: added drugs get the UnitaTotali forwarder,
                // removed ones lose it, and every collection change re-raises both the list and
                // the total, since adding or removing a drug changes the sum. The setter needs a
                // non-null collection.
                m_FarmaciTrattamenti.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(
                    (s, e) =>
                    {
                        if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                        {
                            e.NewItems.Cast<FarmacoPrescrizione>().ToList().ForEach(t => t.PropertyChanged +=
                                new System.ComponentModel.PropertyChangedEventHandler(
                                    UpdateUnitaTotali));
                        }
                        else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                        {
                            // Unsubscribing with a new delegate matches the one added earlier,
                            // because delegates for the same method on the same instance compare
                            // equal.
                            e.OldItems.Cast<FarmacoPrescrizione>().ToList().ForEach(t => t.PropertyChanged -= 
                                new System.ComponentModel.PropertyChangedEventHandler(
                                    UpdateUnitaTotali));
                        }

                        OnPropertyChanged("FarmaciTrattamenti");
                        OnPropertyChanged("UnitaInsulinaTotali");
                    });

                // Drugs already in the assigned collection raise no Add event, so they are
                // subscribed here.
                m_FarmaciTrattamenti.ToList().ForEach(t => t.PropertyChanged +=
                                new System.ComponentModel.PropertyChangedEventHandler(UpdateUnitaTotali));

                OnPropertyChanged("FarmaciTrattamenti"); 
                OnPropertyChanged("UnitaInsulinaTotali");
            }
        }

        /// <summary>
        /// Ignores every drug notification except UnitaTotali, so changes to other drug fields do
        /// not re-announce the total.
        /// </summary>
        void UpdateUnitaTotali(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("UnitaTotali"))
            {
                // Listeners of UnitaInsulinaTotali then re-read it and get the fresh sum.
                OnPropertyChanged("UnitaInsulinaTotali");
            }
        }

        public ObservableCollection<FarmacoPrescrizione> AltriFarmaci
        {
            get { return m_AltriFarmaci; }
            set 
            { 
                m_AltriFarmaci = value;

                // Any add, remove or other change re-raises AltriFarmaci; the items themselves are
                // not watched, since nothing here derives from them.
                m_AltriFarmaci.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(
                    (s, e) =>
                    {
                        OnPropertyChanged("AltriFarmaci");
                    });

                OnPropertyChanged("AltriFarmaci"); 
            }
        }


        /// <summary>
        /// Single nested object, not a collection; replacing it notifies, while changes inside it
        /// are not forwarded by this class.
        /// </summary>
        public Ipoglicemia Ipoglicemia
        {
            get { return m_Ipoglicemia; }
            set { m_Ipoglicemia = value; OnPropertyChanged("Ipoglicemia"); }
        }
        public double? PesoPaziente
        {
            get { return m_PesoPaziente; }
            set { m_PesoPaziente = value; OnPropertyChanged("PesoPaziente"); }
        }

        public bool NonImportareTerapiaPrecedente
        {
            get { return m_NonImportareTerapiaPrecedentee; }
            set { m_NonImportareTerapiaPrecedentee = value; OnPropertyChanged("NonImportareTerapiaPrecedente"); }
        }

        /// <summary>
        /// Auto-properties, unlike the rest: setting InviaAGlicemico or ProvenienzaTerapiaInAtto
        /// raises no PropertyChanged, so bound views do not refresh on their own.
        /// </summary>
        public bool InviaAGlicemico { get; set; }

        public bool ProvenienzaTerapiaInAtto { get; set; }
        #endregion 

    }
}
