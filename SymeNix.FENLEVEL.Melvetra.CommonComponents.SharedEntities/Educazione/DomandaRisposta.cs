/*
 * Holds questionnaire data: DomandaRisposta ties three integer identifiers together, and Domande
 * describes one question with its list of answers. Both raise BaseModel change notifications from
 * their backed setters.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
	using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
	#region DomandaRisposta
	/// <summary>
	/// Only stores the three identifiers; each setter raises a notification under its own name.
	/// </summary>
	public class DomandaRisposta : BaseModel
	{
		#region member variables
		int m_IdEQD;
		int m_IdEQR;
		int m_IdEQRD;

		#endregion

		#region public properties

		public int IdEQD
		{
			get { return m_IdEQD; }
			set
			{
				m_IdEQD = value;
				OnPropertyChanged("IdEQD");
			}
		}
		public int IdEQR
		{
			get { return m_IdEQR; }
			set
			{
				m_IdEQR = value;
				OnPropertyChanged("IdEQR");
			}
		}
		public int IdEQRD
		{
			get { return m_IdEQRD; }
			set
			{
				m_IdEQRD = value;
				OnPropertyChanged("IdEQRD");
			}
		}


		#endregion

	}
	#endregion

	#region Domande
	public class Domande : BaseModel
	{
		#region member variables
		string m_descrDom;
		int m_numDom;
		int m_tipoRisp;
		int m_IdEQ;
		int m_IdEQD;

		#endregion

		#region public properties

		public string descrDom
		{
			get { return m_descrDom; }
			set
			{
				m_descrDom = value;
				OnPropertyChanged("descrDom");
			}
		}

		public int numDom
		{
			get { return m_numDom; }
			set
			{
				m_numDom = value;
				OnPropertyChanged("numDom");
			}
		}

		public int tipoRisp
		{
			get { return m_tipoRisp; }
			set
			{
				m_tipoRisp = value;
				OnPropertyChanged("tipoRisp");
			}
		}

		public int IdEQ
		{
			get { return m_IdEQ; }
			set
			{
				m_IdEQ = value;
				OnPropertyChanged("IdEQ");
			}
		}

		public int IdEQD
		{
			get { return m_IdEQD; }
			set
			{
				m_IdEQD = value;
				OnPropertyChanged("IdEQD");
			}
		}
		
		/// <summary>
		/// numColRisp and risp are auto-properties, so changing them raises no change notification.
		/// </summary>
		public int numColRisp { get; set; }

		public List<Risposte> risp { get; set; }

		#endregion

		public Domande()
		{
			// Starts empty so callers can add answers without a null check; the list is not
			// observable, so additions do not notify.
			risp = new List<Risposte>();
		}
	}
	#endregion
}
