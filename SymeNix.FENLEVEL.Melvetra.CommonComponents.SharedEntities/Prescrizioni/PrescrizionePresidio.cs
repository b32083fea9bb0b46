/*
 * Describes one prescribed supply as a bindable model: each setter stores its value and then
 * raises a notification named after the property through the inherited OnPropertyChanged. The
 * constructor sets Quantita, Durata and ValiditaPiano to 0 through their setters, so each raises a
 * notification at creation. Every other member keeps its default: nullable members and strings
 * start null, and Data starts at DateTime.MinValue until assigned.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class PrescrizionePresidio : BaseModel
    {
        private string m_Codice;
        private int m_IdProdotto;
        private string m_Descrizione;
        private int m_Quantita;
        private short? m_Durata;
        private string m_Posologia;
        private short m_ValiditaPiano;
        private int? m_IdStrumento;
        private int? m_Confezione;
        private int? m_Unita;
        private int? m_IdPeriodo;
        /// <summary>
        /// The explicit null matches the default that a nullable field already has.
        /// </summary>
        private DateTime? m_DataConsegna = null;
        private int? m_IdEvento;
        private string m_CodiceATC;
        /// <summary>
        /// The constructor does not set this, so it stays at default(DateTime), which is
        /// DateTime.MinValue, until assigned.
        /// </summary>
        private DateTime m_Data;

        public PrescrizionePresidio()
        {
            Quantita = 0;
            // Durata is nullable, yet a new instance holds 0 here rather than null, so a HasValue
            // test on a fresh instance is true.
            Durata = 0;
            ValiditaPiano = 0;

        }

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

        public int Quantita
        {
            get { return m_Quantita; }
            set { m_Quantita = value; OnPropertyChanged("Quantita"); }
        }

        /// <summary>
        /// Nullable short, so it holds null or a whole number from -32768 to 32767.
        /// </summary>
        public short? Durata
        {
            get { return m_Durata; }
            set { m_Durata = value; OnPropertyChanged("Durata"); }
        }

        public string Posologia
        {
            get { return m_Posologia; }
            set { m_Posologia = value; OnPropertyChanged("Posologia"); }
        }

        /// <summary>
        /// Not nullable, so unlike Durata it cannot be cleared to null; it starts at 0 from the
        /// constructor.
        /// </summary>
        public short ValiditaPiano
        {
            get { return m_ValiditaPiano; }
            set { m_ValiditaPiano = value; OnPropertyChanged("ValiditaPiano"); }
        }

        public int? IdStrumento
        {
            get { return m_IdStrumento; }
            set { m_IdStrumento = value; OnPropertyChanged("IdStrumento"); }
        }

        public int? Confezione
        {
            get { return m_Confezione; }
            set { m_Confezione = value; OnPropertyChanged("Confezione"); }
        }

        public int? Unita
        {
            get { return m_Unita; }
            set { m_Unita = value; OnPropertyChanged("Unita"); }
        }

        public int? IdPeriodo
        {
            get { return m_IdPeriodo; }
            set { m_IdPeriodo = value; OnPropertyChanged("IdPeriodo"); }
        }

        public DateTime? DataConsegna
        {
            get { return m_DataConsegna; }
            set { m_DataConsegna = value; OnPropertyChanged("DataConsegna"); }
        }

        public int? IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }

        /// <summary>
        /// Category code of the supply (the product's CodiceATC) and date of the prescription, as
        /// the LANLETRA extraction reads them.
        /// </summary>
        public string CodiceATC
        {
            get { return m_CodiceATC; }
            set { m_CodiceATC = value; OnPropertyChanged("CodiceATC"); }
        }

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
    }
}
