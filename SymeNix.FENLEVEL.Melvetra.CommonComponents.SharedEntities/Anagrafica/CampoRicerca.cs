/*
 * Holds one row of a search filter: a field name, a Condizioni value, a value of any type, an
 * Operatori value and flags for an opening or closing parenthesis. Every setter stores the value
 * and raises PropertyChanged under the property's own name through BaseModel.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class CampoRicerca : BaseModel
    {
        private string m_NomeCampo;
        private Condizioni m_Condizione;
        /// <summary>
        /// Untyped, so any value, null included, is accepted without a check against the field's
        /// type.
        /// </summary>
        private object m_Valore;
        private Operatori m_Operatore;
        /// <summary>
        /// The two parenthesis flags are independent; nothing here checks that the rows open and
        /// close in balance.
        /// </summary>
        private bool m_ApriParentesi;
        private bool m_ChiudiParentesi;
        private bool m_IsAddCondizione;
   
        public string NomeCampo 
        {
            get { return m_NomeCampo; }
            set { m_NomeCampo = value; OnPropertyChanged("NomeCampo"); }
        }
        public Condizioni Condizione
        {
            get { return m_Condizione; }
            set { m_Condizione = value; OnPropertyChanged("Condizione"); }
        }
        public object Valore
        {
            get { return m_Valore; }
            set { m_Valore = value; OnPropertyChanged("Valore"); }
        }
        public Operatori Operatore 
        {
            get { return m_Operatore; }
            set { m_Operatore = value; OnPropertyChanged("Operatore"); }
        }
        public bool ApriParentesi
        {
            get { return m_ApriParentesi; }
            set { m_ApriParentesi = value; OnPropertyChanged("ApriParentesi"); }
        }
        public bool ChiudiParentesi
        {
          get { return m_ChiudiParentesi; }
          set { m_ChiudiParentesi = value; OnPropertyChanged("ChiudiParentesi"); }
        }

        public bool IsAddCondizione
        {
          get { return m_IsAddCondizione; }
          set { m_IsAddCondizione = value; OnPropertyChanged("IsAddCondizione"); }
        }
    }
}
