/*
 * Holds one record as twelve properties: two integer ids, three free-text strings and seven bool
 * flags whose names start with Complicanze. Every setter writes its backing field and then calls
 * BaseModel's OnPropertyChanged with the property's name, so listeners hear of each assignment,
 * repeated values included. No setter validates its input, and no property changes another.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide {
	public class ECTermoablazione : BaseModel {
		#region Backing Field
		private int m_IdSPD;
		private int m_IdAna;
		/// <summary>
		/// The three strings start as null, not empty, so readers must handle null until a value is
		/// set.
		/// </summary>
		private string m_Anestesia;
		private string m_TerapiaPostTrattamento;
		private string m_ValutazioneCEUS;
		/// <summary>
		/// The seven flags are independent: nothing stops ComplicanzeDoloreLieve and
		/// ComplicanzeDoloreIntenso being true together, and a new instance has all of them false.
		/// </summary>
		private bool m_ComplicanzeDoloreLieve;
		private bool m_ComplicanzeDoloreIntenso;
		private bool m_ComplicanzeSanguinamento;
		private bool m_ComplicanzeInfezione;
		private bool m_ComplicanzeFebbre;
		private bool m_ComplicanzeDisfonia;
		private bool m_ComplicanzeAltro;
		#endregion

		#region Public Properties
		public int IdSPD {
			get { return m_IdSPD; }
			set {
				m_IdSPD = value;
				// The name passed is a hand-written string, so renaming a property needs the
				// matching literal changed too, or the notice carries the old name.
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
		public string Anestesia {
			get { return m_Anestesia; }
			set {
				m_Anestesia = value;
				OnPropertyChanged("Anestesia");
			}
		}
		public string TerapiaPostTrattamento {
			get { return m_TerapiaPostTrattamento; }
			set {
				m_TerapiaPostTrattamento = value;
				OnPropertyChanged("TerapiaPostTrattamento");
			}
		}
		public string ValutazioneCEUS {
			get { return m_ValutazioneCEUS; }
			set {
				m_ValutazioneCEUS = value;
				OnPropertyChanged("ValutazioneCEUS");
			}
		}
		public bool ComplicanzeDoloreLieve {
			get { return m_ComplicanzeDoloreLieve; }
			set {
				m_ComplicanzeDoloreLieve = value;
				OnPropertyChanged("ComplicanzeDoloreLieve");
			}
		}
		public bool ComplicanzeDoloreIntenso {
			get { return m_ComplicanzeDoloreIntenso; }
			set {
				m_ComplicanzeDoloreIntenso = value;
				OnPropertyChanged("ComplicanzeDoloreIntenso");
			}
		}
		public bool ComplicanzeSanguinamento {
			get { return m_ComplicanzeSanguinamento; }
			set {
				m_ComplicanzeSanguinamento = value;
				OnPropertyChanged("ComplicanzeSanguinamento");
			}
		}
		public bool ComplicanzeInfezione {
			get { return m_ComplicanzeInfezione; }
			set {
				m_ComplicanzeInfezione = value;
				OnPropertyChanged("ComplicanzeInfezione");
			}
		}
		public bool ComplicanzeFebbre {
			get { return m_ComplicanzeFebbre; }
			set {
				m_ComplicanzeFebbre = value;
				OnPropertyChanged("ComplicanzeFebbre");
			}
		}
		public bool ComplicanzeDisfonia {
			get { return m_ComplicanzeDisfonia; }
			set {
				m_ComplicanzeDisfonia = value;
				OnPropertyChanged("ComplicanzeDisfonia");
			}
		}
		/// <summary>
		/// This is a bool only; the class has no text field tied to it.
		/// </summary>
		public bool ComplicanzeAltro {
			get { return m_ComplicanzeAltro; }
			set {
				m_ComplicanzeAltro = value;
				OnPropertyChanged("ComplicanzeAltro");
			}
		}
		#endregion

	}
}
