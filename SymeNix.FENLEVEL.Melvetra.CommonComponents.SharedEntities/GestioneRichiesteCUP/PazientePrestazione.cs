/*
 * Flattens patient identity fields and booked-service fields into one object and exposes it to
 * bound views through INotifyPropertyChanged. Only NuovoInserimento, the three Chk flags and the
 * three state properties (StatoNRE, StatoRichiestaPrestaz, StatoErogatoRefertata) raise
 * PropertyChanged from their setters. Every other property is a plain auto-property, so a view
 * sees changes to it only when it rereads the value. DatiPaziente, DescrCompletaCupUnitaErogante
 * and DescrPrioritaCompleta are rebuilt from other fields on each read and cache nothing. The
 * static GetStato turns a request state and an erogato value into a short status code.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP
{
    public class PazientePrestazione : INotifyPropertyChanged
    {
        public PazientePrestazione() { }

        public int? IdAna { get; set; }

        public string Cognome { get; set; }

        public string Nome { get; set; }

        public DateTime? DDN { get; set; }

        public string Sesso { get; set; }

        public string EstCodAna { get; set; }

        public short GesMultiCentro { get; set; }

        public int? IdCentroPaziente { get; set; }

        public int? IdCentroPrestazione { get; set; }

        private int m_NuovoInserimento;
        /// <summary>
        /// This is one of the few properties that notify bound views. The setter raises
        /// PropertyChanged even when the value is unchanged.
        /// </summary>
        public int NuovoInserimento
        {
            get { return m_NuovoInserimento; }
            set { m_NuovoInserimento = value; OnPropertyChanged("NuovoInserimento"); }
        }

        /// <summary>
        /// GetDatiPaziente rebuilds this on every read, and it is never announced through
        /// PropertyChanged, so a bound view refreshes it only when it rereads. It is not marked
        /// JsonIgnore, so Json.NET writes it out; with no setter, it is not read back.
        /// </summary>
        public string DatiPaziente
        {
            get { return GetDatiPaziente(); }
        }

        public string CodFiscale { get; set; }

        public string CodiceSTP { get; set; }

        public string TesseraTEAM { get; set; }

        public string SiglaNazioneTEAM { get; set; }

        public string CodComune { get; set; }

        public string CodComuneD { get; set; }

        private bool m_chk0;
        public bool Chk0
        {
            get { return m_chk0; }
            set { m_chk0 = value; OnPropertyChanged("Chk0"); }
        }

        private bool m_chkPresaCarico;
        public bool ChkPresaCarico
        {
            get { return m_chkPresaCarico; }
            set { m_chkPresaCarico = value; OnPropertyChanged("ChkPresaCarico"); }
        }

        private bool m_chkCambiaStato;
        public bool ChkCambiaStato
        {
            get { return m_chkCambiaStato; }
            set { m_chkCambiaStato = value; OnPropertyChanged("ChkCambiaStato"); }
        }

        public int? IdCP { get; set; }

        public int? IdCPD { get; set; }

        public int? IdPrest { get; set; }

        public string EstCodPren { get; set; }

        public string PatientClass { get; set; }

        public DateTime? DataApp { get; set; }

        public short? OrarioApp { get; set; }

        public string CodPrest { get; set; }

        public string Prestazione { get; set; }

        public string CodPrestSISS { get; set; }

        public string PrestazioneSISS { get; set; }

        public string DescrPrestEstesa { get; set; }

        public string IUP { get; set; }

        public string RUR { get; set; }

        public string NRE { get; set; }

        public string QuesitoDiagnostico { get; set; }

        private enumEsitoBloccoNRE? m_esitoBloccoNRE;
        public enumEsitoBloccoNRE? StatoNRE
        {
            get { return m_esitoBloccoNRE; }
            set { m_esitoBloccoNRE = value; OnPropertyChanged("StatoNRE"); }
        }

        /// <summary>
        /// A plain auto-property, so changing it raises no notification, although GetStato pairs it
        /// with StatoRichiestaPrestaz.
        /// </summary>
        public enumErogatoPrest Erogato { get; set; }

        private enumStatoRichPrestaz m_StatoRichiestaPrestaz;
        public enumStatoRichPrestaz StatoRichiestaPrestaz
        {
            get { return m_StatoRichiestaPrestaz; }
            set { m_StatoRichiestaPrestaz = value; OnPropertyChanged("StatoRichiestaPrestaz"); }
        }

        public string CodPresidioBloccoNRE { get; set; }

        public string TipoAccesso { get; set; }

        public string CriterioErogabilita { get; set; }

        public string BrancaCUP { get; set; }

        public string Priorita { get; set; }

        public string CodQuesitoDiagnostico { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Joins the trimmed surname, name, short date (current culture), fiscal code and bracketed
        /// external code, skipping blank parts and separating them by two spaces. Cognome "X", Nome
        /// "Y", no date, no fiscal code and EstCodAna "7" give "X  Y  (7)". With a blank Cognome,
        /// the result starts with two spaces.
        /// </summary>
        private string GetDatiPaziente()
        {
            string retval = "";
            if (!String.IsNullOrWhiteSpace(this.Cognome))
                retval = retval + this.Cognome.Trim();
            if (!String.IsNullOrWhiteSpace(this.Nome))
                retval = retval + "  " + this.Nome.Trim();
            if (this.DDN.HasValue)
                retval = retval + "  " + this.DDN.Value.ToShortDateString();
            if (!String.IsNullOrWhiteSpace(this.CodFiscale))
                retval = retval + "  " + this.CodFiscale.Trim();
            if (!String.IsNullOrWhiteSpace(this.EstCodAna))
                retval = retval + "  (" + this.EstCodAna.Trim() + ")";
            return retval;
        }

        /// <summary>
        /// The first three cases give "CM" when erogato is Si and "OC" otherwise, and erogato
        /// matters only there. The three Annullata states give "OC", the two PresaInCarico states
        /// give "IP", UndoPresaInCarico gives "UIP" and Default gives "P". Any other member gives
        /// an empty string.
        /// </summary>
        public static string GetStato(enumStatoRichPrestaz stato, enumErogatoPrest erogato)
        {
            switch (stato)
            {
                case enumStatoRichPrestaz.SchedulataPresaInCaricoDaRefertare:
                case enumStatoRichPrestaz.SchedulataDaRefertare:
                case enumStatoRichPrestaz.Refertata:
                    if (erogato == enumErogatoPrest.Si)
                        return "CM";
                    return "OC";
                case enumStatoRichPrestaz.UndoPresaInCarico:
                    return "UIP";
                case enumStatoRichPrestaz.SchedulatoPresaInCaricoAnnullata:
                case enumStatoRichPrestaz.SchedulataAnnullata:
                case enumStatoRichPrestaz.Annullata:
                    return "OC";
                case enumStatoRichPrestaz.PresaInCaricoComunicato:
                case enumStatoRichPrestaz.SchedulatoPresaInCarico:
                    return "IP";
                case enumStatoRichPrestaz.Default:
                    return "P";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Json.NET skips this property both when writing and when reading, as it does the other
        /// JsonIgnore members below.
        /// </summary>
        [JsonIgnore]
        public int? IndexAnonym { get; set; }

        public string CodCupUnitaErogante { get; set; }

        public string DescrCupUnitaErogante { get; set; }

        public string DescrPriorita { get; set; }

        /// <summary>
        /// Trims code and description and joins them with one space only when both are present.
        /// "01" and "Lab" give "01 Lab"; a blank code gives "Lab" with no leading space.
        /// </summary>
        [JsonIgnore]
        public string DescrCompletaCupUnitaErogante
        {
            get
            {
                string retval = "";
                if (!String.IsNullOrWhiteSpace(this.CodCupUnitaErogante))
                    retval = this.CodCupUnitaErogante.Trim();
                if (!String.IsNullOrWhiteSpace(this.DescrCupUnitaErogante))
                {
                    if (retval != "")
                        retval = retval + " ";
                    retval = retval + this.DescrCupUnitaErogante.Trim();
                }
                return retval;
            }
        }

        /// <summary>
        /// Applies the same joining rule as above to Priorita and DescrPriorita.
        /// </summary>
        [JsonIgnore]
        public string DescrPrioritaCompleta
        {
            get
            {
                string retval = "";
                if (!String.IsNullOrWhiteSpace(this.Priorita))
                    retval = this.Priorita.Trim();
                if (!String.IsNullOrWhiteSpace(this.DescrPriorita))
                {
                    if (retval != "")
                        retval = retval + " ";
                    retval = retval + this.DescrPriorita.Trim();
                }
                return retval;
            }
        }

        private enumErogatoPrest? m_StatoErogatoRefertata;
        [JsonIgnore]
        public enumErogatoPrest? StatoErogatoRefertata
        {
            get { return m_StatoErogatoRefertata; }
            set { m_StatoErogatoRefertata = value; OnPropertyChanged("StatoErogatoRefertata"); }
        }

        #region Event Handler
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public and called by every notifying setter. With no handler attached it does nothing;
        /// otherwise it raises the event with the given name, which must match the property name
        /// for bindings to refresh.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
