// Strongly typed access to Resources.resx (the extraction log texts), in the form Visual Studio
// generates for it.
namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string LOG_ULTIMA_ESTRAZIONE
        {
            get { return ResourceManager.GetString("LOG_ULTIMA_ESTRAZIONE", resourceCulture); }
        }

        internal static string ESTRAZIONE_AVVIATA
        {
            get { return ResourceManager.GetString("ESTRAZIONE_AVVIATA", resourceCulture); }
        }

        internal static string ESTRAZIONE_TERMINATA
        {
            get { return ResourceManager.GetString("ESTRAZIONE_TERMINATA", resourceCulture); }
        }

        internal static string ESTRAZIONE_ANNULLATA
        {
            get { return ResourceManager.GetString("ESTRAZIONE_ANNULLATA", resourceCulture); }
        }

        internal static string DURATA_ESTRAZIONE
        {
            get { return ResourceManager.GetString("DURATA_ESTRAZIONE", resourceCulture); }
        }

        internal static string TOTALE_ANAGRAFICHE_PROCESSATE
        {
            get { return ResourceManager.GetString("TOTALE_ANAGRAFICHE_PROCESSATE", resourceCulture); }
        }

        internal static string ANAGRAFICHE_NON_PROCESSATE_IN_ERRORE
        {
            get { return ResourceManager.GetString("ANAGRAFICHE_NON_PROCESSATE_IN_ERRORE", resourceCulture); }
        }

        internal static string ID_ANAGRAFICA
        {
            get { return ResourceManager.GetString("ID_ANAGRAFICA", resourceCulture); }
        }

        internal static string ECCEZIONE
        {
            get { return ResourceManager.GetString("ECCEZIONE", resourceCulture); }
        }
    }
}
