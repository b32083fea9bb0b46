/*
 * Holds three values, two integer ids and an optional short named Drenaggio, and reports every
 * change through BaseModel's OnPropertyChanged. Each setter stores the value first and then raises
 * the notice, even when the value is unchanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide {
	public class ECAlcolizzazione : BaseModel {
		#region Backing Field
		private int m_IdSPD;
		private int m_IdAna;
		private short? m_Drenaggio;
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
		public short? Drenaggio {
			get { return m_Drenaggio; }
			set {
				m_Drenaggio = value;
				OnPropertyChanged("Drenaggio");
			}
		}
		#endregion

	}
}
