/*
 * Holds one piece of a query: the table, field and value, the query id and the criterion id, and
 * the parameter type; NodoCriterio keeps a list of these in QueryItems.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	/// <summary>
	/// Classe per la definizione di porzioni di query SQL
	/// </summary>
	public class QueryItem : BaseModel
    {
        /// <summary>
        /// Starts ParameterType at eUndefined, so a piece has a defined type before one is
        /// assigned.
        /// </summary>
        public QueryItem() {
            ParameterType = TipoDatoSP.eUndefined;
        }

        private int m_IdQueryItem;

        public int IdQueryItem
        {
            get { return m_IdQueryItem; }
            set { m_IdQueryItem = value; OnPropertyChanged("IdQueryItem"); }
        }
        private int m_IdCriterio;
		public int IdCriterio
		{
			get { return m_IdCriterio; }
			set { m_IdCriterio = value; OnPropertyChanged("IdCriterio"); }
		}

		private string m_IdQuery;
		public string IdQuery
		{
			get { return m_IdQuery; }
			set { m_IdQuery = value; OnPropertyChanged("IdQuery"); }
		}

		private string m_DBField;
		public string DBField
		{
			get { return m_DBField; }
			set { m_DBField = value; OnPropertyChanged("DBField"); }
		}

		private string m_DBTable;
		public string DBTable
		{
			get { return m_DBTable; }
			set { m_DBTable = value; OnPropertyChanged("DBTable"); }
		}

		private string m_Value;
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; OnPropertyChanged("Value"); }
		}

        /// <summary>
        /// An auto-property, so setting the type calls no OnPropertyChanged, unlike the other
        /// members.
        /// </summary>
        public TipoDatoSP ParameterType { get; set; }
    }
}
