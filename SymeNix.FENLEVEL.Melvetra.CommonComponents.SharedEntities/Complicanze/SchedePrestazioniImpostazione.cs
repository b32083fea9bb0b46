/*
 * Describes settings for one field as a BaseModel entity. Tabella and Campo are strings.
 * ValoreMin, ValoreMax, RangeMin and RangeMax hold optional numeric bounds. Formato holds a format
 * string from which NumberDecimal derives a count of decimals. Codifica is a read-only view of
 * Campo, so the Campo setter also announces Codifica.
 */
using System;
using System.Linq;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.CustomExceptions;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class SchedePrestazioniImpostazione : BaseModel
    {
        #region declare

        private string m_Tabella;

        private string m_Campo;

        private double? m_ValoreMin;

        private double? m_ValoreMax;

        private double? m_RangeMin;

        private double? m_RangeMax;

        private string m_Formato;

        #endregion

        #region constructor

        /// <summary>
        /// Defaults go through the setters, so each one calls OnPropertyChanged during
        /// construction, while RangeMin and RangeMax are left null.
        /// </summary>
        public SchedePrestazioniImpostazione()
        {
            Formato = "#";
            ValoreMin = -100000;
            ValoreMax = 100000;
        }

        #endregion

        #region property

        public string Tabella
        {
            get { return m_Tabella; }
            set
            {
                m_Tabella = value;
                OnPropertyChanged("Tabella");
            }
        }

        public string Campo
        {
            get { return m_Campo; }
            set
            {
                m_Campo = value;
                OnPropertyChanged("Campo");
                // Codifica returns m_Campo directly, so it has to be announced here to stay in
                // step with Campo.
                OnPropertyChanged("Codifica");
            }
        }

        public double? ValoreMin
        {
            get { return m_ValoreMin; }
            set
            {
                m_ValoreMin = value;
                OnPropertyChanged("ValoreMin");
            }
        }
        
        public double? ValoreMax
        {
            get { return m_ValoreMax; }
            set
            {
                m_ValoreMax = value;
                OnPropertyChanged("ValoreMax");
            }
        }

        public double? RangeMin
        {
            get { return m_RangeMin; }
            set
            {
                m_RangeMin = value;
                OnPropertyChanged("RangeMin");
            }
        }
        
        public double? RangeMax
        {
            get { return m_RangeMax; }
            set
            {
                m_RangeMax = value;
                OnPropertyChanged("RangeMax");
            }
        }

        public string Formato
        {
            get { return m_Formato; }
            set
            {
                m_Formato = value;
                OnPropertyChanged("Formato");
            }
        }

        /// <summary>
        /// Returns 0 when Formato is null, empty or contains a '#' anywhere. Otherwise it splits
        /// Formato on '.' and returns the length of the text after the first dot, so "0.00" gives
        /// 2, "0" gives 0 and "#.##" gives 0. It never returns null even though the type is
        /// nullable.
        /// </summary>
        public Nullable<int> NumberDecimal
        {
            get
            {
                if (string.IsNullOrEmpty(Formato) || Formato.Contains("#"))
                    return 0;
                else
                {
                    string[] SplitFormato = Formato.Split('.');
                    // With more than one dot, only the second piece counts: "0.0.00" splits into
                    // three pieces and yields 1.
                    if (SplitFormato.Count() > 1)
                        return SplitFormato[1].Length;
                    else
                        return 0;
                }
            }
        }

        public string Codifica
        {
            get
            {
                return m_Campo;
            }
        }

        #endregion
    }
}
