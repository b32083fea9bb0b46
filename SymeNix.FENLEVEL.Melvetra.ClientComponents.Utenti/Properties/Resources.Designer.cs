namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Properties
{
    /// <summary>Strongly typed access to Resources.resx.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ERRORE_LDAP_HYPERLINK_MISSED
        {
            get { return ResourceManager.GetString("ERRORE_LDAP_HYPERLINK_MISSED", resourceCulture); }
        }

        internal static string HEADER_CAMBIO_PASSWORD
        {
            get { return ResourceManager.GetString("HEADER_CAMBIO_PASSWORD", resourceCulture); }
        }

        internal static string HEADER_LOGIN
        {
            get { return ResourceManager.GetString("HEADER_LOGIN", resourceCulture); }
        }

        internal static string MESSAGE_TEXT_CREDENZIALI_NON_VALIDE
        {
            get { return ResourceManager.GetString("MESSAGE_TEXT_CREDENZIALI_NON_VALIDE", resourceCulture); }
        }

        internal static string MESSAGE_TEXT_IMPOSTARE_PERMESSI_AMMINISTRATORE_UTENTE_SELEZIONATO_DOMANDA
        {
            get { return ResourceManager.GetString("MESSAGE_TEXT_IMPOSTARE_PERMESSI_AMMINISTRATORE_UTENTE_SELEZIONATO_DOMANDA", resourceCulture); }
        }

        internal static string MESSAGE_TEXT_IMPOSTARE_PERMESSI_DEL_GRUPPO_UTENTE_SELEZIONATO_DOMANDA
        {
            get { return ResourceManager.GetString("MESSAGE_TEXT_IMPOSTARE_PERMESSI_DEL_GRUPPO_UTENTE_SELEZIONATO_DOMANDA", resourceCulture); }
        }

        internal static string MESSAGE_TEXT_IMPOSTARE_PERMESSI_GRUPPO_DELL_UTENTE_UTENTE_SELEZIONATO_DOMANDA
        {
            get { return ResourceManager.GetString("MESSAGE_TEXT_IMPOSTARE_PERMESSI_GRUPPO_DELL_UTENTE_UTENTE_SELEZIONATO_DOMANDA", resourceCulture); }
        }

        internal static string MESSAGE_TEXT_PASSWORD_IMMESSA_NON_VALIDA
        {
            get { return ResourceManager.GetString("MESSAGE_TEXT_PASSWORD_IMMESSA_NON_VALIDA", resourceCulture); }
        }

        internal static string NOTIFY_TEXT_DATI_NONSALVATI
        {
            get { return ResourceManager.GetString("NOTIFY_TEXT_DATI_NONSALVATI", resourceCulture); }
        }

        internal static string NOTIFY_TEXT_DATI_SALVATI_CON_SUCCESSO
        {
            get { return ResourceManager.GetString("NOTIFY_TEXT_DATI_SALVATI_CON_SUCCESSO", resourceCulture); }
        }

        internal static string NOTIFY_TEXT_I_DATI_NON_SONO_STATI_SALVATI
        {
            get { return ResourceManager.GetString("NOTIFY_TEXT_I_DATI_NON_SONO_STATI_SALVATI", resourceCulture); }
        }

        internal static string NOTIFY_TEXT_NESSUN_CAMBIAMENTO_DA_REGISTRARE
        {
            get { return ResourceManager.GetString("NOTIFY_TEXT_NESSUN_CAMBIAMENTO_DA_REGISTRARE", resourceCulture); }
        }

        internal static string NOTIFY_TEXT_PASSWORD_AGGIORNATA_CORRETTAMENTE
        {
            get { return ResourceManager.GetString("NOTIFY_TEXT_PASSWORD_AGGIORNATA_CORRETTAMENTE", resourceCulture); }
        }

        internal static string NOTIFY_TEXT_POLICY_PASSWORD_CAMBIATE_CAMBIARE_PASSWORD
        {
            get { return ResourceManager.GetString("NOTIFY_TEXT_POLICY_PASSWORD_CAMBIATE_CAMBIARE_PASSWORD", resourceCulture); }
        }

        internal static string NOTIFY_TEXT_SALVATAGGIO_IMPOSTAZIONE_ESEGUITA_CON_SUCCESSO
        {
            get { return ResourceManager.GetString("NOTIFY_TEXT_SALVATAGGIO_IMPOSTAZIONE_ESEGUITA_CON_SUCCESSO", resourceCulture); }
        }

        internal static string NOTIFY_TITLE_ABILITA_DISABILITA_UTENTE
        {
            get { return ResourceManager.GetString("NOTIFY_TITLE_ABILITA_DISABILITA_UTENTE", resourceCulture); }
        }

        internal static string NOTIFY_TITLE_GESTIONE_PERMESSI
        {
            get { return ResourceManager.GetString("NOTIFY_TITLE_GESTIONE_PERMESSI", resourceCulture); }
        }

        internal static string NOTIFY_TITLE_GESTIONE_UTENTE
        {
            get { return ResourceManager.GetString("NOTIFY_TITLE_GESTIONE_UTENTE", resourceCulture); }
        }

        internal static string NOTIFY_TITLE_UTENTI
        {
            get { return ResourceManager.GetString("NOTIFY_TITLE_UTENTI", resourceCulture); }
        }

        internal static string TABITEM_ABILITAZIONI_ALTRI_CENTRI
        {
            get { return ResourceManager.GetString("TABITEM_ABILITAZIONI_ALTRI_CENTRI", resourceCulture); }
        }

        internal static string TXTCENTRO_CENTRO_X
        {
            get { return ResourceManager.GetString("TXTCENTRO_CENTRO_X", resourceCulture); }
        }

        internal static string TXTHEADER_SESSIONE_BLOCCATA
        {
            get { return ResourceManager.GetString("TXTHEADER_SESSIONE_BLOCCATA", resourceCulture); }
        }

        internal static string TXTLOGIN_UTENTE_LOGGATO_X
        {
            get { return ResourceManager.GetString("TXTLOGIN_UTENTE_LOGGATO_X", resourceCulture); }
        }

        internal static string TXTMESSAGE_SESSIONE_BLOCCATA_DALL_UTENTE_REINSERE_PASSWORD
        {
            get { return ResourceManager.GetString("TXTMESSAGE_SESSIONE_BLOCCATA_DALL_UTENTE_REINSERE_PASSWORD", resourceCulture); }
        }

        internal static string VALIDATION_PIN_CODE_OBBLIGATORIO
        {
            get { return ResourceManager.GetString("VALIDATION_PIN_CODE_OBBLIGATORIO", resourceCulture); }
        }
    }
}
