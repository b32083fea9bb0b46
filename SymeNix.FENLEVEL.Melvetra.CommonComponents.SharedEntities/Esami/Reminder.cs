/*
 * Models one tracked measurement: its entries in Esami, its target range, unit, Followup interval
 * and an optional linked Reminder whose data is merged into several derived values. Setters store
 * into private fields and call OnPropertyChanged. The [JsonIgnore] getters recompute on every read
 * and are not serialized. These getters treat Esami[0] as the entry to assess and Esami[1] as the
 * one before it, so callers must keep the collection in that order. Only ReminderAssociato's own
 * data is read; its linked reminder is never consulted.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class Reminder : BaseModel
    {
        /// <summary>
        /// IdCentro, RangeMin and RangeMax start null. IdAna starts at 0, so IsDefault stays true
        /// until IdAna is set. Esami and AltriEsamiDaInserire start as empty collections, and
        /// CanAdd starts true.
        /// </summary>
        public Reminder()
        {
            IdCentro = null;
            RangeMin = null;
            RangeMax = null;
            // This is a chained assignment: both properties go through their setters with 0, and
            // each raises its own change notification.
            IdAna = StatoSincronizzazione = 0;
            Esami = new ObservableCollection<Esame>();
            AltriEsamiDaInserire = new List<EsameImpostazione>();
            CanAdd = true;
        }

        private int m_IdAna;
        public int IdAna
        {
            get
            {
                return this.m_IdAna;
            }

            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private int m_IdValore;
        public int IdValore
        {
            get
            {
                return this.m_IdValore;
            }

            set
            {
                this.m_IdValore = value;
                OnPropertyChanged("IdValore");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get
            {
                return this.m_Data;
            }

            set
            {
                this.m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        private double? m_RangeMin;
        public double? RangeMin
        {
            get
            {
                return this.m_RangeMin;
            }

            set
            {
                this.m_RangeMin = value;
                OnPropertyChanged("RangeMin");
            }
        }

        private double? m_RangeMax;
        public double? RangeMax
        {
            get
            {
                return this.m_RangeMax;
            }

            set
            {
                this.m_RangeMax = value;
                OnPropertyChanged("RangeMax");
            }
        }

        private bool m_Calcolato;
        public bool Calcolato
        {
            get
            {
                return this.m_Calcolato;
            }

            set
            {
                this.m_Calcolato = value;
                OnPropertyChanged("Calcolato");
            }
        }

        private string m_UM;
        public string UM
        {
            get
            {
                return this.m_UM;
            }

            set
            {
                this.m_UM = value;
                OnPropertyChanged("UM");
            }
        }

        private string m_DescrizioneCompleta;
        public string DescrizioneCompleta
        {
            get
            {
                return this.m_DescrizioneCompleta;
            }

            set
            {
                this.m_DescrizioneCompleta = value;
                OnPropertyChanged("DescrizioneCompleta");
            }
        }

        private int m_StatoSincronizzazione;
        public int StatoSincronizzazione
        {
            get
            {
                return this.m_StatoSincronizzazione;
            }

            set
            {
                this.m_StatoSincronizzazione = value;
                OnPropertyChanged("StatoSincronizzazione");
            }
        }

        private short? m_Followup;
        /// <summary>
        /// Warning and DataPrevistaEsame read this as a number of months and use 6 when it is null.
        /// A value of -1 makes Warning return null.
        /// </summary>
        public short? Followup
        {
            get
            {
                return this.m_Followup;
            }

            set
            {
                this.m_Followup = value;
                OnPropertyChanged("Followup");
            }
        }

        /// <summary>
        /// Combines the direction of change between the first two entries of this reminder and of
        /// the linked one. The result is 1 if either first entry is above its second, otherwise -1
        /// if either is below, otherwise 0. It is null when this reminder has fewer than two
        /// entries, even if the linked one has enough. Example: own first 5 and second 7 gives -1,
        /// and linked first 3 and second 2 gives 1, so the result is 1, because a rise in either
        /// one wins.
        /// </summary>
        [JsonIgnore]
        public short? Avanzamento
        {
            get
            {
                short? retVal = null;
                short ultimoDelta = default(short);
                short precedenteDelta = default(short);

                if (this.Esami != null && this.Esami.Count > 1)
                {
                    var ultimoRilievo = this.Esami[0];
                    var precedenteRilievo = this.Esami[1];

                    // The delta stays 0 when either value is null, and equal values also give 0.
                    if (ultimoRilievo.Valore != null && precedenteRilievo.Valore != null)
                        ultimoDelta = Convert.ToInt16(ultimoRilievo.Valore == precedenteRilievo.Valore ? 0 :
                            Convert.ToDouble(ultimoRilievo.Valore) > Convert.ToDouble(precedenteRilievo.Valore) ? 1 : -1);

                    // The linked reminder counts only when it has at least two entries. Otherwise
                    // precedenteDelta stays 0 and does not affect the result.
                    if (this.ReminderAssociato != null && this.ReminderAssociato.Esami != null && this.ReminderAssociato.Esami.Count > 1)
                    {
                        var ultimoRilievoAssociato = this.ReminderAssociato.Esami[0];
                        var precedenteRilievoAssociato = this.ReminderAssociato.Esami[1];

                        if (ultimoRilievoAssociato.Valore != null && precedenteRilievoAssociato.Valore != null)
                            precedenteDelta = Convert.ToInt16(ultimoRilievoAssociato.Valore == precedenteRilievoAssociato.Valore ? 0 :
                                Convert.ToDouble(ultimoRilievoAssociato.Valore) > Convert.ToDouble(precedenteRilievoAssociato.Valore) ? 1 : -1);
                    }

                    if (ultimoDelta == 1 || precedenteDelta == 1)
                        retVal = 1;
                    else if (ultimoDelta == -1 || precedenteDelta == -1)
                        retVal = -1;
                    else retVal = 0;
                }

                return retVal;
            }
        }

        /// <summary>
        /// True when the first entry's Data is older than Followup months before now (6 months when
        /// Followup is null) and, if the linked reminder has entries, its first entry is also older
        /// than its own interval. It is null when Followup is -1 or when this reminder has no
        /// entries. Example: with Followup 3, a four-month-old first entry gives true, but a linked
        /// entry one month old, checked against its default 6, makes the result false.
        /// </summary>
        [JsonIgnore]
        public bool? Warning
        {
            get
            {
                bool? warningPrimoDato = null;

                if (Followup == -1) return null;

                warningPrimoDato = null;

                if (this.Esami != null && this.Esami.Count >= 1)
                {
                    var primoEsame = this.Esami[0];

                    short monthsToSubtract = 6;

                    if (Followup != null)
                        monthsToSubtract = Followup.Value;

                    // DateTime comparison ignores Kind, so Data is compared as if it were local
                    // time like DateTime.Now. A Followup of 0 makes any past Data give true.
                    warningPrimoDato = primoEsame.Data < DateTime.Now.AddMonths(-monthsToSubtract);

                    if (this.ReminderAssociato != null && this.ReminderAssociato.Esami != null && this.ReminderAssociato.Esami.Count >= 1)
                    {
                        var primoEsameAssociato = this.ReminderAssociato.Esami[0];

                        monthsToSubtract = 6;

                        if (ReminderAssociato.Followup != null)
                            monthsToSubtract = ReminderAssociato.Followup.Value;

                        // Both reminders must be past their interval for a warning, so a recent
                        // entry in either one clears it. The -1 check above applies only to this
                        // reminder's Followup.
                        warningPrimoDato = warningPrimoDato.Value && primoEsameAssociato.Data < DateTime.Now.AddMonths(-monthsToSubtract);
                    }
                }

                return warningPrimoDato;
            }
        }

        /// <summary>
        /// Returns the first entry's Data plus Followup months, or plus 6 when Followup is null,
        /// and DateTime.MinValue when Esami is null or empty. AddMonths keeps the day but clamps it
        /// to the month's end, so the 31st plus one month lands on the last day of a shorter month.
        /// The linked reminder is not considered here.
        /// </summary>
        [JsonIgnore]
        public DateTime DataPrevistaEsame
        {
            get
            {
                if (Esami != null && Esami.Any())
                {
                    if (Followup != null)
                    {
                        var data = Esami.First().Data;
                        return data.AddMonths((int)Followup.Value);
                    }
                    else
                    {
                        return Esami.First().Data.AddMonths(6);
                    }
                }
                else return DateTime.MinValue;
            }
        }

        /// <summary>
        /// The linked reminder feeds Avanzamento, Warning, TitoloReminder, TitoloReminderShort and
        /// UnitaDiMisura. It has no [JsonIgnore], so it is serialized as a nested object.
        /// </summary>
        private Reminder m_ReminderAssociato;
        public Reminder ReminderAssociato
        {
            get
            {
                return this.m_ReminderAssociato;
            }

            set
            {
                this.m_ReminderAssociato = value;
                OnPropertyChanged("ReminderAssociato");
            }
        }

        public ObservableCollection<Esame> Esami { get; set; }

        private bool m_ShowMore;
        public bool ShowMore
        {
            get
            {
                return this.m_ShowMore;
            }

            set
            {
                this.m_ShowMore = value;
                // The setter raises EsamiMostrati rather than ShowMore, so bindings to the visible
                // entries re-read the list whenever the toggle changes. No notification is raised
                // under the name ShowMore.
                OnPropertyChanged("EsamiMostrati");
            }
        }

        /// <summary>
        /// Maps IdValore to a resource string, and several ids share the same label. Any id not
        /// listed gives an empty string, which TitoloReminder and TitoloReminderShort test to skip
        /// an unlabelled linked reminder.
        /// </summary>
        [JsonIgnore]
        public string Descrizione
        {
            get
            {
                string DescrizioneReminder = string.Empty;

                switch (this.IdValore)
                {
                    case -1651:
                    case -231:
                        DescrizioneReminder = Resources.HbA1c;
                        break;

                    case -928:
                        DescrizioneReminder = Resources.BMI;
                        break;

                    case -808:
                    case -201:
                        DescrizioneReminder = Resources.GFR;
                        break;

                    case -686:
                        DescrizioneReminder = Resources.PAD;
                        break;

                    case -685:
                        DescrizioneReminder = Resources.PAS;
                        break;

                    case -3005:
                    case -204:
                        DescrizioneReminder = Resources.Creatinina;
                        break;

                    case -3020:
                    case -1347:
                    case -1267:
                    case -185:
                        DescrizioneReminder = Resources.C_LDL;
                        break;

                    case -673:
                        DescrizioneReminder = Resources.Peso;
                        break;

                    default:
                        break;
                }

                return DescrizioneReminder;
            }
        }

        /// <summary>
        /// True only while IdAna is 0, which the constructor sets, so each new Reminder starts as
        /// default.
        /// </summary>
        [JsonIgnore]
        public bool IsDefault
        {
            get
            {
                return IdAna == 0;
            }
        }

        /// <summary>
        /// With ShowMore false, returns a new collection holding at most the first two entries,
        /// built on every read, so edits to it do not reach Esami. With ShowMore true, it returns
        /// Esami itself. Esami must not be null here, because Take is called on it directly.
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<Esame> EsamiMostrati
        {
            get
            {
                if (!ShowMore)
                    return new ObservableCollection<Esame>(this.Esami.Take(2));

                return this.Esami;
            }
        }

        private bool m_CanAdd;
        public bool CanAdd
        {
            get
            {
                return this.m_CanAdd;
            }

            set
            {
                this.m_CanAdd = value;
                OnPropertyChanged("CanAdd");
            }
        }

        /// <summary>
        /// Appends " / " and the linked label when that label is not empty and differs from this
        /// one: labels A and B give "A / B", while equal labels give "A".
        /// </summary>
        [JsonIgnore]
        public string TitoloReminder
        {
            get
            {
                var titoloReminder = Descrizione;

                if (ReminderAssociato != null && ReminderAssociato.Descrizione != string.Empty && ReminderAssociato.Descrizione != this.Descrizione)
                    titoloReminder += " / " + ReminderAssociato.Descrizione;

                return titoloReminder;
            }
        }

        /// <summary>
        /// Follows the same rule as TitoloReminder but returns the labels as separate list items,
        /// one or two of them.
        /// </summary>
        [JsonIgnore]
        public List<string> TitoloReminderShort
        {
            get
            {
                var titoloReminder = new List<string>() { Descrizione };

                if (ReminderAssociato != null && ReminderAssociato.Descrizione != string.Empty && ReminderAssociato.Descrizione != this.Descrizione)
                    titoloReminder.Add(ReminderAssociato.Descrizione);

                return titoloReminder;
            }
        }

        /// <summary>
        /// Joins this unit with the linked one: UM "a" with linked "b" gives "a - b". An empty or
        /// identical linked unit leaves UM unchanged.
        /// </summary>
        [JsonIgnore]
        public string UnitaDiMisura
        {
            get
            {
                string um = UM;

                if (ReminderAssociato != null && ReminderAssociato.UM != string.Empty && UM != ReminderAssociato.UM)
                    um += " - " + ReminderAssociato.UM;

                return um;
            }
        }

        /// <summary>
        /// Writes the Target resource text and ": ", then the range. Min 70, max 130 and UM "u"
        /// give "70 - 130 u" after the prefix. The dash appears only when both bounds are set, so a
        /// max alone gives "130 u". The numbers use ToString, so they follow the current culture.
        /// </summary>
        [JsonIgnore]
        public string Tooltip
        {
            get
            {
                string tooltip = Resources.Target + ": ";
                tooltip += RangeMin == null ? string.Empty : RangeMin.Value.ToString();

                tooltip += (RangeMin == null || RangeMax == null) ? string.Empty : " - ";
                tooltip += RangeMax == null ? string.Empty : RangeMax.Value.ToString();
                tooltip += UM == string.Empty ? string.Empty : " " + UM;

                return tooltip;
            }
        }

        /// <summary>
        /// The constructor starts this as an empty list. It is a plain List, so adding items raises
        /// no notification; only replacing the list does.
        /// </summary>
        private List<EsameImpostazione> m_AltriEsamiDaInserire;
        public List<EsameImpostazione> AltriEsamiDaInserire
        {
            get
            {
                return this.m_AltriEsamiDaInserire;
            }

            set
            {
                this.m_AltriEsamiDaInserire = value;
                OnPropertyChanged("AltriEsamiDaInserire");
            }
        }

        private string m_Formato;
        public string Formato
        {
            get
            {
                return this.m_Formato;
            }

            set
            {
                this.m_Formato = value;
                OnPropertyChanged("Formato");
            }
        }

        private double? m_ValMax;
        /// <summary>
        /// Unlike EsameImpostazione.ValMax, a stored 0 reads back as 0 here.
        /// </summary>
        public double? ValMax
        {
            get
            {
                return this.m_ValMax;
            }

            set
            {
                this.m_ValMax = value;
                OnPropertyChanged("ValMax");
            }
        }

        private double? m_ValMin;
        public double? ValMin
        {
            get
            {
                return this.m_ValMin;
            }

            set
            {
                this.m_ValMin = value;
                OnPropertyChanged("ValMin");
            }
        }

        [JsonIgnore]
        private bool m_ShowInTile;
        public bool ShowInTile
        {
            get
            {
                return this.m_ShowInTile;
            }

            set
            {
                this.m_ShowInTile = value;
                OnPropertyChanged("ShowInTile");
            }
        }

        private StatoTerapia m_StatoTerapiaCorrente;
        public StatoTerapia StatoTerapiaCorrente
        {
            get
            {
                return this.m_StatoTerapiaCorrente;
            }

            set
            {
                this.m_StatoTerapiaCorrente = value;
                OnPropertyChanged("StatoTerapiaCorrente");
            }
        }
    }
}
