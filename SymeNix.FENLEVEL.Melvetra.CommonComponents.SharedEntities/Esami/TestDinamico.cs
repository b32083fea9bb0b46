/*
 * Two data classes built on BaseModel: TestDinamico holds a test's id, name, description and date,
 * and TestDinamicoEsame holds one exam row with its name, unit, format, note and a collection of
 * TestDinamicoValore items. Properties with a backing field store the value and then pass their
 * own name to OnPropertyChanged, while the auto-properties never call it.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Common;

    /// <summary>
    /// Test diagnostico
    /// </summary>
    public class TestDinamico : BaseModel
    {
        /// <summary>
        /// ID del test
        /// </summary>
        public int IdTest { get; set; }

        /// <summary>
        /// Nome del test
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Descrizione del test
        /// </summary>
        public string Descrizione { get; set; }

        private DateTime m_Data;
        /// <summary>
        /// Data associata al test
        /// </summary>
        public DateTime Data
        {
            get { return m_Data; }
            // The new value is stored before OnPropertyChanged runs, so anything reading Data
            // during that call sees the new date; IdTest, Nome and Descrizione are auto-properties
            // and never call it.
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }
   
    }

    public class TestDinamicoEsame : BaseModel
    {
        public TestDinamicoEsame()
        {
            // Starts with an empty collection so ValoriTestDinamicoEsame is not null on a new
            // instance, though the setter can still replace it with null.
            ValoriTestDinamicoEsame = new ObservableCollection<TestDinamicoValore>();
        }
                
        public int IdTest { get; set; }
        public int IdValore { get; set; }

        public string DescrCompleta
        {
            // Computed on each read and never passed to OnPropertyChanged. With NomeEsame "A" and
            // UM "mg" it returns "A [mg]"; with UM null or empty it returns just NomeEsame, which
            // may itself be null.
            get
            {
                if (!string.IsNullOrEmpty(UM))
                {
                    return string.Format("{0} [{1}]", NomeEsame, UM);
                }
                else
                {
                    return NomeEsame;
                }
            }
        }

        private string m_Formato;

        public string Formato
        {
            get
            {
                // A null backing field reads as string.Empty, so callers never get null from
                // Formato, even before it is set.
                if (m_Formato != null)
                {
                    return m_Formato;
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {
                m_Formato = value;
                OnPropertyChanged("Formato");
            }
        }

        public string NomeEsame { get; set; }

        public string UM { get; set; }

        public string Tipo { get; set; }

        private string m_Nota;

        public string Nota
        {
            get
            {
                return m_Nota;
            }

            set
            {
                m_Nota = value;
                OnPropertyChanged("Nota");
            }
        }

        private ObservableCollection<TestDinamicoValore> m_ValoriTestDinamicoEsame;
        public ObservableCollection<TestDinamicoValore> ValoriTestDinamicoEsame
        {
            get
            {
                return m_ValoriTestDinamicoEsame;
            }
            set
            {
                m_ValoriTestDinamicoEsame = value;
                OnPropertyChanged("ValoriTestDinamicoEsame");
            }
        }
    }
}
