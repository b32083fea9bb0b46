/*
 * Holds data carriers for recording delivered services on a prescription: facility filters, a
 * success/message reply, a service-to-Branca pair, single delivered service lines, a specialty
 * with a combined label, and a request bundling delivered and undelivered lines.
 * FiltriStruttureErogatrici and PrestErogDM implement INotifyPropertyChanged themselves so views
 * can bind to them. The other classes are plain auto-property holders. RicettaPrestErogDM gathers
 * PrestErogDM items into two lists. Members marked JsonIgnore are left out when Newtonsoft.Json
 * serializes the object.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class FiltriStruttureErogatrici : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// The backing values are private auto-properties, not fields. Each public wrapper raises
        /// PropertyChanged on every set, even when the new value equals the old one.
        /// </summary>
        private System.Nullable<int> idCentro { get; set; }
        public System.Nullable<int> IdCentro { get { return idCentro; } set { this.idCentro = value; OnPropertyChanged("IdCentro"); } }
        private string codStruttura { get; set; }
        public string CodStruttura { get { return codStruttura; } set { this.codStruttura = value; OnPropertyChanged("CodStruttura"); } }
        private string struttura { get; set; }
        public string Struttura { get { return struttura; } set { this.struttura = value; OnPropertyChanged("Struttura"); } }
        private string attiva { get; set; }
        public string Attiva { get { return attiva; } set { this.attiva = value; OnPropertyChanged("Attiva"); } }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name exactly as passed, without checking that a
        /// property of that name exists. Nothing is raised when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string info) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }

    public class GenericResponseDM
    {
        public bool IsOK { get; set; }

        public string Message { get; set; }
    }

    public class PrestBrancheAffini
    {
        public int IdPrestDema { get; set; }

        public string Branca { get; set; }
    }

    public class PrestErogDM : System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        private bool m_Selezionata;

        /// <summary>
        /// JsonIgnore keeps this selection state out of serialized payloads, so a deserialized item
        /// always starts with Selezionata false.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool Selezionata
        {
            get { return m_Selezionata; }
            set { this.m_Selezionata = value; OnPropertyChanged("Selezionata"); }
        }

        /// <summary>
        /// Descrizione, DescrProdPrest, CodProdPrest, DescrTestoLiberoNote, TipoAccesso,
        /// QuantitaPrescritta, NumSedutePrescr and IdRDPD are plain auto-properties, so setting
        /// them raises no notification.
        /// </summary>
        public string Descrizione { get; set; }

        public string DescrProdPrest { get; set; }

        private string m_Branca;

        public string Branca { get { return m_Branca; } set { m_Branca = value; OnPropertyChanged("Branca"); } }

        private string m_CodCatalogoPrescr;

        public string CodCatalogoPrescr { get { return m_CodCatalogoPrescr; } set { m_CodCatalogoPrescr = value; OnPropertyChanged("CodCatalogoPrescr"); } }

        public string CodProdPrest { get; set; }

        private string m_Tariffa;

        public string Tariffa { get { return m_Tariffa; } set { m_Tariffa = value; OnPropertyChanged("Tariffa"); } }

        public string DescrTestoLiberoNote { get; set; }

        public TipoAccesso? TipoAccesso { get; set; }

        public int QuantitaPrescritta { get; set; }

        private double m_QuantitaErogata;

        /// <summary>
        /// QuantitaErogata is a double while QuantitaPrescritta is an int, so a fractional
        /// delivered amount can be stored but not a fractional prescribed one.
        /// </summary>
        public double QuantitaErogata { get { return m_QuantitaErogata; } set { m_QuantitaErogata = value; OnPropertyChanged("QuantitaErogata"); } }

        public int? NumSedutePrescr { get; set; }

        public int? IdRDPD { get; set; }

        private bool m_IsAssociaPrestCatReg;

        /// <summary>
        /// Like Selezionata, this flag is not serialized and comes back false after
        /// deserialization.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsAssociaPrestCatReg
        {
            get { return m_IsAssociaPrestCatReg; }
            set { m_IsAssociaPrestCatReg = value; OnPropertyChanged("IsAssociaPrestCatReg"); }
        }

        #endregion

        #region Constructors

        public PrestErogDM()
        {
            // A new line starts with a delivered quantity of 1. When Newtonsoft.Json deserializes
            // a payload that carries QuantitaErogata, that value overwrites the 1 after the
            // constructor runs.
            this.QuantitaErogata = 1;
        }

        #endregion

        #region INotifyPropertyChange implementation

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }

    public class RicettaDemaSpecMedico
    {
        public string CodSpecializzazione { get; set; }

        public string DescrSpecializzazione { get; set; }

        /// <summary>
        /// Computed and not serialized. It joins the trimmed code and trimmed description with " -
        /// " only when both are non-blank. For example, " 07 " and "Cardiologia " give "07 -
        /// Cardiologia", a blank code gives just "Cardiologia", and both blank give an empty
        /// string.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DescrCompleta
        {
            get
            {
                string descrTempCompleta = "";

                if (!string.IsNullOrWhiteSpace(this.CodSpecializzazione))
                    descrTempCompleta = this.CodSpecializzazione.Trim();

                if (!string.IsNullOrWhiteSpace(this.DescrSpecializzazione))
                {
                    // Checks the partial result instead of the code itself, because a
                    // whitespace-only code left the result empty and must not produce a leading
                    // separator.
                    if (!string.IsNullOrWhiteSpace(descrTempCompleta))
                        descrTempCompleta += " - ";

                    descrTempCompleta += this.DescrSpecializzazione.Trim();
                }

                return descrTempCompleta;
            }
        }
    }

    public class RicettaPrestErogDM
    {
        public int? IdRDP { get; set; }

        public int? IdAna { get; set; }

        public string TipoErogazioneSpec { get; set; }

        public int? IdRDE { get; set; }

        /// <summary>
        /// Neither list is created by this class, so callers must assign both before adding items
        /// or iterating.
        /// </summary>
        public List<PrestErogDM> ListaPrestazioni { get; set; }

        public List<PrestErogDM> ListaPrestazioniNonErogate { get; set; }

        public string TipoOperazione { get; set; }

        /// <summary>
        /// Flag: Indica se l'erogazione non sia stat effettuata una tantum
        /// </summary>
        public int ErogaDiff { get; set; }

        /// <summary>
        /// Flag: Indica se è stata annullata l'erogazione
        /// </summary>
        public int AnnullatoErogato { get; set; }
    }
}
