/*
 * One hypoglycaemia assessment tied to a patient record and form (IdAna, IdScheda) on a date. Its
 * codes, counts and free text are nullable, so an unfilled item stays null instead of reading 0.
 * Beside the scalar fields it owns two composite parts: a collection of IpoglicemiaGrave episodes
 * and a single IpoglicemiaAutocontrollo record. Every property has a field-backed setter that
 * calls OnPropertyChanged with its own name. The constructor creates the episode collection but
 * leaves the self-monitoring record null.
 */
using System;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Base;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class Ipoglicemia : BaseModel
    {
        public Ipoglicemia()
        {
            // Only the episode collection is allocated here. Ipoglicemia_Grave can be enumerated
            // at once, but Ipoglicemia_Autocontrollo stays null until assigned, so readers must
            // check it before use.
            Ipoglicemia_Grave = new ObservableCollection<IpoglicemiaGrave>();
        }

        #region Members
        /// <summary>
        /// IdAna and IdScheda are non-nullable and read 0 until set. They have the same names and
        /// types as the fields on IpoglicemiaGrave.
        /// </summary>
        private int m_IdAna;
        private short m_IdScheda;
        /// <summary>
        /// Data is non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime m_Data;
        /// <summary>
        /// From here to m_Quest_4_op every scalar field is nullable, so null and 0 remain separate
        /// states for each value.
        /// </summary>
        private Nullable<short> m_IpoGrave;
        private Nullable<short> m_N_IpoGrave;
        private Nullable<short> m_Quest_1;
        private Nullable<short> m_Quest_2;
        private Nullable<short> m_Quest_3;
        private Nullable<short> m_Quest_4;
        private Nullable<short> m_Quest_Ris;
        private Nullable<short> m_IpoSintDim;
        /// <summary>
        /// The field name uses a lower-case n, but the property exposing it is N_IpoSintDim, and
        /// its notification uses that property name.
        /// </summary>
        private Nullable<short> m_n_IpoSintDim;
        private Nullable<short> m_Preval_IpoSintDim;
        private Nullable<short> m_IpoAsintDim;
        private Nullable<short> m_N_IpoAsintDim;
        private Nullable<short> m_Preval_IpoAsintDim;
        /// <summary>
        /// The four episode-count fields are Nullable&lt;int&gt;, wider than the
        /// Nullable&lt;short&gt; used for the other counts in this class.
        /// </summary>
        private Nullable<int> m_N_IPO_60;
        private Nullable<int> m_N_IPO_75_55;
        private Nullable<int> m_N_IPO_54_45;
        private Nullable<int> m_N_IPO_45;
        private Nullable<short> m_Quest_4_op;
        private String m_Nota;
        
        /// <summary>
        /// The two composite parts are separate objects reached through their own properties.
        /// Replacing either one fires a single notification here; changes inside them do not pass
        /// through this class's setters.
        /// </summary>
        private ObservableCollection<IpoglicemiaGrave> m_Ipoglicemia_Grave;
        private IpoglicemiaAutocontrollo m_Ipoglicemia_Autocontrollo;
        #endregion

        #region Properties
                
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        public short IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value; OnPropertyChanged("IdScheda"); }
        }

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
                
        /// <summary>
        /// Viene impostata la storia di Ipoglicemia grave, visualizzabile con il pulsante relativo
        /// sulla scheda Ipoglicemia
        /// </summary>
        public Nullable<short> IpoGrave 
        {
            // N_IpoGrave beside it is a separate nullable count, and nothing here keeps it equal
            // to the number of items in Ipoglicemia_Grave.
            get { return m_IpoGrave; }
            set { m_IpoGrave = value; OnPropertyChanged("IpoGrave"); }
        }
        
        public Nullable<short> N_IpoGrave 
        {
            get { return m_N_IpoGrave; }
            set { m_N_IpoGrave = value; OnPropertyChanged("N_IpoGrave"); }
        }
        
        /// <summary>
        /// Quest_1 to Quest_4, Quest_Ris and Quest_4_op are independent nullable values; no
        /// property here derives Quest_Ris from the others.
        /// </summary>
        public Nullable<short> Quest_1 
        {
            get { return m_Quest_1; }
            set { m_Quest_1 = value; OnPropertyChanged("Quest_1"); }
        }
        public Nullable<short> Quest_2 
        {
            get { return m_Quest_2; }
            set { m_Quest_2 = value; OnPropertyChanged("Quest_2"); }
        }
        public Nullable<short> Quest_3 
        {
            get { return m_Quest_3; }
            set { m_Quest_3 = value; OnPropertyChanged("Quest_3"); }
        }
        public Nullable<short> Quest_4 
        {
            get { return m_Quest_4; }
            set { m_Quest_4 = value; OnPropertyChanged("Quest_4"); }
        }
        public Nullable<short> Quest_Ris 
        {
            get { return m_Quest_Ris; }
            set { m_Quest_Ris = value; OnPropertyChanged("Quest_Ris"); }
        }

        /// <summary>
        /// Si = 1 / No = 0
        /// </summary>
        public Nullable<short> IpoSintDim 
        {
            // Null is neither of the two documented codes. IpoAsintDim below has the same
            // Nullable<short> shape.
            get { return m_IpoSintDim; }
            set { m_IpoSintDim = value; OnPropertyChanged("IpoSintDim"); }
        }
       
        public Nullable<short> N_IpoSintDim 
        {
            get { return m_n_IpoSintDim; }
            set { m_n_IpoSintDim = value; OnPropertyChanged("N_IpoSintDim"); }
        }
        public Nullable<short> Preval_IpoSintDim
        {
            get { return m_Preval_IpoSintDim; }
            set { m_Preval_IpoSintDim = value; OnPropertyChanged("Preval_IpoSintDim"); }
        }        
        public Nullable<short> IpoAsintDim 
        {
            get { return m_IpoAsintDim; }
            set { m_IpoAsintDim = value; OnPropertyChanged("IpoAsintDim"); }
        }                
        public Nullable<short> N_IpoAsintDim 
        {
            get { return m_N_IpoAsintDim; }
            set { m_N_IpoAsintDim = value; OnPropertyChanged("N_IpoAsintDim"); }
        }
        public Nullable<short> Preval_IpoAsintDim 
        {
            get { return m_Preval_IpoAsintDim; }
            set { m_Preval_IpoAsintDim = value; OnPropertyChanged("Preval_IpoAsintDim"); }
        }

        /// <summary>
        /// N. Episodi di ipoglicemia asintomatica nelle ultime 4 settimane inferiori o uguali a 60 mg/dl
        /// </summary>
        public Nullable<int> N_IPO_60
        {
            // Unlike IpoglicemiaAutocontrollo.Valore_60, which is summed from its three bands,
            // this value has its own setter and is never recomputed from N_IPO_75_55, N_IPO_54_45
            // and N_IPO_45.
            get { return m_N_IPO_60; }
            set { m_N_IPO_60 = value; OnPropertyChanged("N_IPO_60"); }
        }

        /// <summary>
        /// N. Episodi di ipoglicemia asintomatica nelle ultime 4 settimane tra 55 e 75 mg/dl
        /// </summary>
        public Nullable<int> N_IPO_75_55
        {
            get { return m_N_IPO_75_55; }
            set { m_N_IPO_75_55 = value; OnPropertyChanged("N_IPO_75_55"); }
        }

        /// <summary>
        /// N. Episodi di ipoglicemia asintomatica nelle ultime 4 settimane tra 45 e 54 mg/dl
        /// </summary>
        public Nullable<int> N_IPO_54_45
        {
            get { return m_N_IPO_54_45; }
            set { m_N_IPO_54_45 = value; OnPropertyChanged("N_IPO_54_45"); }
        }

        public Nullable<int> N_IPO_45
        {
            get { return m_N_IPO_45; }
            set { m_N_IPO_45 = value; OnPropertyChanged("N_IPO_45"); }
        }
        public Nullable<short> Quest_4_op 
        {
            get { return m_Quest_4_op; }
            set { m_Quest_4_op = value; OnPropertyChanged("Quest_4_op"); }
        }
        
        public String Nota 
        {
            // Nota has no default, so a new instance holds null rather than an empty string.
            get { return m_Nota; }
            set { m_Nota = value; OnPropertyChanged("Nota"); }
        }
        #endregion

        #region Composite Tables
        
        #region Tabella Grave

        /// <summary>
        /// Collezione degli episodi di ipoglicemia grave
        /// </summary>
        public ObservableCollection<IpoglicemiaGrave> Ipoglicemia_Grave
        {
            // Replacing the collection notifies Ipoglicemia_Grave. Adding or removing items
            // instead raises the ObservableCollection's own CollectionChanged event, not this
            // property's notification. The setter does not reject null.
            get { return m_Ipoglicemia_Grave; }
            set { m_Ipoglicemia_Grave = value; OnPropertyChanged("Ipoglicemia_Grave"); }
        }
        #endregion

        #region Tabella Autocontrollo
        public IpoglicemiaAutocontrollo Ipoglicemia_Autocontrollo
        {
            // This is null on a new instance because the constructor does not create it.
            get { return m_Ipoglicemia_Autocontrollo; }
            set { m_Ipoglicemia_Autocontrollo = value; OnPropertyChanged("Ipoglicemia_Autocontrollo"); }
        }
        #endregion

        #endregion
    }
}
