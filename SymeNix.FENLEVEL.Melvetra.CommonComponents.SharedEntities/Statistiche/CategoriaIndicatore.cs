/*
 * Groups Indicatore objects under one category id and description, with a selection state. The
 * constructor runs through the setters, so a new category starts with an empty Indicatori
 * collection rather than null, and with IsCatSelected false.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	public class CategoriaIndicatore : BaseModel
	{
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

		private ObservableCollection<Indicatore> m_Indicatori;

		public ObservableCollection<Indicatore> Indicatori
		{
			get { return m_Indicatori; }
			set { m_Indicatori = value; OnPropertyChanged("Indicatori"); }
		}

		/// <summary>
		/// A nullable bool, so besides true and false the selection can also be null, a third
		/// state; the constructor starts it at false.
		/// </summary>
		private bool? m_IsCatSelected;

		public bool? IsCatSelected
		{
			get { return m_IsCatSelected; }
			set { m_IsCatSelected = value; OnPropertyChanged("IsCatSelected"); }
		}

		public CategoriaIndicatore()
		{
			Indicatori = new ObservableCollection<Indicatore>();
			IsCatSelected = false;
		}
	}
}
