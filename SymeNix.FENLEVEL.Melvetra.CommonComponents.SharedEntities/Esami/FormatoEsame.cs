/*
 * Pairs an IdValore with a Formato string and calls OnPropertyChanged on each set. Unlike
 * EsameImpostazione.Formato, this getter has no fallback pattern, so an unset Formato reads as
 * null.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class FormatoEsame : BaseModel
    {
        private int m_IdValore;
        public int IdValore
        {
            get
            {
                return this.m_IdValore;
            }

            set
            {
                this.m_IdValore = value;
                OnPropertyChanged("IdValore");
            }
        }

        private string m_Formato;
        public string Formato
        {
            get
            {
                return this.m_Formato;
            }

            set
            {
                this.m_Formato = value;
                OnPropertyChanged("Formato");
            }
        }
    }
}
