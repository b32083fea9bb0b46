/*
 * Holds one record of parent data under an integer IdAna: two nullable heights, a TabAltezza
 * selector and two mirrored sets of seven Int16 codes, one set with suffix F and one with suffix
 * M. Every setter first stores the value in its backing field and then calls the inherited
 * OnPropertyChanged with the property's name as a literal string, so a handler that reads the
 * property during that call already sees the new value. The class does no validation or
 * conversion; callers fill it and read it.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    public class PInfoGenitori: Core.BaseClasses.BaseModel 
    {
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            // The notification fires on every assignment, even when the new value equals the old
            // one, because no comparison is made before it.
            set { m_IdAna = value; OnPropertyChanged("IdAna");}
        }

        /// <summary>
        /// Nullable, so an unknown height stays null rather than 0; a new instance starts with both
        /// heights null.
        /// </summary>
        private float ? m_AltezzaMadre;
        public float ? AltezzaMadre
        {
            get { return m_AltezzaMadre; }
            set { m_AltezzaMadre = value; OnPropertyChanged("AltezzaMadre");}
        }
        private float ? m_AltezzaPadre;
        public float ? AltezzaPadre
        {
            get { return m_AltezzaPadre; }
            set { m_AltezzaPadre = value; OnPropertyChanged("AltezzaPadre");}
        }

        /// <summary>
        /// Until it is set, this holds the enum's default value, which is zero.
        /// </summary>
        private enumTabPi m_TabAltezza;
        public enumTabPi TabAltezza
        {
            get { return m_TabAltezza; }
            set { m_TabAltezza = value; OnPropertyChanged("TabAltezza");}
        }

        /// <summary>
        /// The Int16 codes are not nullable, so a code that is never assigned reads as 0, the same
        /// as an explicit 0, and the two cannot be told apart here.
        /// </summary>
        private Int16 m_StatoCivileF;
        public Int16 StatoCivileF
        {
            get { return m_StatoCivileF; }
            set { m_StatoCivileF = value; OnPropertyChanged("StatoCivileF"); }
        }

        private Int16 m_ScolaritaF;
        public Int16 ScolaritaF
        {
            get { return m_ScolaritaF; }
            set { m_ScolaritaF = value; OnPropertyChanged("ScolaritaF"); }
        }

        private Int16 m_ProfessioneF;
        public Int16 ProfessioneF
        {
            get { return m_ProfessioneF; }
            set { m_ProfessioneF = value; OnPropertyChanged("ProfessioneF"); }
        }

        private Int16 m_RazzaF;
        public Int16 RazzaF
        {
            get { return m_RazzaF; }
            set { m_RazzaF = value; OnPropertyChanged("RazzaF"); }
        }

        private Int16 m_StatoNascitaF;
        public Int16 StatoNascitaF
        {
            get { return m_StatoNascitaF; }
            set { m_StatoNascitaF = value; OnPropertyChanged("StatoNascitaF"); }
        }
        
        private Int16 m_ItaLinguaF;
        public Int16 ItaLinguaF
        {
            get { return m_ItaLinguaF; }
            set { m_ItaLinguaF = value; OnPropertyChanged("ItaLinguaF"); }
        }

        private Int16 m_ItaF;
        public Int16 ItaF
        {
            get { return m_ItaF; }
            set { m_ItaF = value; OnPropertyChanged("ItaF"); }
        }
              
        /// <summary>
        /// Mirrors the F group field for field. A code added to one group needs its counterpart
        /// here, with its own name string in OnPropertyChanged, because nothing ties that literal
        /// to the property name.
        /// </summary>
        private Int16 m_StatoCivileM;
        public Int16 StatoCivileM
        {
            get { return m_StatoCivileM; }
            set { m_StatoCivileM = value; OnPropertyChanged("StatoCivileM"); }
        }

        private Int16 m_ScolaritaM;
        public Int16 ScolaritaM
        {
            get { return m_ScolaritaM; }
            set { m_ScolaritaM = value; OnPropertyChanged("ScolaritaM"); }
        }

        private Int16 m_ProfessioneM;
        public Int16 ProfessioneM
        {
            get { return m_ProfessioneM; }
            set { m_ProfessioneM = value; OnPropertyChanged("ProfessioneM"); }
        }

        private Int16 m_RazzaM;
        public Int16 RazzaM
        {
            get { return m_RazzaM; }
            set { m_RazzaM = value; OnPropertyChanged("RazzaM"); }
        }

        private Int16 m_StatoNascitaM;
        public Int16 StatoNascitaM
        {
            get { return m_StatoNascitaM; }
            set { m_StatoNascitaM = value; OnPropertyChanged("StatoNascitaM"); }
        }

        private Int16 m_ItaLinguaM;
        public Int16 ItaLinguaM
        {
            get { return m_ItaLinguaM; }
            set { m_ItaLinguaM = value; OnPropertyChanged("ItaLinguaM"); }
        }

        private Int16 m_ItaM;
        public Int16 ItaM
        {
            get { return m_ItaM; }
            set { m_ItaM = value; OnPropertyChanged("ItaM"); }
        }

       
        

    }
}
