/*
 * Holds one data row for indicator statistics, together with an equality comparer that matches
 * rows by IdAna alone. Each property setter stores its value and passes the property name to
 * OnPropertyChanged from BaseModel. With the comparer, LINQ set operations such as Distinct yield
 * one row per IdAna, whatever the other values hold.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	public class IndicatoreDato : BaseModel
	{
		private int m_IdAna;
		public int IdAna
		{
			get { return m_IdAna; }
			set { m_IdAna = value; OnPropertyChanged("IdAna"); }
		}

		private int m_TipoDiabete;
		public int TipoDiabete
		{
			get { return m_TipoDiabete; }
			set { m_TipoDiabete = value; OnPropertyChanged("TipoDiabete"); }
		}

		private double? m_Valore;
		public double? Valore
		{
			get { return m_Valore; }
			set { m_Valore = value; OnPropertyChanged("Valore"); }
		}

		private double? m_Press1;
		public double? Press1
		{
			get { return m_Press1; }
			set { m_Press1 = value; OnPropertyChanged("Press1"); }
		}

		private double? m_Press2;
		public double? Press2
		{
			get { return m_Press2; }
			set { m_Press2 = value; OnPropertyChanged("Press2"); }
		}

		private DateTime? m_Data;
		public DateTime? Data
		{
			get { return m_Data; }
			set { m_Data = value; OnPropertyChanged("Data"); }
		}

		private String m_Sesso;
		public String Sesso
		{
			get { return m_Sesso; }
			set { m_Sesso = value; OnPropertyChanged("Sesso"); }
		}

		/// <summary>
		/// Not nullable, unlike Data and DataCol, so an unset DDN reads as DateTime.MinValue; the
		/// same holds for DataPrimaVisita and DataPrimaTerapia.
		/// </summary>
		private DateTime m_DDN;
		public DateTime DDN
		{
			get { return m_DDN; }
			set { m_DDN = value; OnPropertyChanged("DDN"); }
		}

		/// <summary>
		/// RangeMax and RangeMin are floats that default to 0 when never set, so a zero range and
		/// an unset range look the same.
		/// </summary>
		private float m_RangeMax;
		public float RangeMax
		{
			get { return m_RangeMax; }
			set { m_RangeMax = value; OnPropertyChanged("RangeMax"); }
		}

		private float m_RangeMin;
		public float RangeMin
		{
			get { return m_RangeMin; }
			set { m_RangeMin = value; OnPropertyChanged("RangeMin"); }
		}

		/// <summary>
		/// m_Altezza and m_Peso are public fields, so code that writes them directly skips the
		/// OnPropertyChanged call that the properties make.
		/// </summary>
		public float m_Altezza;
		public float Altezza
		{
			get { return m_Altezza; }
			set { m_Altezza = value; OnPropertyChanged("Altezza"); }
		}

		public float m_Peso;
		public float Peso
		{
			get { return m_Peso; }
			set { m_Peso = value; OnPropertyChanged("Peso"); }
		}

		/// <summary>
		/// Fumatore is a nullable int, so null stays apart from every coded value, 0 included.
		/// </summary>
		private int? m_Fumatore;
		public int? Fumatore
		{
			get { return m_Fumatore; }
			set { m_Fumatore = value; OnPropertyChanged("Fumatore"); }
		}

		private int m_IdCodice;
		public int IdCodice
		{
			get { return m_IdCodice; }
			set { m_IdCodice = value; OnPropertyChanged("IdCodice"); }
		}

		private DateTime m_DataPrimaVisita;
		public DateTime DataPrimaVisita
		{
			get { return m_DataPrimaVisita; }
			set { m_DataPrimaVisita = value; OnPropertyChanged("DataPrimaVisita"); }
		}

		private DateTime m_DataPrimaTerapia;
		public DateTime DataPrimaTerapia
		{
			get { return m_DataPrimaTerapia; }
			set { m_DataPrimaTerapia = value; OnPropertyChanged("DataPrimaTerapia"); }
		}

		private int m_DiffDate;
		public int DiffDate
		{
			get { return m_DiffDate; }
			set { m_DiffDate = value; OnPropertyChanged("DiffDate"); }
		}

		private int m_IdFarm;
		public int IdFarm
		{
			get { return m_IdFarm; }
			set { m_IdFarm = value; OnPropertyChanged("IdFarm"); }
		}

		private string m_Descr;
		public string Descr
		{
			get { return m_Descr; }
			set { m_Descr = value; OnPropertyChanged("Descr"); }
		}

		private DateTime? m_DataCol;
		public DateTime? DataCol
		{
			get { return m_DataCol; }
			set { m_DataCol = value; OnPropertyChanged("DataCol"); }
		}

		private double? m_Colesterolo;
		public double? Colesterolo
		{
			get { return m_Colesterolo; }
			set { m_Colesterolo = value; OnPropertyChanged("Colesterolo"); }
		}

		private double? m_HDL;
		public double? HDL
		{
			get { return m_HDL; }
			set { m_HDL = value; OnPropertyChanged("HDL"); }
		}

		private double? m_Trigliceridi;
		public double? Trigliceridi
		{
			get { return m_Trigliceridi; }
			set { m_Trigliceridi = value; OnPropertyChanged("Trigliceridi"); }
		}

		private int m_TipoIns;
		public int TipoIns
		{
			get { return m_TipoIns; }
			set { m_TipoIns = value; OnPropertyChanged("TipoIns"); }
		}

		public IndicatoreDato()
		{
		}
	}

	/// <summary>
	/// Classe necessaria per effettuare la distinct Linq su IndicatoriDato.
	/// </summary>
	public class IndicatoreDatoComparer : IEqualityComparer<IndicatoreDato>
	{
		/// <summary>
		/// Two nulls count as equal, and one null against a row counts as different; otherwise only
		/// IdAna is compared, so rows with equal IdAna are equal even when every other value
		/// differs.
		/// </summary>
		public bool Equals(IndicatoreDato item1, IndicatoreDato item2)
		{
			if (item1 == null && item2 == null)
				return true;
			else if ((item1 != null && item2 == null) || (item1 == null && item2 != null))
				return false;
			else
				return item1.IdAna.Equals(item2.IdAna);
		}

		/// <summary>
		/// Returns IdAna itself as the hash, matching Equals so that equal rows always share a
		/// bucket; a row with IdAna 7 hashes to 7.
		/// </summary>
		public int GetHashCode(IndicatoreDato item)
		{
			return item.IdAna;
		}
	}
}
