using System;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.Models
{
    /// <summary>
    /// Dichiarazione di un utente a cui è associata informazione di una password multipla
    /// </summary>
    class UtentePassword
    {
        /// <summary>
        /// Costruttore di default
        /// </summary>
        public UtentePassword()
        {
        }
            
        /// <summary>
        /// Password dell'operatore
        /// </summary>
        public String Password
        {
            // Unlike Utente, this class does not derive from UtenteLogin; it carries only the two
            // password strings.
            get;
            set;
        }
        
        /// <summary>
        /// Seconda password dell'operatore
        /// </summary>
        public String Password2
        {
            get;
            set;
        }
    }
}
