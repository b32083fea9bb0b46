/*
 * Holds one record as eight properties: two integer ids, two optional shorts, two bools, a string
 * note and an optional double. Each setter stores its backing field and then calls BaseModel's
 * OnPropertyChanged with the property's name, even when the new value equals the old one.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide {
	public class ECScintigrafiaWholeBody : BaseModel {
		#region Backing Field
		private int m_IdSPD;
		private int m_IdAna;
		/// <summary>
		/// The nullable fields keep null apart from zero, while the two bools start as false and
		/// cannot show that nothing was set.
		/// </summary>
		private short? m_WB;
		private short? m_Modo;
		private bool m_CaptazioniExtraDopoWB;
		private string m_Nota;
		private bool m_Residui;
		private double? m_Captazione24hCollo;
		#endregion

		#region Public Properties
		public int IdSPD {
			get { return m_IdSPD; }
			set {
				m_IdSPD = value;
				OnPropertyChanged("IdSPD");
			}
		}
		public int IdAna {
			get { return m_IdAna; }
			set {
				m_IdAna = value;
				OnPropertyChanged("IdAna");
			}
		}
		public short? WB {
			get { return m_WB; }
			set {
				m_WB = value;
				OnPropertyChanged("WB");
			}
		}
		public short? Modo {
			get { return m_Modo; }
			set {
				m_Modo = value;
				OnPropertyChanged("Modo");
			}
		}
		public bool CaptazioniExtraDopoWB {
			get { return m_CaptazioniExtraDopoWB; }
			set {
				m_CaptazioniExtraDopoWB = value;
				OnPropertyChanged("CaptazioniExtraDopoWB");
			}
		}
		public string Nota {
			get { return m_Nota; }
			set {
				m_Nota = value;
				OnPropertyChanged("Nota");
			}
		}
		public bool Residui {
			get { return m_Residui; }
			set {
				m_Residui = value;
				OnPropertyChanged("Residui");
			}
		}
		/// <summary>
		/// The only double here; being nullable, it reads null until a value is assigned.
		/// </summary>
		public double? Captazione24hCollo {
			get { return m_Captazione24hCollo; }
			set {
				m_Captazione24hCollo = value;
				OnPropertyChanged("Captazione24hCollo");
			}
		}
		#endregion

	}
}
