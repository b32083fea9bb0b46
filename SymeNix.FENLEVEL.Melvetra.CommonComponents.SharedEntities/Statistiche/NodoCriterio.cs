/*
 * Describes a leaf criterion of a filter tree. It implements Nodo, so it can sit in
 * NodoGruppo.NodiFigli, and it carries the QueryItem pieces for its condition. Its ToString
 * supplies the text that NodoGruppo.ToString joins into the tree's expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	/// <summary>
	/// Classe per la definizione dei nodi di tipo criterio filtro
	/// </summary>
	public class NodoCriterio : BaseModel, Nodo
    {
		private int m_IdCriterio;
		public int IdCriterio
		{
			get { return m_IdCriterio; }
			set { m_IdCriterio = value; OnPropertyChanged("IdCriterio"); }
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

		private string m_OperandoDescrizione;
		public string OperandoDescrizione
		{
			get { return m_OperandoDescrizione; }
			set { m_OperandoDescrizione = value; OnPropertyChanged("OperandoDescrizione"); }
		}

		private List<QueryItem> m_QueryItems;
		public List<QueryItem> QueryItems
		{
			get { return m_QueryItems; }
			set { m_QueryItems = value; OnPropertyChanged("QueryItems"); }
		}

		private bool m_IsDateValid;
		public bool IsDateValid
		{
			get
			{
				return m_IsDateValid;
			}
			set
			{
				m_IsDateValid = value;
				OnPropertyChanged("IsDateValid");
			}
		}

		public override string ToString()
		{
			// Drops the text before the first comma and rejoins the rest with commas: "A,B,C"
			// gives "B,C", and a description with no comma gives an empty string.
			var parti = Descrizione.Split(',');
			string result = "";
			if (parti.Count() > 0)
			{
				for (int i = 0; i < parti.Count(); i++)
                {
					if (i > 0) 
                    {                        
							// A comma is added only from the second kept part on, so the result
							// never starts with a comma.
							if (i > 1) 
								result += ",";

							result += parti[i];
                    }
				}
			}
			return result;
		}
	}
}
