/*
 * Holds database-level settings as plain properties on a BaseModel. Only DimensioneMaxAllegatiMB
 * reports changes through OnPropertyChanged, so setting any other value sends no notice from this
 * class.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class DbSettings : BaseModel
    {
        private Int32 m_DimensioneMaxAllegatiMB;
        public Boolean DbUmMmol { get; set; }
        public Boolean PrimaVolta { get; set; }
        public Int32 MesiValiditaPassword { get; set; }
        /// <summary>Not 0: passwords are coded with a salt of their own (ManagerUtenti).</summary>
        public Int32 PasswordSalt { get; set; }
        public String Language { get; set; }
        public Boolean CountryAllowDS { get; set; }
        public Int32 FirstDayOfWeek { get; set; }
        public Boolean SalvaContenutoAllegatiSuFile { get; set; }
        public String PercorsoContenutoAllegati { get; set; }
        public Int32 DimensioneMaxAllegatiMB 
        {
            get
            {
                return m_DimensioneMaxAllegatiMB;
            }
            set
            {
                // The field is stored before notifying, so handlers that read the property back
                // get the new value.
                m_DimensioneMaxAllegatiMB = value;
                // The name is a literal string, so renaming the property means updating this
                // argument too.
                OnPropertyChanged("DimensioneMaxAllegatiMB");
            }
        }
    }
}
