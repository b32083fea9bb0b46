/*
 * Holds a field's numeric id, name and description; each setter stores its value and then passes
 * the property's own name to OnPropertyChanged, inherited from BaseModel.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	public class AnagImpostazioni : BaseModel
	{
		private int m_IdCampo;
		public int IdCampo
		{
			get { return m_IdCampo; }
			set { m_IdCampo = value; OnPropertyChanged("IdCampo"); }
		}

		private string m_NomeCampo;
		public string NomeCampo
		{
			get { return m_NomeCampo; }
			set { m_NomeCampo = value; OnPropertyChanged("NomeCampo"); }
		}


		private string m_Descrizione;
		public string Descrizione
		{
			get { return m_Descrizione; }
			set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
		}
	}
}
