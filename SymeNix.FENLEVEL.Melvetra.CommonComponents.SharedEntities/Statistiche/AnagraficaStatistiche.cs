/*
 * Holds one row for statistics: IdAna, Nome, Cognome, the nullable DDN and GesMultiCentro, and a
 * linked RisultatoStatistiche. Each setter stores the value and then passes its property name to
 * OnPropertyChanged from BaseModel.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Xml.Serialization;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	public class AnagraficaStatistiche : BaseModel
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

		/// <summary>
		/// DDN is nullable, so a row without the value keeps null rather than DateTime.MinValue.
		/// </summary>
		private DateTime? m_DDN;
		public DateTime? DDN
		{
			get { return m_DDN; }
			set { m_DDN = value; OnPropertyChanged("DDN"); }
		}

		private short? m_GesMultiCentro;
		public short? GesMultiCentro
		{
			get { return m_GesMultiCentro; }
			set { m_GesMultiCentro = value; OnPropertyChanged("GesMultiCentro"); }
		}

		/// <summary>
		/// Only replacing the whole RisultatoStatistiche object goes through OnPropertyChanged
		/// here; changes made inside that object are not raised by this class.
		/// </summary>
		private RisultatoStatistiche m_RisultatoStatistiche;
		public RisultatoStatistiche RisultatoStatistiche
		{
			get { return m_RisultatoStatistiche; }
			set { m_RisultatoStatistiche = value; OnPropertyChanged("RisultatoStatistiche"); }
		}
	}
}
