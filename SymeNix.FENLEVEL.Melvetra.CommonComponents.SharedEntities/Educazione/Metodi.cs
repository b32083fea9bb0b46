/*
 * Holds selections in a three-level method hierarchy. Metodi records one chosen identifier per
 * level and can copy itself, while Contratto1, Contratto2 and Contratto3 are the bindable nodes of
 * each level, nested through their list properties. Only the selection and expansion flags raise
 * change notifications; the identifiers, names and child lists are plain auto-properties.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
	using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

    #region Metodi
    public class Metodi : ICloneable
    {
        public int IdMetodo1 { get; set; }
        public int IdMetodo2 { get; set; }
        public int IdMetodo3 { get; set; }

        public object Clone()
        {
            // Copies the three integers into a new instance, so changing the copy leaves this one
            // unchanged.
            return new Metodi { IdMetodo1 = this.IdMetodo1, IdMetodo2 = this.IdMetodo2, IdMetodo3 = this.IdMetodo3 };
        }
    }
    #endregion

    #region Contratto
    public class Contratto1 : BaseModel
    {
        #region member variables
		bool m_Selected1;
        #endregion

        #region public properties

        public int IdMetodo1 { get; set; }

		public int IdEP { get; set; }

		public int IdEPD { get; set; }

        public string NomeMetodo1 { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null until assigned.
        /// </summary>
        public List<Contratto2> contratto2 { get; set; }

        public bool Selected1
        {
            get { return m_Selected1; }
            set
            {
                m_Selected1 = value;
                OnPropertyChanged("Selected1");
            }
        }
        #endregion

    }

    public class Contratto2 : BaseModel
    {
        #region member variables
        bool m_Selected2;
        bool m_IsExpanded;
        #endregion

        #region public properties

        public int IdMetodo2 { get; set; }

        /// <summary>
        /// Integer kept alongside the node's own IdMetodo2; nothing here checks it against a
        /// Contratto1.
        /// </summary>
        public int IdMetodoPadre1 { get; set; }

        public string NomeMetodo2 { get; set; }

        /// <summary>
        /// Children of this level; like contratto2, it is null until assigned.
        /// </summary>
        public List<Contratto3> contratto3 { get; set; }

        public bool Selected2
        {
            get { return m_Selected2; }
            set
            {
                m_Selected2 = value;
                OnPropertyChanged("Selected2");
            }
        }

        /// <summary>
        /// Raises its own change notification so a bound tree view can follow expansion.
        /// </summary>
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
        #endregion

    }

    public class Contratto3 : BaseModel
    {
        #region member variables
		bool m_Selected3;
		bool m_IsExpanded;
        #endregion

        #region public properties

        public int IdMetodo3 { get; set; }

        public int IdMetodoPadre2 { get; set; }

        public string NomeMetodo3 { get; set; }

        public bool Selected3
        {
            get { return m_Selected3; }
            set
            {
                m_Selected3 = value;
                OnPropertyChanged("Selected3");
            }
        }

        public bool IsExpanded
        {
            get { return true; }
            set
            {
				m_IsExpanded = value;
				OnPropertyChanged("IsExpanded");
            }
        }

        #endregion

    }
    #endregion
}
