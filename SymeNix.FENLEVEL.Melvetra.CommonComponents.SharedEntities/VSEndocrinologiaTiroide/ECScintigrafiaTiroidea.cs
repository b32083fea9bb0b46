/*
 * Holds one ECScintigrafiaTiroidea record keyed by IdSPD and IdAna. Every setter stores its
 * backing field and then calls OnPropertyChanged with the property name. No value is derived from
 * another, so properties can be set in any order.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
	public class ECScintigrafiaTiroidea : BaseModel
	{
		#region Variables
		/// <summary>
		/// The nullable fields start as null to mark values not yet entered, while the ints and the
		/// bool default to 0 and false.
		/// </summary>
		private int m_IdAna;
		private int m_IdSPD;
		private short? m_CaptazioneTiroidea;
		private bool m_SoppressRestanteParenchima;
		private double? m_Captazione6h;
		private double? m_Captazione24h;
		private short? m_Tracciante;
		private short? m_Ghiandola;
		#endregion

		#region Properties
		public int IdSPD
		{
			get { return m_IdSPD; }
			set
			{
				m_IdSPD = value;
				OnPropertyChanged("IdSPD");
			}
		}

		public int IdAna
		{
			get { return m_IdAna; }
			set
			{
				m_IdAna = value;
				OnPropertyChanged("IdAna");
			}
		}

		/// <summary>
		/// This coded choice is kept as short?; no range or meaning is applied here.
		/// </summary>
		public short? CaptazioneTiroidea
		{
			get { return m_CaptazioneTiroidea; }
			set
			{
				m_CaptazioneTiroidea = value;
				OnPropertyChanged("CaptazioneTiroidea");
			}
		}

		public bool SoppressRestanteParenchima
		{
			get { return m_SoppressRestanteParenchima; }
			set
			{
				m_SoppressRestanteParenchima = value;
				OnPropertyChanged("SoppressRestanteParenchima");
			}
		}

		/// <summary>
		/// The two readings are independent. Nothing relates or checks them, so either can be null
		/// while the other is set.
		/// </summary>
		public double? Captazione6h
		{
			get { return m_Captazione6h; }
			set
			{
				m_Captazione6h = value;
				OnPropertyChanged("Captazione6h");
			}
		}

		public double? Captazione24h
		{
			get { return m_Captazione24h; }
			set
			{
				m_Captazione24h = value;
				OnPropertyChanged("Captazione24h");
			}
		}

		/// <summary>
		/// Tracciante and Ghiandola are also short? codes, stored unchanged.
		/// </summary>
		public short? Tracciante
		{
			get { return m_Tracciante; }
			set
			{
				m_Tracciante = value;
				OnPropertyChanged("Tracciante");
			}
		}

		public short? Ghiandola
		{
			get { return m_Ghiandola; }
			set
			{
				m_Ghiandola = value;
				OnPropertyChanged("Ghiandola");
			}
		}
		#endregion
	}
}
