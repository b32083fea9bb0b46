/*
 * Holds extra clinical data for a patient as a bindable model whose setters store the value and
 * raise the inherited change notification. Two read-only values are computed from stored dates
 * against today: SettimanaGestazione from DataUltimaMestruazione and AnniDiabete from DataDiabete.
 * The setters of those two dates also announce the derived value, and JsonIgnore keeps both
 * derived values out of JSON.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica {
	using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
	using System;
    using Newtonsoft.Json;

	public class AnagraficaCampiExtra : BaseModel {
		#region Campi privati
		private string m_TipoDiabete;
		private int? m_IdTipoDiabete;
		private DateTime? m_DataDiabete;
		private ScoreQ m_ScoreQ;
		private double? m_Peso;
		private DateTime? m_DataUltimaMestruazione;
		private DateTime? m_DataInizioGI;
		#endregion

		#region Proprietà
		public string TipoDiabete {
			get { return this.m_TipoDiabete; }
			set { this.m_TipoDiabete = value; OnPropertyChanged("TipoDiabete"); }
		}

		public int? IdTipoDiabete {
			get { return this.m_IdTipoDiabete; }
			set { this.m_IdTipoDiabete = value; OnPropertyChanged("IdTipoDiabete"); }
		}

		public DateTime? DataDiabete {
			get { return this.m_DataDiabete; }
			set {
				this.m_DataDiabete = value;
				OnPropertyChanged("DataDiabete");
				OnPropertyChanged("AnniDiabete");
			}
		}

		public ScoreQ ScoreQ {
			get { return this.m_ScoreQ; }
			set {
				this.m_ScoreQ = value;
				OnPropertyChanged("ScoreQ");
			}
		}

		public double? Peso {
			get { return this.m_Peso; }
			set { this.m_Peso = value; OnPropertyChanged("Peso"); }
		}

		public DateTime? DataUltimaMestruazione {
			get { return this.m_DataUltimaMestruazione; }
			set {
				this.m_DataUltimaMestruazione = value;
				OnPropertyChanged("DataUltimaMestruazione");
				OnPropertyChanged("SettimanaGestazione");
			}
		}

		/// <summary>
		/// Counts the weeks since DataUltimaMestruazione, rounded with Math.Round's default to-even
		/// rule. For example, 100 days is 14.29 weeks, giving 14, and 73.5 days is 10.5, giving 10.
		/// The result is null when the date is unset or the rounded count exceeds 400; a future
		/// date gives a negative count, which is returned.
		/// </summary>
		[JsonIgnore]
		public int? SettimanaGestazione {
			get {
				int? settGest = null;
				if (this.DataUltimaMestruazione != null) {
					DateTime oggi = DateTime.Today;
					double giorni = (oggi - this.DataUltimaMestruazione.Value).TotalDays;
					if ((int)Math.Round(giorni / (double)7) <= 400)
						settGest = (int)Math.Round(giorni / (double)7);
				}
				return settGest;
			}
		}

		/// <summary>
		/// Counts the whole years since DataDiabete: the year difference, minus one if the
		/// anniversary has not yet come today. The result is null when the date is unset.
		/// </summary>
		[JsonIgnore]
		public int? AnniDiabete {
			get {
				if (this.DataDiabete == null) return null;
				DateTime today = DateTime.Today;
				int? age = today.Year - DataDiabete.Value.Year;
				if (DataDiabete.Value > today.AddYears(-age.Value)) age--;
				return age;
			}
		}

		public DateTime? DataInizioGI {
			get { return this.m_DataInizioGI; }
			set { this.m_DataInizioGI = value; OnPropertyChanged("DataInizioGI"); }
		}

		#endregion
	}
}
