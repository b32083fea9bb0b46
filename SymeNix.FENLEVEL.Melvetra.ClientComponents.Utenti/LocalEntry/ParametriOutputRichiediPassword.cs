/*
 * Carries a password and a PIN code together with two flags, IsLDAP and IsProcedi.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.LocalEntry
{
    public class ParametriOutputRichiediPassword
    {
        public ParametriOutputRichiediPassword()
        {
            // Both flags start false, as the bool default would give, and both strings stay null
            // until set.
            this.IsProcedi = false;
            this.IsLDAP = false;
        }

        public String Password { get; set; }
        public String PinCode { get; set; }

        public Boolean IsLDAP { get; set; }
        public Boolean IsProcedi { get; set; }
    }
}
