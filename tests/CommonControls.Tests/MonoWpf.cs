extern alias monowpfshim;
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonControls.Tests
{
    /// <summary>
    /// Test set-up shared by the test classes: under Mono, PresentationFramework (absent) is answered
    /// by MonoWpfShim; AppSettings (read-only once loaded) can be set for a test.
    /// </summary>
    internal static class MonoWpf
    {
        private static bool s_Registered;

        public static void Register()
        {
            if (s_Registered)
                return;
            s_Registered = true;
            var shim = typeof(monowpfshim::System.Windows.WindowState).Assembly;
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
                e.Name.StartsWith("PresentationFramework,", StringComparison.Ordinal) ? shim : null;
        }

        /// <summary>Sets an appSettings value in memory (the collection is read-only once loaded).</summary>
        public static void SetAppSetting(string key, string value)
        {
            var settings = ConfigurationManager.AppSettings;
            var readOnly = typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);
            readOnly.SetValue(settings, false, null);
            settings.Set(key, value);
        }

        /// <summary>"Version" 10.9.11 and later sign in with OAuth (Bearer); earlier ones with the Basic token.</summary>
        public static void UseOAuth(bool oauth)
        {
            SetAppSetting("Version", oauth ? "10.9.11.0" : "10.9.10.0");
        }
    }
}
