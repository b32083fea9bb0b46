/*
 * Models one statistics indicator: its id, category, description, its kinds in Tipi, chart series,
 * and visibility and selection flags. Setting Status also rewrites Info with a matching progress
 * message. Index and the Titolo properties are derived on each read from IdIndicatore and from the
 * first entry of Tipi. The constructor leaves Tipi and SerieGrafico empty rather than null and
 * makes the indicator visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	public class Indicatore : BaseModel
	{
		public Indicatore()
		{
			Tipi = new ObservableCollection<TipoIndicatore>();
			SerieGrafico = new List<List<ValoreSerie>>();
			IsVisibile = true;
		}

		/// <summary>
		/// JsonIgnore keeps Newtonsoft from writing this public field, so the visibility is
		/// serialized only once, through IsVisibile.
		/// </summary>
		[JsonIgnore]
		public bool m_IsVisibile;
		public bool IsVisibile
		{
			get { return m_IsVisibile; }
			set { m_IsVisibile = value; OnPropertyChanged("IsVisibile"); }
		}

		private string m_Info;
		public string Info
		{
			get { return m_Info; }
			set { m_Info = value; OnPropertyChanged("Info"); }
		}

		private LoadingStatus m_Status;
		public LoadingStatus Status
		{
			get { return m_Status; }
			set
			{
				m_Status = value; OnPropertyChanged("Status");

				// Runs after the Status notification and sets Info through its setter, so Info
				// gets its own notification; a status not listed here leaves Info unchanged.
				switch (Status)
				{
					case LoadingStatus.NotLoading:
						Info = string.Empty;
						break;
					case LoadingStatus.ExecutingQuery:
						Info = "Estrazione dati in corso...";
						break;
					case LoadingStatus.Calculating:
						Info = "Calcolo indicatore in corso...";
						break;
					case LoadingStatus.Completed:
						Info = "Elaborazione completata";
						break;
					case LoadingStatus.Stopped:
						Info = "Errore durante l'elaborazione";
						break;
				}
			}
		}

		private int m_IdIndicatore;
		public int IdIndicatore
		{
			get { return m_IdIndicatore; }
			set { m_IdIndicatore = value; OnPropertyChanged("IdIndicatore"); }
		}

		public String Index
		{
			// Integer division keeps the hundreds: 305 gives 3, padded by the format to two
			// digits, and because 305 is odd, bis is appended; 300 gives the same digits with no
			// suffix.
			get { return string.Format("{0}{1}", ((int)(IdIndicatore / 100)).ToString("#00."), IdIndicatore % 2 != 0 ? "bis" : string.Empty); }
		}

		private int m_IdCategoria;

		public int IdCategoria
		{
			get { return m_IdCategoria; }
			set { m_IdCategoria = value; OnPropertyChanged("IdCategoria"); }
		}

		private string m_Descrizione;

		public string Descrizione
		{
			get { return m_Descrizione; }
			set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
		}

		private ObservableCollection<TipoIndicatore> m_Tipi;

		public ObservableCollection<TipoIndicatore> Tipi
		{
			get { return m_Tipi; }
			set { m_Tipi = value; OnPropertyChanged("Tipi"); }
		}

		private bool m_IsForCalc;

		public bool IsForCalc
		{
			get { return m_IsForCalc; }
			set { m_IsForCalc = value; OnPropertyChanged("IsForCalc"); }
		}

		/// <summary>
		/// SerieGrafico and TipoGrafico are public fields, not properties: Newtonsoft still
		/// serializes them by default, but writing them calls no OnPropertyChanged.
		/// </summary>
		public List<List<ValoreSerie>> SerieGrafico;

		public TipoGrafico TipoGrafico;

		private bool m_IsSelected;
		public bool IsSelected
		{
			get { return m_IsSelected; }
			set { m_IsSelected = value; OnPropertyChanged("IsSelected"); }
		}

		[JsonIgnore]
		public String Titolo1
		{
			// Titolo1 to Titolo3 each read from the first entry of Tipi; when Tipi is empty, the
			// title is an empty string.
			get { return Tipi.FirstOrDefault() != null ? Tipi.FirstOrDefault().Testo1 : ""; }
		}

		[JsonIgnore]
		public String Titolo2
		{
			get { return Tipi.FirstOrDefault() != null ? Tipi.FirstOrDefault().Testo2 : ""; }
		}

		[JsonIgnore]
		public String Titolo3
		{
			get { return Tipi.FirstOrDefault() != null ? Tipi.FirstOrDefault().Testo3 : ""; }
		}
	}
}
