/*
 * A chart point for a glucose reading that adds a record id, a reading type and a level to the
 * ChartBase fields.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class Glicemia : ChartBase
    {
        private int m_IdRec;
        public int IdRec
        {
            set { m_IdRec = value; OnPropertyChanged("IdRec"); }
            get { return m_IdRec; }
        }

        private TipiGlicemia m_TipoGlicemia;
        public TipiGlicemia TipoGlicemia
        {
            set { m_TipoGlicemia = value; OnPropertyChanged("TipoGlicemia"); }
            get { return m_TipoGlicemia; }
        }

        private LivelliGlicemia m_LivelloGlicemia;
        public LivelliGlicemia LivelloGlicemia
        {
            set { m_LivelloGlicemia = value; OnPropertyChanged("LivelloGlicemia"); }
            get { return m_LivelloGlicemia; }
        }

        public override string ToString()
        {
            // Formats Data and Valore with the current culture, separated by a space; Time and the
            // type fields are left out.
            return String.Format("{0} {1}", Data, Valore);
        }
    }
}
