/*
 * Holds the values for an LDAP notification: a message text, two flags and a hyperlink with its
 * content, all null or false until set.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.LocalEntry
{
    public class ParametriInputLDAPNotify
    {
        public ParametriInputLDAPNotify()
        {
        }

        public String Message { get; set; }

        public Boolean IsLoginLDAP { get; set; }

        public Boolean IsShowApriSito { get; set; }

        public String HyperLink { get; set; }

        public String ContentHyperLink { get; set; }

    }
}
