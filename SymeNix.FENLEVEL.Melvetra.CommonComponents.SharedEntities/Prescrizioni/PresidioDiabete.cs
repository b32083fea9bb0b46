/*
 * Describes one product entry as a bindable model in which every setter stores its value and then
 * raises a notification named after the property. Several members share names with
 * PrescrizionePresidio, such as Codice, IdProdotto, Descrizione, Confezione and CodiceATC, but
 * nothing in this code copies values between the two. There is no constructor, so each member
 * starts at its type's default: strings and nullables null, IdProdotto 0 and Preferito false.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{

    public class PresidioDiabete : BaseModel
    {

        private string m_Codice;

        private int m_IdProdotto;

        private string m_Descrizione;

        /// <summary>
        /// Visibile and Annullato are nullable shorts rather than bools, so each can be null or any
        /// short value; this class gives no meaning to particular values and checks none.
        /// </summary>
        private short? m_Visibile;

        /// <summary>
        /// Prezzo and Costo are separate nullable doubles; here neither is derived from the other
        /// or from Confezione.
        /// </summary>
        private double? m_Prezzo;

        private int? m_Confezione;

        private double? m_Costo;

        private string m_CentroCosto;

        private int? m_Giacenza;

        private int? m_LottoMinimo;

        private string m_CodiceATC;

        private string m_Commercio;

        private short? m_Annullato;

        private DateTime? m_DataAgg;

        private int? m_IdCat;

        private int? m_IdTipo;

        private string m_CodFarmaco;

        private string m_TipoFarmaco;

        private string m_CodDitta;

        /// <summary>
        /// String is the System alias of string, so Ditta has the same type as CodDitta.
        /// </summary>
        private String m_Ditta;

        /// <summary>
        /// Plain bool, not nullable, so it is false on a new instance and cannot be left unset.
        /// </summary>
        private bool m_Preferito;


        public string Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged("Codice"); }
        }

        public int IdProdotto
        {
            get { return m_IdProdotto; }
            set { m_IdProdotto = value; OnPropertyChanged("IdProdotto"); }
        }

        public string Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        public short? Visibile
        {
            get { return m_Visibile; }
            set { m_Visibile = value; OnPropertyChanged("Visibile"); }
        }

        public double? Prezzo
        {
            get { return m_Prezzo; }
            set { m_Prezzo = value; OnPropertyChanged("Prezzo"); }
        }

        public int? Confezione
        {
            get { return m_Confezione; }
            set { m_Confezione = value; OnPropertyChanged("Confezione"); }
        }

        public double? Costo
        {
            get { return m_Costo; }
            set { m_Costo = value; OnPropertyChanged("Costo"); }
        }

        public string CentroCosto
        {
            get { return m_CentroCosto; }
            set { m_CentroCosto = value; OnPropertyChanged("CentroCosto"); }
        }

        public int? Giacenza
        {
            get { return m_Giacenza; }
            set { m_Giacenza = value; OnPropertyChanged("Giacenza"); }
        }

        public int? LottoMinimo
        {
            get { return m_LottoMinimo; }
            set { m_LottoMinimo = value; OnPropertyChanged("LottoMinimo"); }
        }

        public string CodiceATC
        {
            get { return m_CodiceATC; }
            set { m_CodiceATC = value; OnPropertyChanged("CodiceATC"); }
        }

        public string Commercio
        {
            get { return m_Commercio; }
            set { m_Commercio = value; OnPropertyChanged("Commercio"); }
        }

        public short? Annullato
        {
            get { return m_Annullato; }
            set { m_Annullato = value; OnPropertyChanged("Annullato"); }
        }

        /// <summary>
        /// Nullable, so it stays null until a date is assigned; nothing here updates it when other
        /// members change.
        /// </summary>
        public DateTime? DataAgg
        {
            get { return m_DataAgg; }
            set { m_DataAgg = value; OnPropertyChanged("DataAgg"); }
        }

        public int? IdCat
        {
            get { return m_IdCat; }
            set { m_IdCat = value; OnPropertyChanged("IdCat"); }
        }

        public int? IdTipo
        {
            get { return m_IdTipo; }
            set { m_IdTipo = value; OnPropertyChanged("IdTipo"); }
        }

        public string CodFarmaco
        {
            get { return m_CodFarmaco; }
            set { m_CodFarmaco = value; OnPropertyChanged("CodFarmaco"); }
        }

        public string TipoFarmaco
        {
            get { return m_TipoFarmaco; }
            set { m_TipoFarmaco = value; OnPropertyChanged("TipoFarmaco"); }
        }

        public string CodDitta
        {
            get { return m_CodDitta; }
            set { m_CodDitta = value; OnPropertyChanged("CodDitta"); }
        }

        public String Ditta
        {
            get { return m_Ditta; }
            set { m_Ditta = value; OnPropertyChanged("Ditta"); }
        }

        public bool Preferito
        {
            get { return m_Preferito; }
            set { m_Preferito = value; OnPropertyChanged("Preferito"); }
        }
    }
}
