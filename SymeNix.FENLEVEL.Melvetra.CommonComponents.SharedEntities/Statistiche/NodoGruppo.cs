/*
 * Groups child nodes of a filter tree under one operator. ToString walks the children recursively
 * and builds a parenthesised expression, calling NodoCriterio.ToString at the leaves. A new group
 * starts with id 0, the AND operator and an empty child collection.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	/// <summary>
	/// Classe per la definizione dei nodi di tipo gruppo
	/// </summary>
	public class NodoGruppo : BaseModel, Nodo
    {
        public NodoGruppo() {
            IdGruppoCondizione = 0;
            Operatore = Operatori.AND;
            NodiFigli = new ObservableCollection<Nodo>();
        }

        private int m_IdGruppoCondizione;
		public int IdGruppoCondizione
		{
			get { return m_IdGruppoCondizione; }
			set { m_IdGruppoCondizione = value; OnPropertyChanged("IdGruppoCondizione"); }
		}

		private Operatori m_Operatore;
		public Operatori Operatore
		{
			get { return m_Operatore; }
			set { m_Operatore = value; OnPropertyChanged("Operatore"); }
		}

		private int? m_IdPadre;
		public int? IdPadre
		{
			get { return m_IdPadre; }
			set { m_IdPadre = value; OnPropertyChanged("IdPadre"); }
		}

		private ObservableCollection<Nodo> m_NodiFigli;
		public ObservableCollection<Nodo> NodiFigli
		{
			get { return m_NodiFigli; }
			set { m_NodiFigli = value; OnPropertyChanged("NodiFigli"); }
		}

		public override string ToString()
		{
			// Empty child groups are skipped. With AND and criteria x and y, the result is "( x
			// AND y )", while NOTOR joins with OR and puts its own name in front: "NOTOR ( x OR y
			// )".
			if (Operatore != Operatori.NOTOR)
				return string.Format("( {0} )", string.Join(string.Format(" {0} ", Operatore), NodiFigli.Where(x => x is NodoCriterio || (x is NodoGruppo && (x as NodoGruppo).NodiFigli.Any()))));
			else
				return string.Format("{0} ( {1} )", Operatore, string.Join(string.Format(" {0} ", Operatori.OR), NodiFigli.Where(x => x is NodoCriterio || (x is NodoGruppo && (x as NodoGruppo).NodiFigli.Any()))));
		}
	}
}
