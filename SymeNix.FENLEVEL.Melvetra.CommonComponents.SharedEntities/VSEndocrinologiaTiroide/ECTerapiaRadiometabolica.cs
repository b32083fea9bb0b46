using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide {
	/// <summary>
	/// Radioiodine therapy record. The dose is kept in two linked units, with 37 MBq for each mCi,
	/// plus a cGy value that is separate from both.
	/// </summary>
	public class ECTerapiaRadiometabolica : BaseModel {
		#region Backing Field
		private int m_IdSPD;
		private int m_IdAna;
		private short? m_Motivo;
		private short? m_Modo;
		private double? m_DoseMCI;
		private double? m_DoseMBQ;
		private double? m_DoseCGY;
		private short? m_CaptLettoTiroideo;
		private double? m_CaptLettoTiroideoPercent;
		private int m_Regionecervicaledestra;
		private int m_Regionecervicalesinistra;
		private int m_Mediastino;
		private int m_Cranio;
		private int m_Torace;
		private int m_Fegato;
		private int m_Addome;
		private int m_Arti;
		private int m_Rachide;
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
		public short? Motivo {
			get { return m_Motivo; }
			set {
				m_Motivo = value;
				OnPropertyChanged("Motivo");
			}
		}
		public short? Modo {
			get { return m_Modo; }
			set {
				m_Modo = value;
				OnPropertyChanged("Modo");
			}
		}
		/// <summary>
		/// Setting this property also stores the MBq field as the mCi value times 37. For example,
		/// 100 mCi sets 3700 MBq. A null value makes the MBq field null as well.
		/// </summary>
		public double? DoseMCI {
			get {
				return m_DoseMCI;
			}
			// Both notices are raised so that screens re-read the other unit, which the setter
			// also updates.
			set {
				m_DoseMCI = value;
				m_DoseMBQ = value * 37;
				OnPropertyChanged("DoseMCI");
				OnPropertyChanged("DoseMBQ");
			}
		}
		/// <summary>
		/// Setting this property also stores the mCi field as the MBq value divided by 37. For
		/// example, 3700 MBq sets 100 mCi. A null value makes the mCi field null as well.
		/// </summary>
		public double? DoseMBQ {
			get {
				return m_DoseMBQ;
			}
			set {
				m_DoseMBQ = value;
				m_DoseMCI = value / 37;
				OnPropertyChanged("DoseMBQ");
				OnPropertyChanged("DoseMCI");
			}
		}
		/// <summary>
		/// This value is independent of the two linked units and is not converted.
		/// </summary>
		public double? DoseCGY {
			get { return m_DoseCGY; }
			set {
				m_DoseCGY = value;
				OnPropertyChanged("DoseCGY");
			}
		}
		public short? CaptLettoTiroideo {
			get { return m_CaptLettoTiroideo; }
			set {
				m_CaptLettoTiroideo = value;
				OnPropertyChanged("CaptLettoTiroideo");
			}
		}
		/// <summary>
		/// Nullable, so an empty entry stays apart from 0 percent.
		/// </summary>
		public double? CaptLettoTiroideoPercent {
			get { return m_CaptLettoTiroideoPercent; }
			set {
				m_CaptLettoTiroideoPercent = value;
				OnPropertyChanged("CaptLettoTiroideoPercent");
			}
		}
		/// <summary>
		/// The body-region fields are plain ints, so an unset region reads as 0 rather than as
		/// empty.
		/// </summary>
		public int Regionecervicaledestra {
			get { return m_Regionecervicaledestra; }
			set {
				m_Regionecervicaledestra = value;
				OnPropertyChanged("Regionecervicaledestra");
			}
		}
		public int Regionecervicalesinistra {
			get { return m_Regionecervicalesinistra; }
			set {
				m_Regionecervicalesinistra = value;
				OnPropertyChanged("Regionecervicalesinistra");
			}
		}
		public int Mediastino {
			get { return m_Mediastino; }
			set {
				m_Mediastino = value;
				OnPropertyChanged("Mediastino");
			}
		}
		public int Cranio {
			get { return m_Cranio; }
			set {
				m_Cranio = value;
				OnPropertyChanged("Cranio");
			}
		}
		public int Torace {
			get { return m_Torace; }
			set {
				m_Torace = value;
				OnPropertyChanged("Torace");
			}
		}
		public int Fegato {
			get { return m_Fegato; }
			set {
				m_Fegato = value;
				OnPropertyChanged("Fegato");
			}
		}
		public int Addome {
			get { return m_Addome; }
			set {
				m_Addome = value;
				OnPropertyChanged("Addome");
			}
		}
		public int Arti {
			get { return m_Arti; }
			set {
				m_Arti = value;
				OnPropertyChanged("Arti");
			}
		}
		public int Rachide {
			get { return m_Rachide; }
			set {
				m_Rachide = value;
				OnPropertyChanged("Rachide");
			}
		}
		#endregion

	}
}
