namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Properties
{
    /// <summary>Strongly typed access to Resources.resx (public: the other client libraries read it too).</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string TIME_MESI
        {
            get { return ResourceManager.GetString("TIME_MESI", resourceCulture); }
        }

        public static string TIME_UN_GIORNO
        {
            get { return ResourceManager.GetString("TIME_UN_GIORNO", resourceCulture); }
        }

        public static string TIME_GIORNI
        {
            get { return ResourceManager.GetString("TIME_GIORNI", resourceCulture); }
        }

        public static string ERRORE
        {
            get { return ResourceManager.GetString("ERRORE", resourceCulture); }
        }

        public static string VALORE_NON_VALIDO
        {
            get { return ResourceManager.GetString("VALORE_NON_VALIDO", resourceCulture); }
        }

        public static string HEADER_LOGIN_EXCEPTION
        {
            get { return ResourceManager.GetString("HEADER_LOGIN_EXCEPTION", resourceCulture); }
        }

        public static string LOGIN_EXCEPTION_GENERICA
        {
            get { return ResourceManager.GetString("LOGIN_EXCEPTION_GENERICA", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_SUCCESS_SAVE
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_SUCCESS_SAVE", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_OPERAZIONE_NONRIUSCITA
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_OPERAZIONE_NONRIUSCITA", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_VUOI_SALVAREDATI
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_VUOI_SALVAREDATI", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_MODIFICHE_NONPRESENTI
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_MODIFICHE_NONPRESENTI", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_DATI_ELIMINATI
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_DATI_ELIMINATI", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_SICURO_DIELIMINARE
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_SICURO_DIELIMINARE", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_ELIMINAZIONE_NONRIUSCITA
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_ELIMINAZIONE_NONRIUSCITA", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_OPERAZIONE_NONCONSENTITA
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_OPERAZIONE_NONCONSENTITA", resourceCulture); }
        }

        public static string STANDARD_MESSAGE_SUCCESS_LOAD
        {
            get { return ResourceManager.GetString("STANDARD_MESSAGE_SUCCESS_LOAD", resourceCulture); }
        }
    }
}
