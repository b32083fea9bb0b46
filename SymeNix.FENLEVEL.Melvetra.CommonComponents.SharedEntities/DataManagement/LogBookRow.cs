/*
 * One logbook row: a date plus nested lists of glucose and insulin points, where this class
 * assigns no meaning to the inner lists. Both lists start null and call their notification only
 * when replaced as a whole.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class LogBookRow : BaseModel
    {
        private DateTime m_Data;
        public DateTime Data
        {
            set { m_Data = value; OnPropertyChanged("Data"); }
            get { return m_Data; }
        }

        private List<List<Glicemia>> m_ValoriGlicemia;
        public List<List<Glicemia>> ValoriGlicemia
        {
            set { m_ValoriGlicemia = value; OnPropertyChanged("ValoriGlicemia"); }
            get { return m_ValoriGlicemia; }
        }

        private List<List<Insulina>> m_ValoriInsulina;
        public List<List<Insulina>> ValoriInsulina
        {
            set { m_ValoriInsulina = value; OnPropertyChanged("ValoriInsulina"); }
            get { return m_ValoriInsulina; }
        }
    }
}
