using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.Models
{
    /// <summary>
    /// Dichiarazione di un dato riguardante le informazioni dei permessi delle relative Agende che l'operatore può
    /// gestire
    /// </summary>
    class PermessoDatoExt : PermessoDato
    {
        /// <summary>
        /// Costruttore di default
        /// </summary>
        public PermessoDatoExt() : base()
        {
        }
        
        /// <summary>
        /// Identificativo dell'operatore.
        /// </summary>
        public Int32 IdLogin
        {
            // Non-nullable, so an unset value reads as 0 rather than null; 0 cannot be told apart
            // from a missing operator.
            get;
            set;
        }
    }
        
    /// <summary>
    /// Dichiarazione di un dato riguardante le informazioni dei permessi delle relative Agende che l'operatore può
    /// gestire
    /// </summary>
    class PermessoDato2Ext : PermessoDatoExt
    {
        /// <summary>
        /// Costruttore di default
        /// </summary>
        public PermessoDato2Ext() : base()
        {
        }
        
        /// <summary>
        /// Identificativo del centro.
        /// </summary>
        public Int32 IdCentro
        {
            // Also non-nullable with a default of 0. Together with the inherited IdLogin it scopes
            // a permission to one operator in one centre.
            get;
            set;
        }
    }
}
