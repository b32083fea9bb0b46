namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    public enum RisultatiEditLoginUtente
    {
        Ok,
        Errore,
        PasswordErrata,

        // The same values as the server (ManagerUtenti) and the client (WinModificaUtente) name them;
        // a user name already taken leaves the data unsaved.
        EditOK = Ok,
        Successo = Ok,
        EditNonEffettuata = Errore,
        DatiNonSalvati = Errore,
        UserNameNonUnivoco = Errore,
        CredenzialeNonValida = PasswordErrata
    };

    public enum TipoLogin : short
    {
        Undefined = -32768,
        Amministratore = -1,
        MedicoDiReparto = -2,
        Operatore = -3,
        MedicoMG = -4,
        Paziente  = -5,
        CentroServizi = -6,
        Amministrativo = -7,
        Servizio = -100,
        AltraDiabetologia = -101,

        // QWEB
        MedicoSpecializzando = -8
    }

    public enum TipoAttivitaUtente
    {
        Login = 0,
        Logout = 1,
        SessioneScaduta = 2,
        MDPVisualizzaQRCode = 3
    }

    public enum PostLoginAction
    {
        PasswordScaduta = 2,
        ForzaCambiaPassword = 3,
        LdapOkWithMessage = 4,

        // The same values as the client (PgLogin) names them.
        UPDATE_EXPIRED_PASSWORD = PasswordScaduta,
        UPDATE_PASSWORD = ForzaCambiaPassword,
        WARNING_TO_SHOW_FROM_LDAP = LdapOkWithMessage
    }
}
