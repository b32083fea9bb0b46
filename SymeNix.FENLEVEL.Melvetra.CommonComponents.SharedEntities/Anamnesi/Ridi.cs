/*
 * Holds IdAna plus three optional values, each property storing its value and passing its own name
 * to the OnPropertyChanged inherited from BaseModel.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    public class Ridi : BaseModel
    {
        #region Membri
        
        private int m_IdAna;
        private int? m_NumFratelli;
        private int? m_NumSorelle;
        private short? m_IdGemello;
        #endregion

        /// <summary>
        /// Assigns null through the properties rather than the fields, so IdGemello, NumFratelli
        /// and NumSorelle each reach OnPropertyChanged while the object is built. The chained
        /// assignment sets NumSorelle first and then NumFratelli. IdAna is left at 0.
        /// </summary>
        public Ridi()
        {
            IdGemello = null;
            NumFratelli = NumSorelle = null;
        }
        #region public various

        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value; 
                OnPropertyChanged("IdAna");
            }
        }
        public int? NumFratelli
        {
            get { return m_NumFratelli; }
            set
            {
                m_NumFratelli = value; 
                OnPropertyChanged("NumFratelli");
            }
        }
        public int? NumSorelle
        {
            get { return m_NumSorelle; }
            set
            {
                m_NumSorelle = value; 
                OnPropertyChanged("NumSorelle");
            }
        }
        public short? IdGemello
        {
            get { return m_IdGemello; }
            set
            {
                m_IdGemello = value; 
                OnPropertyChanged("IdGemello");
            }
        }
    
        #endregion

       
    }

}
