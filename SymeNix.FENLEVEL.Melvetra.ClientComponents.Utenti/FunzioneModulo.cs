namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    /// <summary>
    /// Module settings (ImpostazioniModuli.IdFunzione) the login and user windows read through
    /// ImpostazioniModuloUtil. 203 is the LDAP login setting the server reads too (ManagerUtenti,
    /// ValoreStr the directory's settings string). No file of the project gives a number for the
    /// other two: they are this build's own, outside the numbers the project uses.
    /// </summary>
    public static class FunzioneModulo
    {
        /// <summary>LDAP login of the centre: users are edited the LDAP way.</summary>
        public const short MedicFxGestioneLdapPercorso = 203;

        /// <summary>Single sign-on; enabled with ValoreStr "COHESION" the Cohesion session data is made.</summary>
        public const short SSOEnableCohesion = 240;

        /// <summary>Records may be changed only on the day they were input (UtenteLogin.Permesso24h).</summary>
        public const short AbilitazioneInserimentoRilevazioni24h = 241;
    }
}
