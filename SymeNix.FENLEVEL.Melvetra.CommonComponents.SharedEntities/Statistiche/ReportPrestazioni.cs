/*
 * Holds one row of a report: IdAna, Nome and Cognome, CodUSL, a date, IdPrest and IdCosto, counts,
 * Codice and Descrizione, a login, a TipoDiabete code with its text, CampiStampa and three boolean
 * Is...Checked flags. Each setter stores its value and passes the property name to
 * OnPropertyChanged from BaseModel. Nominativo and DescrizioneEstesa instead build their text from
 * other properties on each read.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class ReportPrestazioni : BaseModel
	{
		private int m_IdAna;
		public int IdAna
		{
			get { return m_IdAna; }
			set { m_IdAna = value; OnPropertyChanged("IdAna"); }
		}

        private string m_Nome;
        public string Nome
        {
            get { return m_Nome; }
            set { m_Nome = value; OnPropertyChanged("Nome"); }
        }

        private string m_Cognome;
        public string Cognome
        {
            get { return m_Cognome; }
            set { m_Cognome = value; OnPropertyChanged("Cognome"); }
        }

        private string m_Nominativo;
		public string Nominativo
		{
			// Built from Nome and Cognome on each read, so Nome A with Cognome B gives "A B", and
			// a null part counts as empty, leaving a lone space. Changing Nome or Cognome notifies
			// only those names.
			get { return Nome + " " + Cognome; }
			set { m_Nominativo = value; OnPropertyChanged("Nominativo"); }
		}

        private string m_CodUSL;
        public string CodUSL
        {
            get { return m_CodUSL; }
            set { m_CodUSL = value; OnPropertyChanged("CodUSL"); }
        }

		private DateTime? m_Data;

		public DateTime? Data
		{
			get { return m_Data; }
			set { m_Data = value; OnPropertyChanged("Data"); }
		}

		private int m_IdPrest;
		public int IdPrest
		{
			get { return m_IdPrest; }
			set { m_IdPrest = value; OnPropertyChanged("IdPrest"); }
		}

		/// <summary>
		/// IdCosto and Conteggio are nullable, so a missing cost id or count stays null instead of
		/// 0.
		/// </summary>
		private int? m_IdCosto;
		public int? IdCosto
		{
			get { return m_IdCosto; }
			set { m_IdCosto = value; OnPropertyChanged("IdCosto"); }
		}

        private int? m_Conteggio;
		public int? Conteggio
		{
			get { return m_Conteggio; }
			set { m_Conteggio = value; OnPropertyChanged("Conteggio"); }
        }
        private string m_Codice;
		public string Codice
		{
			get { return m_Codice; }
			set { m_Codice = value; OnPropertyChanged("Codice"); }
		}

		private string m_Descrizione;
		public string Descrizione
		{
			get { return m_Descrizione; }
			set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
		}

        private string m_DescrizioneEstesa;
        public string DescrizioneEstesa
        {
            // Built on each read from Descrizione and Codice, so description X with code 12 reads
            // "X [12]"; changing Descrizione or Codice notifies only those names, not
            // DescrizioneEstesa.
            get { return Descrizione + " [" + Codice + "]"; }
            set { m_DescrizioneEstesa = value; OnPropertyChanged("DescrizioneEstesa"); }
        }

		private string m_Login;
		public string Login
		{
			get { return m_Login; }
			set { m_Login = value; OnPropertyChanged("Login"); }
		}

		/// <summary>
		/// Numero is a plain int that defaults to 0 when never set, unlike the nullable Conteggio.
		/// </summary>
		private int m_Numero;
		public int Numero
		{
			get { return m_Numero; }
			set { m_Numero = value; OnPropertyChanged("Numero"); }
		}

        private int m_TipoDiabete;
		public int TipoDiabete
		{
			get { return m_TipoDiabete; }
			set { m_TipoDiabete = value; OnPropertyChanged("TipoDiabete"); }
        }
        private string m_TipoDiabeteStr;
		public string TipoDiabeteStr
		{
			get { return m_TipoDiabeteStr; }
			set { m_TipoDiabeteStr = value; OnPropertyChanged("TipoDiabeteStr"); }
		}

        private string m_CampiStampa;
        public string CampiStampa
        {
            get { return m_CampiStampa; }
            set { m_CampiStampa = value; OnPropertyChanged("CampiStampa"); }
        }

		/// <summary>
		/// The three Is...Checked flags default to false, and each one notifies only under its own
		/// name.
		/// </summary>
		private bool m_IsPrescrizioneChecked;
		public bool IsPrescrizioneChecked
		{
			get { return m_IsPrescrizioneChecked; }
			set { m_IsPrescrizioneChecked = value; OnPropertyChanged("IsPrescrizioneChecked"); }
		}

		private bool m_IsPazienteChecked;
		public bool IsPazienteChecked
		{
			get { return m_IsPazienteChecked; }
			set { m_IsPazienteChecked = value; OnPropertyChanged("IsPazienteChecked"); }
		}

		private bool m_IsPrestazioneChecked;
		public bool IsPrestazioneChecked
		{
			get { return m_IsPrestazioneChecked; }
			set { m_IsPrestazioneChecked = value; OnPropertyChanged("IsPrestazioneChecked"); }
		}
    }
}
