/*
 * Wraps a list of StatoFollowUpItem entries and exposes Warning, the highest Warning among the
 * items and their direct FollowUpChildren, or 0 when the list is empty.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;
using System.Linq;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class StatoFollowUp : BaseModel
    {
        private ObservableCollection<StatoFollowUpItem> m_ListaFollowUp;
        public ObservableCollection<StatoFollowUpItem> ListaFollowUp
        {
            get { return m_ListaFollowUp; }
            set
            {
                m_ListaFollowUp = value;
                OnPropertyChanged("ListaFollowUp");
                // Warning is computed, so its notification is raised only here, when the whole
                // list is replaced. Adding items or changing an item's Warning does not raise it
                // again.
                OnPropertyChanged("Warning");
            }
        }

        public int Warning
        {
            get
            {
                // ListaFollowUp must not be null, because Any on a null source throws.
                if (ListaFollowUp.Any())
                {
                    var allItems = ListaFollowUp.SelectMany(x => x.FollowUpChildren).ToList();
                    // For example, items with Warning 1 and 2 whose children have 3 give 3; with
                    // no children anywhere the result is 2. Only one level of children is
                    // searched.
                    return allItems.Any()
                            ? Math.Max(
                                ListaFollowUp.Max(x => x.Warning)
                                , allItems.Max(x => x.Warning)
                                )
                            : ListaFollowUp.Max(x => x.Warning);
                }
                return 0;
            }
        }
       
        public StatoFollowUp()
        {
            // Assigned through the setter, so both notifications fire during construction.
            ListaFollowUp = new ObservableCollection<StatoFollowUpItem>();
        }
    }
}
