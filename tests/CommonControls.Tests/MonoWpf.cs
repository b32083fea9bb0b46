extern alias monowpfshim;
using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonControls.Tests
{
    /// <summary>
    /// Test set-up shared by the test classes: under Mono, PresentationFramework (absent) is answered
    /// by MonoWpfShim; appSettings can be set for a test.
    /// </summary>
    internal static class MonoWpf
    {
        private static bool s_Registered;
        private static readonly FieldInfo s_SystemField = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
        private static object s_ClientSystem;

        /// <summary>
        /// Called first by every test class constructor. The constructors must not name Instances
        /// themselves: compiling them would load Instances before the handler is there.
        /// </summary>
        public static void Register()
        {
            if (s_Registered)
                return;
            s_Registered = true;
            var shim = typeof(monowpfshim::System.Windows.WindowState).Assembly;
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
                e.Name.StartsWith("PresentationFramework,", StringComparison.Ordinal) ? shim : null;

            // Mono's System.Web puts its own configuration system in place whenever HttpUtility is
            // used (RestManager.Login does); appSettings of this assembly are then no longer read.
            // SetAppSetting puts the client one, kept here, back.
            var unused = ConfigurationManager.AppSettings["Version"];
            s_ClientSystem = s_SystemField?.GetValue(null);
        }

        /// <summary>
        /// Sets an appSettings value for the code under test. Mono keeps the loaded configuration in
        /// its config system and rebuilds AppSettings from it on every read, so the value is set
        /// there; elsewhere it is written to this assembly's config file and the section reloaded.
        /// </summary>
        public static void SetAppSetting(string key, string value)
        {
            if (s_ClientSystem != null)
                s_SystemField.SetValue(null, s_ClientSystem);
            var system = s_SystemField?.GetValue(null);
            var cached = system?.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic);
            if (cached != null && cached.FieldType == typeof(Configuration))
            {
                var load = ConfigurationManager.AppSettings[key]; // makes sure the configuration is loaded
                var configuration = (Configuration)cached.GetValue(system);
                SetIn(configuration, key, value);
                return;
            }

            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            SetIn(config, key, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private static void SetIn(Configuration configuration, string key, string value)
        {
            var setting = configuration.AppSettings.Settings[key];
            if (setting == null)
                configuration.AppSettings.Settings.Add(key, value);
            else
                setting.Value = value;
        }

        /// <summary>Signs the current user out of the application-wide store (after Register).</summary>
        public static void SignOut()
        {
            Register();
            SignOutCore();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SignOutCore()
        {
            SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Instances.Instance.LoggedUser = null;
        }

        /// <summary>"Version" 10.9.11 and later sign in with OAuth (Bearer); earlier ones with the Basic token.</summary>
        public static void UseOAuth(bool oauth)
        {
            SetAppSetting("Version", oauth ? "10.9.11.0" : "10.9.10.0");
        }
    }
}
