/*
 * Represents a selectable item that keeps a set of associated integer ids and a flag telling
 * whether that set has changed. AddIdAssociato and RemoveIdAssociato go through the HashSet and
 * set IsModified only when the set actually changed, so adding an id twice or removing an absent
 * one returns false and leaves the flag alone. Selezionata and TuttePrest notify through
 * PropertyChanged; the other properties, IsModified included, do not.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class ItemPrestEse : INotifyPropertyChanged
    {
        public ItemPrestEse()
        {
            idAssociati = new HashSet<int>();
            isModified = false;
            m_Selezionata = false;
        }

        private bool m_Selezionata;
        [JsonIgnore]
        public bool Selezionata
        {
            get { return m_Selezionata; }
            set { m_Selezionata = value; OnPropertyChanged(nameof(Selezionata)); }
        }
        public int Id { get; set; }
        public string Descrizione { get; set; }
        public string DescrProdPrest { get; set; }

        private int m_TuttePrest;
        public int TuttePrest
        {
            get { return m_TuttePrest; }
            set { m_TuttePrest = value; OnPropertyChanged(nameof(TuttePrest)); }
        }

        public string Codice { get; set; }
        public string CodiceNTR_ICD9CM { get; set; }
        public string Branca { get; set; }
        //Proprietà per il binding
        private bool isModified;
        public bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                isModified = value;
            }
        }
        /// <summary>
        /// Created empty in the constructor and never reassigned, so IdAssociati is never null; the
        /// getter hands out the live set, and changes made through it directly do not touch
        /// IsModified.
        /// </summary>
        private HashSet<int> idAssociati;
        public HashSet<int> IdAssociati
        {
            get
            {
                return idAssociati;
            }
        }
        /// <summary>
        /// Adding 5 to {3} gives {3, 5}, returns true and sets IsModified; adding 5 again returns
        /// false with no change.
        /// </summary>
        public bool AddIdAssociato(int idAssociato)
        {
            if (idAssociati.Add(idAssociato))
            {
                isModified = true;
                return true;
            }
            return false;
        }
        public bool RemoveIdAssociato(int idAssociato)
        {
            if (idAssociati.Remove(idAssociato))
            {
                isModified = true;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Empties the set and leaves IsModified as it was.
        /// </summary>
        public void ClearIdAssociati()
        {
            idAssociati.Clear();
        }
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
