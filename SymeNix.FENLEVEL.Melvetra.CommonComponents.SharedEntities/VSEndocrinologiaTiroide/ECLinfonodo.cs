/*
 * Holds one entry tied to an IdAna record. Numero and Operato raise change notifications through
 * OnPropertyChanged, while the ids, dates and MotivoEliminazione are auto-properties that change
 * silently.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
	public class ECLinfonodo : BaseModel
	{
		#region Properties
		public int IdAna { get; set; }

		public int IdLinfonodo { get; set; }

		private string m_Numero;
		public string Numero
		{
			get { return m_Numero; }
			set { m_Numero = value; OnPropertyChanged("Numero"); }
		}

		private bool m_Operato;
		public bool Operato
		{
			get { return m_Operato; }
			set { m_Operato = value; OnPropertyChanged("Operato"); }
		}

		/// <summary>
		/// DataInserimento is a plain DateTime, so it reads DateTime.MinValue until assigned.
		/// </summary>
		public DateTime DataInserimento { get; set; }

		public DateTime? DataEliminazione { get; set; }

		public short? MotivoEliminazione { get; set; }

		#endregion
	}

}
