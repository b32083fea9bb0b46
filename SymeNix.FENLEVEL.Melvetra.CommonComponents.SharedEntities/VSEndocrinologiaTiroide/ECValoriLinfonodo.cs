/*
 * Bindable model of one lymph node entry for a patient and record. It links an ECLinfonodo to its
 * position (AsseX, AsseY), its site, size, count and appearance codes, and visibility and deletion
 * flags. Most setters store into a backing field and then call OnPropertyChanged from BaseModel
 * with the property name. UpdateLinfonodo and IsFake are auto-properties that never notify, and
 * Operato is derived from the linked ECLinfonodo rather than stored.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
    #region ECValoriLinfonodo
    public class ECValoriLinfonodo : BaseModel
    {
        /// <summary>
        /// Visibile starts true, so a new entry is shown by default, while every other bool starts
        /// false.
        /// </summary>
        public ECValoriLinfonodo()
        {
            Visibile = true;
        }

        private ECLinfonodo m_Linfonodo;
        public ECLinfonodo Linfonodo
        {
            get { return m_Linfonodo; }
            set 
            { 
                // Stores the reference and notifies only "Linfonodo". Operato reads through this
                // reference, but no "Operato" notification is raised when it changes.
                m_Linfonodo = value;
                OnPropertyChanged("Linfonodo");
            }
        }
        public bool UpdateLinfonodo { get; set; }
        
        /// <summary>
        /// Kept separately from Linfonodo, so assigning one does not update the other.
        /// </summary>
        private int m_IdLinfonodo;
        public int IdLinfonodo
        {
            get { return m_IdLinfonodo; }
            set { m_IdLinfonodo = value; OnPropertyChanged("IdLinfonodo"); }
        }

        private int m_IdSPD;
        public int IdSPD
        {
            get { return m_IdSPD; }
            set { m_IdSPD = value; OnPropertyChanged("IdSPD"); }
        }
        
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        /// <summary>
        /// AsseX and AsseY are non-nullable doubles, so an entry that has not been placed reads 0,
        /// 0.
        /// </summary>
        private double m_AsseX;
        public double AsseX
        {
            get { return m_AsseX; }
            set { m_AsseX = value; OnPropertyChanged("AsseX"); }
        }

        private double m_AsseY;
        public double AsseY
        {
            get { return m_AsseY; }
            set { m_AsseY = value; OnPropertyChanged("AsseY"); }
        }

        private Nullable<short> m_Adenopatia;
        public Nullable<short> Adenopatia
        {
            get { return m_Adenopatia; }
            set { m_Adenopatia = value; OnPropertyChanged("Adenopatia"); }
        }

        private Nullable<short> m_Sede;
        public Nullable<short> Sede
        {
            get { return m_Sede; }
            set { m_Sede = value; OnPropertyChanged("Sede"); }
        }

        /// <summary>
        /// Dimensione1 and Dimensione2 are nullable doubles and DiametroMaxLinfonodo is a nullable
        /// int. Nothing in this class derives any of them from the others.
        /// </summary>
        private Nullable<double> m_Dimensione1;
        public Nullable<double> Dimensione1
        {
            get { return m_Dimensione1; }
            set { m_Dimensione1 = value; OnPropertyChanged("Dimensione1"); }
        }

        private Nullable<double> m_Dimensione2;
        public Nullable<double> Dimensione2
        {
            get { return m_Dimensione2; }
            set { m_Dimensione2 = value; OnPropertyChanged("Dimensione2"); }
        }

        private Nullable<int> m_NumeroLinfonodi;
        public Nullable<int> NumeroLinfonodi
        {
            get { return m_NumeroLinfonodi; }
            set { m_NumeroLinfonodi = value; OnPropertyChanged("NumeroLinfonodi"); }
        }

        private Nullable<int> m_DiametroMaxLinfonodo;
        public Nullable<int> DiametroMaxLinfonodo
        {
            get { return m_DiametroMaxLinfonodo; }
            set { m_DiametroMaxLinfonodo = value; OnPropertyChanged("DiametroMaxLinfonodo"); }
        }

        private Nullable<short> m_Aspetto;
        public Nullable<short> Aspetto
        {
            get { return m_Aspetto; }
            set { m_Aspetto = value; OnPropertyChanged("Aspetto"); }
        }

        private bool m_Metastasi;
        public bool Metastasi
        {
            get { return m_Metastasi; }
            set { m_Metastasi = value; OnPropertyChanged("Metastasi"); }
        }

        private Nullable<short> m_EstenExtracapsulare;
        public Nullable<short> EstenExtracapsulare
        {
            get { return m_EstenExtracapsulare; }
            set { m_EstenExtracapsulare = value; OnPropertyChanged("EstenExtracapsulare"); }
        }

        private bool m_Visibile;
        public bool Visibile
        {
            get { return m_Visibile; }
            set { m_Visibile = value; OnPropertyChanged("Visibile"); }
        }

        /// <summary>
        /// Marks the entry without removing it, so the object stays in any list that holds it until
        /// that list is filtered on this flag.
        /// </summary>
        private bool m_IsDeleted;
        public bool IsDeleted
        {
            get { return m_IsDeleted; }
            set { m_IsDeleted = value; OnPropertyChanged("IsDeleted"); }
        }

        /// <summary>
        /// False when Linfonodo is null, and otherwise mirrors Linfonodo.Operato. The &amp;&amp;
        /// short-circuits, so a null link is never dereferenced, and the value is recomputed on
        /// each read.
        /// </summary>
        public bool Operato
        {
            get { return Linfonodo != null && Linfonodo.Operato; }
        }

        /// <summary>
        /// A plain auto-property, so assigning it raises no change notification.
        /// </summary>
        public bool IsFake { get; set; }
    }
    #endregion
}
