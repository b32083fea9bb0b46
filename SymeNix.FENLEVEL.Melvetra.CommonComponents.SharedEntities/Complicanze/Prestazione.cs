/*
 * Prestazione is an EsameStrumentale that also implements NodoAlbero. It adds a group key, a
 * preferred flag and tree-view state. PrestazioneGruppo extends it with a group name and a further
 * key. Of the members Prestazione adds, only IdSPR and Preferito go into Newtonsoft.Json output.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Base;
using Newtonsoft.Json;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class Prestazione : EsameStrumentale, NodoAlbero
    {
        #region Members

        private Nullable<Int32> m_IdSpig;
        private Nullable<Int32> m_IdSPR;
        private Boolean m_Preferito;
        private Boolean m_IsSelected;
        private Boolean m_IsExpanded;
        private Nullable<Int32> m_Gruppo;
        
        #endregion

        #region Properties


        /// <summary>
        /// IdSpig is excluded from JSON along with IsSelected, IsExpanded and Gruppo. After
        /// deserialization those four keep their defaults: null for the nullable ones and false for
        /// the flags.
        /// </summary>
        [JsonIgnore]
        public Nullable<Int32> IdSpig
        {
            get { return m_IdSpig; }
            set { m_IdSpig = value; OnPropertyChanged("IdSpig"); }
        }
        
        /// <summary>
        /// IdSPR is nullable here, and PrestazioneGruppo declares its own Int32 IdSPR that hides
        /// this one.
        /// </summary>
        public Nullable<Int32> IdSPR
        {
            get { return m_IdSPR; }
            set { m_IdSPR = value; OnPropertyChanged("IdSPR"); }
        }

        /// <summary>
        /// Proprietà che indica se una prestazione fa parte di quelle pre-
        /// ferite dall'utente in modo da poterci accedere subito tramite la
        /// scheda delle prescrizioni (nodi prestazioni / preferiti)
        /// </summary>
        public Boolean Preferito
        {
            get { return m_Preferito; }
            set { m_Preferito = value; OnPropertyChanged("Preferito"); }
        }

        [JsonIgnore]
        public Boolean IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; OnPropertyChanged("IsSelected"); }
        }
        
        [JsonIgnore]
        public Boolean IsExpanded
        {
            get { return m_IsExpanded; }
            set { m_IsExpanded = value; OnPropertyChanged("IsExpanded"); }
        }
        
        [JsonIgnore]
        public Nullable<Int32> Gruppo 
        {
            get { return m_Gruppo; }
            set { m_Gruppo = value; OnPropertyChanged("Gruppo"); }
        }

        #endregion
    }

    /// <summary>
    /// Its IdSPR hides Prestazione.IdSPR rather than overriding it, and the two have separate
    /// storage. Read through a Prestazione reference, an instance returns the nullable base value,
    /// not the Int32 set here. All three members are auto-properties that call no
    /// OnPropertyChanged.
    /// </summary>
    public class PrestazioneGruppo:Prestazione
    {
        /// <summary>
        /// Chiave esterna di SP_Raggruppamenti
        /// </summary>
        public Int32 IdSPR { get; set; }
        public String NomeGruppo { get; set; }
        public Nullable<Int32> IdCentroruppo { get; set; }

    }
}
