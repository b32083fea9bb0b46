/*
 * Holds one diet prescription as a bindable model whose setters store a value and then raise a
 * change notification through the inherited OnPropertyChanged. Its DietaValori entries feed two
 * read-only totals, CalSum and CarbSum, which are worked out on every read and which JsonIgnore
 * keeps out of JSON. The DietaValori setter keeps those totals live by hooking the collection's
 * change event and each entry's PropertyChanged. Adding or removing an entry, or editing an
 * entry's Cal or Carb, then raises notifications for the totals. The constructor assigns the
 * collection through that setter, so the hookup is in place from creation.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;


namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class PrescrizioneDieta : BaseModel
    {
        private int m_IdAna;
        private DateTime m_Data;
        /// <summary>
        /// Stored apart from the computed CalSum; nothing in this class ties this value to the sum
        /// of the entries.
        /// </summary>
        private short? m_CalTot = null;
        private short? m_Cal1 = null;
        private short? m_Carb1 = null;
        private short? m_Cal2 = null;
        private short? m_Carb2 = null;
        private short? m_Cal3 = null;
        private short? m_Carb3 = null;
        private short? m_Cal4 = null;
        private short? m_Carb4 = null;
        private short? m_Cal5 = null;
        private short? m_Carb5 = null;
        private short? m_Cal6 = null;
        private short? m_Carb6 = null;
        private short? m_Esercizio = null;
        private short? m_Frequenza = null;
        private string m_Note;
        private int? m_IdEvento = null;
        private int? m_FabKcal = null;
        private double? m_Peso = null;
        private double? m_Altezza = null;
        private double? m_BMI = null;
        private double? m_PesoRag = null;
        private double? m_formHB = null;
        private int m_StatoSincronizzazione;
        private ObservableCollection<DietaValore> m_DietaValori;

        public PrescrizioneDieta()
        {
            // Starts Note as an empty string, so readers get "" rather than null until it is set.
            Note = string.Empty;
            // The fields already start null, so this chain only runs each setter and raises one
            // notification per property. It is evaluated right to left, with the null converted
            // from short? to int? at FabKcal and to double? from PesoRag onward. CalTot is not in
            // the chain and raises nothing here.
            Peso = Altezza = BMI = PesoRag = FabKcal = Cal1 = Carb1 = Cal2 = Carb2 = Cal3 = Carb3 = Cal4 = Carb4 = Cal5 = Carb5 = Cal6 = Carb6 = Esercizio = Frequenza = null;
            // Goes through the property rather than m_DietaValori so the change handlers are
            // attached; assigning the field directly would leave the totals silent.
            DietaValori = new ObservableCollection<DietaValore>();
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

        public short? CalTot
        {
            get { return m_CalTot; }
            set { m_CalTot = value; OnPropertyChanged("CalTot"); }
        }

        public short? Cal1
        {
            get { return m_Cal1; }
            set { m_Cal1 = value; OnPropertyChanged("Cal1"); }
        }

        public short? Carb1
        {
            get { return m_Carb1; }
            set { m_Carb1 = value; OnPropertyChanged("Carb1"); }
        }

        public short? Cal2
        {
            get { return m_Cal2; }
            set { m_Cal2 = value; OnPropertyChanged("Cal2"); }
        }

        public short? Carb2
        {
            get { return m_Carb2; }
            set { m_Carb2 = value; OnPropertyChanged("Carb2"); }
        }

        public short? Cal3
        {
            get { return m_Cal3; }
            set { m_Cal3 = value; OnPropertyChanged("Cal3"); }
        }

        public short? Carb3
        {
            get { return m_Carb3; }
            set { m_Carb3 = value; OnPropertyChanged("Carb3"); }
        }

        public short? Cal4
        {
            get { return m_Cal4; }
            set { m_Cal4 = value; OnPropertyChanged("Cal4"); }
        }

        public short? Carb4
        {
            get { return m_Carb4; }
            set { m_Carb4 = value; OnPropertyChanged("Carb4"); }
        }

        public short? Cal5
        {
            get { return m_Cal5; }
            set { m_Cal5 = value; OnPropertyChanged("Cal5"); }
        }

        public short? Carb5
        {
            get { return m_Carb5; }
            set { m_Carb5 = value; OnPropertyChanged("Carb5"); }
        }

        public short? Cal6
        {
            get { return m_Cal6; }
            set { m_Cal6 = value; OnPropertyChanged("Cal6"); }
        }

        public short? Carb6
        {
            get { return m_Carb6; }
            set { m_Carb6 = value; OnPropertyChanged("Carb6"); }
        }

        public short? Esercizio
        {
            get { return m_Esercizio; }
            set { m_Esercizio = value; OnPropertyChanged("Esercizio"); }
        }

        public short? Frequenza
        {
            get { return m_Frequenza; }
            set { m_Frequenza = value; OnPropertyChanged("Frequenza"); }
        }

        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; OnPropertyChanged("Note"); }
        }

        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }

        public int? FabKcal
        {
            get { return m_FabKcal; }
            set { m_FabKcal = value; OnPropertyChanged("FabKcal"); }
        }

        public double? Peso
        {
            get { return m_Peso; }
            set { m_Peso = value; OnPropertyChanged("Peso"); }
        }

        public double? Altezza
        {
            get { return m_Altezza; }
            set { m_Altezza = value; OnPropertyChanged("Altezza"); }
        }

        public double? BMI
        {
            get { return m_BMI; }
            set { m_BMI = value; OnPropertyChanged("BMI"); }
        }

        public double? PesoRag
        {
            get { return m_PesoRag; }
            set { m_PesoRag = value; OnPropertyChanged("PesoRag"); }
        }

        public double? formHB
        {
            get { return m_formHB; }
            set { m_formHB = value; OnPropertyChanged("formHB"); }
        }

        public int StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set { m_StatoSincronizzazione = value; OnPropertyChanged("StatoSincronizzazione"); }
        }

        [JsonIgnore]
        public int? CalSum
        {
            // Returns null when there are no entries or no entry has a Cal; otherwise it returns
            // the LINQ sum, which skips null Cal values. The Any check is needed because Sum over
            // nullable values returns 0, not null, when every value is null. Example: Cal values
            // 300, null and 200 give 500, while all null gives null.
            get
            {
                if (DietaValori.FirstOrDefault() != null)
                {
                    if (DietaValori.Any(x => x.Cal != null))
                    {
                        return DietaValori.Sum(x => x.Cal);
                    }
                }
                return null;
            }
        }

        [JsonIgnore]
        public int? CarbSum
        {
            // Unlike CalSum, this checks only that there is an entry, so entries whose Carb values
            // are all null give 0 rather than null; Carb values 40 and null give 40.
            get
            {
                if (DietaValori.FirstOrDefault() != null)
                {
                    return DietaValori.Sum(x => x.Carb);
                }
                else return null;
            }
        }

        public ObservableCollection<DietaValore> DietaValori
        {
            get { return m_DietaValori; }
            // The value must not be null, since its CollectionChanged event is subscribed at once.
            set
            {
                m_DietaValori = value;
                m_DietaValori.CollectionChanged +=
                            new NotifyCollectionChangedEventHandler((s, e) =>
                            {
                                // Only Add and Remove change item subscriptions; Replace, and
                                // Reset as raised by Clear, attach or detach nothing and only
                                // refresh the totals below.
                                if (e.Action == NotifyCollectionChangedAction.Add)
                                {
                                    e.NewItems.Cast<DietaValore>().ToList().ForEach(t =>
                                    {
                                        t.PropertyChanged += new PropertyChangedEventHandler(SommaTotale);
                                    });
                                }
                                else if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    e.OldItems.Cast<DietaValore>().ToList().ForEach(t =>
                                    {
                                        // A new delegate can detach the handler because delegates
                                        // compare equal when they share target and method, so this
                                        // removes the one added on insert.
                                        t.PropertyChanged -= new PropertyChangedEventHandler(SommaTotale);
                                    });
                                }
                                // Raised for every action, moves included, since any change to the
                                // collection can change both totals.
                                OnPropertyChanged("CalSum");
                                OnPropertyChanged("CarbSum");
                            });
                // The change event only reports later edits, so entries already in the assigned
                // collection are hooked here; without this, their Cal or Carb edits would not
                // refresh the totals.
                m_DietaValori.ToList().ForEach(t => { t.PropertyChanged += new PropertyChangedEventHandler(SommaTotale); });
                OnPropertyChanged("DietaValori");
            }
        }

        /// <summary>
        /// Turns an entry's change into a total's notification: Cal refreshes CalSum, Carb
        /// refreshes CarbSum, and any other property is ignored. PropertyName is compared with
        /// Equals, so entries are expected to raise with a non-null name.
        /// </summary>
        private void SommaTotale(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Cal"))
            {
                OnPropertyChanged("CalSum");
            }
            if (e.PropertyName.Equals("Carb"))
            {
                OnPropertyChanged("CarbSum");
            }
        }
    }
}
