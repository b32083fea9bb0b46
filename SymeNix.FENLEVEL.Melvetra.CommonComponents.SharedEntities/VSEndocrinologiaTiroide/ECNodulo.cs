/*
 * Holds one entry tied to an IdAna record. Nome and Operato notify through OnPropertyChanged,
 * while the ids, dates and MotivoEliminazione are auto-properties that raise no notification.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
	public class ECNodulo : BaseModel
	{
		#region Properties
		public int IdAna { get; set; }

		public int IdNodulo { get; set; }

		private string m_Nome;
		public string Nome
		{
			get { return m_Nome; }
			set { m_Nome = value; OnPropertyChanged("Nome"); }
		}

		private bool m_Operato;
		public bool Operato
		{
			get { return m_Operato; }
			set { m_Operato = value; OnPropertyChanged("Operato"); }
		}

		/// <summary>
		/// Unassigned, this reads DateTime.MinValue; the deletion fields stay null until set.
		/// </summary>
		public DateTime DataInserimento { get; set; }

		public DateTime? DataEliminazione { get; set; }

		public short? MotivoEliminazione { get; set; }

		#endregion
	}

}
