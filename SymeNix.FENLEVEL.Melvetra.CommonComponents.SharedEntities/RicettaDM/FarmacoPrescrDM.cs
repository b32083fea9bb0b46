/*
 * Builds a prescribable item from a FarmacoDM: the constructor copies eight identifying and
 * classification fields, keeps the motivation and allowed-exemption lists it receives, and fills
 * ListaNote and ListaDispReg with a blank leading entry followed by the supplied items. The
 * editable choices raise PropertyChanged through OnPropertyChanged so bound views refresh, and the
 * bracketed description properties are recomputed on every read. Members marked JsonIgnore,
 * including the supporting lists, are skipped by Newtonsoft.Json.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class FarmacoPrescrDM : FarmacoDM, INotifyPropertyChanged
    {
        public int? IdRDP { get; set; }
        public int? IdLoginInput { get; set; }
        private bool m_selezionata;
        private string motivazNote;
        private double m_QuantitaPrescritta;
        private List<FarmacoMotivazioneDM> listaFarmacoMotivazione;
        private FarmacoMotivazioneDM faramcoMotivazione;
        private FarmacoNota notaProd;
        private List<EsenzioneDM> listaEsenzioniAmmesse;
        private EsenzioneDM m_EsenzioneDM;
        private List<DispReg> listaDispReg;
        private DispReg dispReg;

        [JsonIgnore]
        public bool Selezionata
        {
            get { return m_selezionata; }
            set { m_selezionata = value; OnPropertyChanged(nameof(Selezionata)); }
        }
        public string MotivazNote
        {
            get { return motivazNote; }
            set
            {
                motivazNote = value;
                OnPropertyChanged(nameof(MotivazNote));
            }
        }

        /// <summary>
        /// Starts at 1 from the constructor; the setter accepts any value, including zero,
        /// negatives or values above QuantitaMaxPrescrivibile.
        /// </summary>
        public double QuantitaPrescritta
        {
            get { return m_QuantitaPrescritta; }
            set { m_QuantitaPrescritta = value; OnPropertyChanged(nameof(QuantitaPrescritta)); }
        }
        public FarmacoMotivazioneDM FarmacoMotivazione
        {
            get { return faramcoMotivazione; }
            set { faramcoMotivazione = value; OnPropertyChanged(nameof(FarmacoMotivazione)); }
        }

        public FarmacoNota NotaProd
        {
            get { return notaProd; }
            set
            {
                notaProd = value;
                OnPropertyChanged(nameof(NotaProd));
            }
        }

        public DispReg DispReg
        {
            get { return dispReg; }
            set
            {
                dispReg = value;
                OnPropertyChanged(nameof(DispReg));
            }
        }
        public EsenzioneDM EsenzioneDM
        {
            get { return m_EsenzioneDM; }
            set { m_EsenzioneDM = value; OnPropertyChanged(nameof(EsenzioneDM)); }
        }

        //Proprietà di appoggio , non appartenenti alla descrizione dell'oggetto FarmacoPrescrDM
        [JsonIgnore]
        public List<FarmacoMotivazioneDM> ListaFarmacoMotivazione
        {
            // Returns the very list instance given to the constructor, which may be null; with no
            // setter, that constructor is the only place it is assigned. ListaEsenzioniAmmesse
            // below works the same way.
            get
            {
                return listaFarmacoMotivazione;
            }
        }
        [JsonIgnore]
        public List<EsenzioneDM> ListaEsenzioniAmmesse
        {
            get
            {
                return listaEsenzioniAmmesse;
            }
        }
        [JsonIgnore]
        public string DescrCompletaGruppoEquivalenza
        {
            // Joins the trimmed code in brackets and the trimmed description, treating null and
            // whitespace as absent: code " G1 " with description "Desc " gives "[G1] Desc", only
            // the code gives "[G1] " with a trailing space, only the description gives "Desc", and
            // neither gives an empty string, never null.
            get
            {
                string descrCompleta = "";
                if (!string.IsNullOrWhiteSpace(CodGruppoEquival))
                {
                    descrCompleta = "[" + CodGruppoEquival.Trim() + "] ";
                }
                if (!string.IsNullOrWhiteSpace(DescrGruppoEquival))
                {
                    descrCompleta += DescrGruppoEquival.Trim();
                }
                return descrCompleta;
            }
        }
        [JsonIgnore]
        public string DescrCompletaATC
        {
            // Same composition as DescrCompletaGruppoEquivalenza, using CodATC and DescrATC
            // instead.
            get
            {
                string descrCompleta = "";
                if (!string.IsNullOrWhiteSpace(CodATC))
                {
                    descrCompleta = "[" + CodATC.Trim() + "] ";
                }
                if (!string.IsNullOrWhiteSpace(DescrATC))
                {
                    descrCompleta += DescrATC.Trim();
                }
                return descrCompleta;
            }
        }
        /// <summary>
        /// Starts at 2 from the constructor; as a JsonIgnore member it is not written to JSON.
        /// </summary>
        [JsonIgnore]
        public int QuantitaMaxPrescrivibile { get; set; }		//definisce il controllo del numero di confezioni massimo che si possono prescrivere

        public FarmacoPrescrDM(FarmacoDM farmacoDM, List<FarmacoMotivazioneDM> listaFarmacoMotivazione, List<FarmacoNota> listaFarmacoNote, List<EsenzioneDM> listaEsenzioniAmmesse)
        {
            QuantitaPrescritta = 1;
            QuantitaMaxPrescrivibile = 2;
            this.listaFarmacoMotivazione = listaFarmacoMotivazione;
            // Index 0 of ListaNote is an entry with null CodNota and empty DescrNota, placed
            // before the supplied notes, so three notes passed in give a four-item list and a null
            // list gives only that entry.
            ListaNote = new List<FarmacoNota>();
            ListaNote.Add(new FarmacoNota()
            {
                CodNota = null,
                DescrNota = ""
            });
            if (listaFarmacoNote != null)
            {
                listaFarmacoNote.ForEach(l =>
                {
                    ListaNote.Add(l);
                });
            }
            // ListaDispReg is built the same way: a leading entry with null ids and empty
            // Descrizione, then the items of farmacoDM.ListaDispReg in order; when farmacoDM or
            // its list is null only the leading entry remains.
            ListaDispReg = new List<DispReg>();
            ListaDispReg.Add(new DispReg()
            {
                IdRDDR = null,
                CodiceProd = null,
                ValoreDM = null,
                Descrizione = ""
            });
            if (farmacoDM != null && farmacoDM.ListaDispReg != null)
            {
                farmacoDM.ListaDispReg.ForEach(l =>
                {
                    ListaDispReg.Add(l);
                });
            }
            this.listaEsenzioniAmmesse = listaEsenzioniAmmesse;
            // Only these eight fields are taken from farmacoDM; with a null farmacoDM they are
            // left unset here, while the lists and quantities are still prepared.
            if (farmacoDM != null)
            {
                IdFarm = farmacoDM.IdFarm;
                Classe = farmacoDM.Classe;
                CodATC = farmacoDM.CodATC;
                CodGruppoEquival = farmacoDM.CodGruppoEquival;
                CodProdPrest = farmacoDM.CodProdPrest;
                DescrATC = farmacoDM.DescrATC;
                DescrGruppoEquival = farmacoDM.DescrGruppoEquival;
                DescrProdPrest = farmacoDM.DescrProdPrest;
            }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so callers can notify for any name; it does nothing when no handler is attached.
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
