/*
 * Holds a description node with its group id, text and an editing flag; the constructor starts
 * IdGruppoCondizione at 0 and StatisticaPreCaricate at NO.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	/// <summary>
	/// Classe per la definizione dei nodi di tipo descrizione
	/// </summary>
	public class NodoDescrizione : BaseModel
	{
		public NodoDescrizione() {
            IdGruppoCondizione = 0;
            StatisticaPreCaricate = StatisticaPreCaricate.NO;
        }

		private int m_IdGruppoCondizione;
		public int IdGruppoCondizione
		{
			get { return m_IdGruppoCondizione; }
			set { m_IdGruppoCondizione = value; OnPropertyChanged("IdGruppoCondizione"); }
		}

		private string m_Descrizione;
		public string Descrizione
		{
			get { return m_Descrizione; }
			set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
		}

		private bool m_IsEditing;
		public bool IsEditing
		{
			get { return m_IsEditing; }
			set { m_IsEditing = value; OnPropertyChanged("IsEditing"); }
		}

        /// <summary>
        /// An auto-property, so unlike the other members, a change here does not go through
        /// OnPropertyChanged.
        /// </summary>
        public StatisticaPreCaricate StatisticaPreCaricate { get; set; }
    }
}
