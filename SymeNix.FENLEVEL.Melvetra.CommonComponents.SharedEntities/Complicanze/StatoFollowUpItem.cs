/*
 * Models a follow-up entry whose due date and overdue state come from a reference date, an outcome
 * code and two month intervals. Patologico picks the interval that applies, Intervallo turns it
 * into a month count, and DataPrevista adds that count to Data. Warning, ScadutoDa and
 * WarningScheda then compare DataPrevista with today. The calculated values have no backing
 * fields, so each stored property they read raises their names when set. Items nest through
 * FollowUpChildren, and the subclasses add only identifier fields.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.ObjectModel;
using System.Linq;



namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
#region StatoFollowUpItem
	public class StatoFollowUpItem : BaseModel
	{

		#region member variables
		int m_IdFollowUp;
		string m_Descrizione;
		/// <summary>
		/// Month interval used when Patologico is true; IntervalloN is used in every other case.
		/// </summary>
		short m_IntervalloP;
		short m_IntervalloN;
		DateTime? m_Data;
		short? m_Stato;
		short m_IdScheda;
		ObservableCollection<StatoFollowUpItem> m_FollowUpChildren;

		#endregion

		#region public properties

		public int IdFollowUp
		{
			get { return m_IdFollowUp; }
			set
			{
				m_IdFollowUp = value;
				OnPropertyChanged("IdFollowUp");
			}
		}
		public string Descrizione
		{
			get { return m_Descrizione; }
			set
			{
				m_Descrizione = value;
				OnPropertyChanged("Descrizione");
			}
		}
		public short IntervalloP
		{
			get { return m_IntervalloP; }
			set
			{
				m_IntervalloP = value;
				OnPropertyChanged("IntervalloP");
				// Each calculated property that reads this value is raised again so bound views
				// refresh; a new dependent property must be added to every setter whose value it
				// reads.
				OnPropertyChanged("Intervallo");
				OnPropertyChanged("DataPrevista");
				OnPropertyChanged("ScadutoDa");
				OnPropertyChanged("Warning");
				OnPropertyChanged("WarningScheda");
			}
		}
		public short IntervalloN
		{
			get { return m_IntervalloN; }
			set
			{
				m_IntervalloN = value;
				OnPropertyChanged("IntervalloN");
				OnPropertyChanged("Intervallo");
				OnPropertyChanged("DataPrevista");
				OnPropertyChanged("ScadutoDa");
				OnPropertyChanged("Warning");
				OnPropertyChanged("WarningScheda");
			}
		}
		public DateTime? Data
		{
			get { return m_Data; }
			set
			{
				m_Data = value;
				OnPropertyChanged("Data");
				OnPropertyChanged("DataPrevista");
				OnPropertyChanged("ScadutoDa");
				OnPropertyChanged("Warning");
				OnPropertyChanged("WarningScheda");
			}
		}
		public short? Stato
		{
			get { return m_Stato; }
			set
			{
				m_Stato = value;
				OnPropertyChanged("Stato");
				OnPropertyChanged("Patologico");
				OnPropertyChanged("Intervallo");
				OnPropertyChanged("DataPrevista");
				OnPropertyChanged("ScadutoDa");
				OnPropertyChanged("Warning");
				OnPropertyChanged("WarningScheda");
			}
		}
		public short IdScheda
		{
			get { return m_IdScheda; }
			set
			{
				m_IdScheda = value;
				OnPropertyChanged("IdScheda");
			}
		}
		public ObservableCollection<StatoFollowUpItem> FollowUpChildren
		{
			get { return m_FollowUpChildren; }
			set
			{
				m_FollowUpChildren = value;
				OnPropertyChanged("FollowUpChildren");
			}
		}
		#endregion

		public StatoFollowUpItem()
		{
			// Starts with an empty collection so WarningScheda can call Any without a null check.
			FollowUpChildren = new ObservableCollection<StatoFollowUpItem>();
		}


		#region Calculated

		public bool? Patologico
		{
			get
			{
				// No outcome gives null, which Intervallo then treats like a non-pathological
				// result.
				if (!Stato.HasValue)
					return null;
				return Stato == -2 || Stato == -1 || Stato == 1;
			}
		}

		public short? Intervallo
		{
			get
			{
				// A null Patologico falls through to IntervalloN. For example, Stato 1 with
				// IntervalloP 6 gives 6, and Stato 0 with IntervalloN 0 gives null.
				var val = Patologico ?? false ? IntervalloP : IntervalloN;
				if (val <= 0)
					return null;
				return val;

			}
		}
		public DateTime? DataPrevista
		{
			get
			{
				if (!Intervallo.HasValue || !Data.HasValue)
					return null;

				// AddMonths clamps to the end of the month: a Data of 31 January plus 1 month
				// gives the last day of February.
				return Data.Value.AddMonths(Intervallo.Value);
			}
		}
		public int Warning
		{
			get
			{
				// Codes are 0 when no interval applies, 2 when there is an interval but no
				// reference date, 3 when the due date has passed, and 1 when the due date is today
				// or later.
				if (!Intervallo.HasValue)
					return 0;
				else if (!Data.HasValue)
					return 2;
				else if (DataPrevista.HasValue && DataPrevista.Value < DateTime.Today)
					return 3;
				return 1;
			}
		}
		
		public bool WarningScheda
		{
			get
			{
				// Reads only the direct children's Warning and not their WarningScheda, so deeper
				// levels are never consulted.
				return Warning == 3 ? true : FollowUpChildren.Any(x => x.Warning == 3);
				
			}
		}

		public TimeSpan? ScadutoDa
		{
			get
			{
				if (DataPrevista.HasValue && DataPrevista < DateTime.Today)
				{
					// Due 10 days before today gives 10 days; a due date of today gives null.
					return DateTime.Today - DataPrevista;
				}
				return null;
			}
		}

		#endregion



	}
#endregion

#region StatoScheda
	/// <summary>
	/// Adds no members and differs from the base only by type.
	/// </summary>
	public class StatoFollowUpScheda : StatoFollowUpItem
	{ }
#endregion

#region StatoStatoEsame
	public class StatoFollowUpEsame : StatoFollowUpItem
	{
		#region member variables
		int m_IdPrest;
		#endregion

		#region public properties

		public int IdPrest
		{
			get { return m_IdPrest; }
			set
			{
				m_IdPrest = value;
				OnPropertyChanged("IdPrest");
			}
		}
		#endregion

	}
#endregion

#region StatoStatoEsameLab
	/// <summary>
	/// Carries both IdGruppo and IdPrest on top of the shared follow-up logic.
	/// </summary>
	public class StatoFollowUpEsameLab : StatoFollowUpItem
	{
		#region member variables
		int m_IdGruppo;
		int m_IdPrest;
		#endregion

		#region public properties

		public int IdGruppo
		{
			get { return m_IdGruppo; }
			set
			{
				m_IdGruppo = value;
				OnPropertyChanged("IdGruppo");
			}
		}
		public int IdPrest
		{
			get { return m_IdPrest; }
			set
			{
				m_IdPrest = value;
				OnPropertyChanged("IdPrest");
			}
		}
		#endregion

	}
#endregion

    

}
