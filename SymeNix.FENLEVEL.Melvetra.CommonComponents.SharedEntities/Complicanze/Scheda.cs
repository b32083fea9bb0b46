#region NameSpaces

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using Newtonsoft.Json;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

#endregion

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
	/// <summary>
	/// Complication card of a patient, observable for binding and serialized with Newtonsoft.Json;
	/// members marked JsonIgnore are computed or selection state and are left out of JSON.
	/// </summary>
	public class Scheda : BaseModel
	{
		public Scheda()
		{
			// A new card gets IdScheda 999; being below 1000, it resolves IconaBitMap to the
			// numbered resource 999.png unless IconaBase64 is filled.
			IdScheda = 999;
			Descrizione = Testo = string.Empty;
			IconaBase64 = string.Empty;
			// Both collections start empty, but the setters are public and may receive null, which
			// is why the getters below still test for null.
			StoricoDiagnosi = new ObservableCollection<ClassificazioneGenerale>();
			Classificazioni = new ObservableCollection<ClassificazioneGenerale>();
		}

		#region Proprietà

		/// <summary>
		/// Id dell' assistito di riferimento
		/// </summary>
		public int IdAna { get; set; }

		private DateTime m_Data;

		/// <summary>
		/// Data relativa alla scheda
		/// </summary>
		public DateTime Data
		{
			get { return m_Data; }
			set
			{
				m_Data = value;
				// IsEmpty is computed from Data, so its bindings must be told when Data changes.
				OnPropertyChanged("Data");
				OnPropertyChanged("IsEmpty");
				OnPropertyChanged("ShowSmall");
			}
		}

		private short? m_Stato;

		/// <summary>
		/// Stato in cui si trova la scheda. Valori consentiti: Null = Nessuno, 0 = Aperta, 1 = Chiusa
		/// </summary>
		public short? Stato
		{
			get { return m_Stato; }
			set
			{
				m_Stato = value;
				OnPropertyChanged("Stato");
			}
		}

		/// <summary>
		/// Sesso dell' assistito
		/// </summary>
		public char? Sesso { get; set; }

		private string m_Testo;

		/// <summary>
		/// Rapprensenta una nota
		/// </summary>
		public string Testo
		{
			get
			{
				return m_Testo;
			}
			set
			{
				m_Testo = value;
				OnPropertyChanged("Testo");
			}
		}

		/// <summary>
		/// Indica lo stato di visibilità per le schede con tipologia di selezione multipla (Lifaa, Lifab, ...)
		/// </summary>
		public bool Visibile { get; set; }

		/// <summary>
		/// Icona da associare alla scheda
		/// </summary>
		public byte[] Icona { get; set; }

		private int? m_Ordinamento;

		/// <summary>
		/// Numero d' ordine con cui visualizzare la singola scheda
		/// </summary>
		public int? Ordinamento
		{
			get { return m_Ordinamento; }
			set
			{
				m_Ordinamento = value;
				OnPropertyChanged("Ordinamento");
			}
		}

		/// <summary>
		/// Identifica la scheda di riferimento
		/// </summary>
		public short IdScheda { get; set; }

		/// <summary>
		/// Descrizione che identifica la scheda da aprire sul dettaglio
		/// </summary>
		public string Descrizione { get; set; }

		/// <summary>
		/// Elenco delle schede parenti, da cui viene generata quella corrente
		/// </summary>
		public short[] IdSchedeParenti { get; set; }

		/// <summary>
		/// Icona di Base64 associata alla scheda
		/// </summary>
		public string IconaBase64 { get; set; }

		/// <summary>
		/// Usato per definire la posizione con cui ordinare la scheda nell' elenco di sintesi
		/// </summary>
		public int SortPosition { get; set; }

		/// <summary>
		/// Storico delle classificazioni effettuate sull' assistito
		/// </summary>
		public ObservableCollection<ClassificazioneGenerale> Classificazioni { get; set; }

		/// <summary>
		/// Storico delle classificazioni applicate alla diagnosi su problemi attivi dell' assistito
		/// </summary>
		public ObservableCollection<ClassificazioneGenerale> StoricoDiagnosi { get; set; }

		private StatoFollowUpItem m_StatoFollowUp;

		/// <summary>
		/// Stato del follow up della scheda
		/// </summary>
		[JsonIgnore]
		public StatoFollowUpItem StatoFollowUp
		{
			get { return m_StatoFollowUp; }
			set
			{
				m_StatoFollowUp = value;
				OnPropertyChanged("StatoFollowUp");
			}
		}

		private bool m_IsSelected;

		/// <summary>
		/// Selection state is raised to bindings but kept out of JSON.
		/// </summary>
		[JsonIgnore]
		public bool IsSelected
		{
			get
			{
				return m_IsSelected;
			}
			set
			{
				m_IsSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}

		/// <summary>
		/// Indica se la scheda nell' elenco di sintesi deve comparire evidenziata in dimensioni maggiori rispetto alle altre
		/// </summary>
		public bool ShowSmall { get; set; }

		/// <summary>
		/// Restituisce il valore della proprietà Data.Equals(DateTime.MinValue) (null) se la scheda non è stata compilata, in caso contrario false.
		/// </summary>
		[JsonIgnore]
		public bool IsEmpty { get { return IdScheda != 99 && Data.Equals(DateTime.MinValue); } }

		/// <summary>
		/// Restituisce la BitmapImage corrispondente alla stringa base64
		/// </summary>
		[JsonIgnore]
		public BitmapImage IconaBitMap
		{
			get
			{
				// Inline base64 data wins over the id-based image; an invalid string makes
				// FromBase64String throw FormatException.
				if (!string.IsNullOrEmpty(IconaBase64))
				{
					byte[] imageBytes = System.Convert.FromBase64String(IconaBase64);

					using (var ms = new MemoryStream(imageBytes))
					{
						var img = new BitmapImage();
						img.BeginInit();
						// OnLoad reads the whole image during EndInit, so the stream can be
						// disposed at the end of the using block without breaking the returned
						// image.
						img.CacheOption = BitmapCacheOption.OnLoad;
						img.StreamSource = ms;
						img.EndInit();

						return img;
					}
				}

				// Ids below 1000 use a resource named after the id, e.g. IdScheda 12 gives
				// .../12.png; ids from 1000 up all share 8.png.
				if (IdScheda < 1000)
				{
					const string ResourcePath = "/Complicanze;component/Images/Complicanze/{0}.png";
					return new BitmapImage(new Uri(string.Format(ResourcePath, IdScheda), UriKind.RelativeOrAbsolute));
				}

				const string Gen = "/Complicanze;component/Images/Complicanze/8.png";
				return new BitmapImage(new Uri(Gen, UriKind.RelativeOrAbsolute));
			}
		}

		/// <summary>
		/// Restituisce l'elenco delle classificazioni/diagnosi da mostrare nel popup di una scheda nella dashboard.
		/// </summary>
		[JsonIgnore]
		public List<string> ClassificazioniAttive
		{
			get
			{
				// A new list is built on each read: every entry of Classificazioni first, then
				// only the diagnoses with no DataFine.
				var classificazioni = new List<string>();
				if (Classificazioni != null)
					classificazioni.AddRange(Classificazioni.Select(classificazione => classificazione.DescrizioneValore));
				if (StoricoDiagnosi != null)
					classificazioni.AddRange(StoricoDiagnosi.Where(x => !x.DataFine.HasValue).Select(classificazione => classificazione.DescrizioneValore));
				return classificazioni;
			}
		}

		/// <summary>
		/// Restituisce l'elenco delle classificazioni/diagnosi e relative note se presenti (in un'unica stringa divisa da newline) da mostrare nel popup di una scheda nella dashboard.
		/// </summary>
		[JsonIgnore]
		public string ClassificazioniAttiveConNota
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				ClassificazioniAttive.ForEach(x => sb.AppendLine(x));
				if (!string.IsNullOrEmpty(Testo))
					sb.AppendLine(Testo);

				// Null rather than an empty string when there are no entries and Testo is empty;
				// an entry with empty text still adds a line break, so the result is then not
				// null.
				return string.IsNullOrEmpty(sb.ToString()) ? null : sb.ToString();
			}
		}
		#endregion
	}
}
