/*
 * Holds one statistics condition: a localized enum-and-text pair and up to two operand values.
 * Read-only properties derive the key, the label and text forms of those values on each read, so
 * they never go stale but raise no notification of their own.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Xml.Serialization;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	public class Controllo : BaseModel
	{
		private KeyValuePair<Enum, string> m_CondizioneLocalizzata;

		public Controllo()
		{

		}

		public KeyValuePair<Enum, string> CondizioneLocalizzata
		{
			get
			{
				return m_CondizioneLocalizzata;
			}
			set
			{
				m_CondizioneLocalizzata = value;
				OnPropertyChanged("CondizioneLocalizzata");
			}
		}

		/// <summary>
		/// Casts the pair's key to CondizioniStat, so CondizioneLocalizzata must be set first with
		/// a key of that enum type; the default pair's null key, or another enum type, makes the
		/// cast throw.
		/// </summary>
		public CondizioniStat Chiave
		{
			get { return (CondizioniStat)CondizioneLocalizzata.Key; }
		}

		public String Descrizione
		{
			get { return CondizioneLocalizzata.Value; }
		}

		private object m_Valore1;
		public object Valore1
		{
			get { return m_Valore1; }
			set { m_Valore1 = value; OnPropertyChanged("Valore1"); }
		}

		private object m_Valore2;
		public object Valore2
		{
			get { return m_Valore2; }
			set { m_Valore2 = value; OnPropertyChanged("Valore2"); }
		}

		public String ValoreDouble1
		{
			// Turns commas into dots, so a value printed as 3,5 under a comma-decimal culture
			// reads 3.5; null gives an empty string.
			get { return m_Valore1 != null ? m_Valore1.ToString().Replace(',', '.') : String.Empty; }
		}

		public String ValoreDouble2
		{
			get { return m_Valore2 != null ? m_Valore2.ToString().Replace(',', '.') : String.Empty; }
		}

		private int m_MaxLength;
		/// <summary>
		/// Lunghezza massima caratteri ammessi
		/// </summary>
		public int MaxLength
		{
			get { return m_MaxLength; }
			set { m_MaxLength = value; OnPropertyChanged("MaxLength"); }
		}

		public String ValoreData1
		{
			// Only a boxed DateTime yields text, as yyyyMMdd with no separators; null or any other
			// type yields an empty string.
			get { return m_Valore1 != null && (m_Valore1 is DateTime) ? ((DateTime)m_Valore1).ToString("yyyyMMdd") : String.Empty; }
		}

		public String ValoreData2
		{
			get { return m_Valore2 != null && (m_Valore2 is DateTime) ? ((DateTime)m_Valore2).ToString("yyyyMMdd") : String.Empty; }
		}
	}
}
