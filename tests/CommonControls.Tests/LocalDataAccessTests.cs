/*
 * Tests that CommonControlsDataAccess answers Ping and GetSettings from local state when
 * LocalDataAccess.Local is set, and otherwise over HTTP through the RestManager and
 * RestManagerNoAuth held in Instances.Instance. The tests share static state:
 * LocalDataAccess.Local, its ConnectionString and the Instances singleton. The local-mode tests
 * therefore put Local back to false in a finally block, and the remote tests set it to false
 * before they start. Test parallelisation is off for the assembly, so these writes to shared state
 * don't overlap across test classes.
 */
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.BaseClasses;
using Xunit;

namespace CommonControls.Tests
{
    public class LocalDataAccessTests
    {
        /// <summary>
        /// MonoWpf.Register has to run before anything here touches Instances. UseOAuth(true) makes
        /// the code under test send Bearer tokens, which the remote test checks.
        /// </summary>
        public LocalDataAccessTests()
        {
            MonoWpf.Register();
            MonoWpf.UseOAuth(true);
        }

        [Fact]
        public void Ping_in_local_mode_answers_without_the_service()
        {
            LocalDataAccess.Local = true;
            try
            {
                // The client points at port 1, where no service is expected, so a true result has
                // to come from local mode and not from the REST call.
                Instances.Instance.RestManager = new RestManager("http://127.0.0.1:1");
                Assert.True(CommonControlsDataAccess.Ping());
            }
            finally
            {
                LocalDataAccess.Local = false;
            }
        }

        [Fact]
        public void Settings_in_local_mode_on_oracle_come_from_the_database()
        {
            MonoWpf.SetAppSetting("Tipodb", "2");
            LocalDataAccess.Local = true;
            LocalDataAccess.ConnectionString = "Data Source=127.0.0.1:13306/melvetra;User ID=melvetra;Password=melvetra;";
            try
            {
                // The expected 6 must come from the database at the connection string above, since
                // local mode reads settings from there.
                Assert.Equal(6, CommonControlsDataAccess.GetSettings().MesiValiditaPassword);
            }
            finally
            {
                LocalDataAccess.Local = false;
            }
        }

        [Fact]
        public void Remote_calls_go_through_the_signed_in_client_and_pre_login_calls_through_the_one_without_credentials()
        {
            LocalDataAccess.Local = false;
            // The ping path gets the body false and every other path gets a settings JSON, so the
            // false from Ping is the service's answer and not a default.
            using (var server = new LoopbackServer(r => new Reply { Body = r.Path == "/modulicomuni/ping" ? "false" : "{\"Language\":\"it-IT\",\"MesiValiditaPassword\":6}" }))
            {
                var signedIn = new RestManager(server.Address);
                signedIn.SetToken("user-token");
                Instances.Instance.RestManager = signedIn;
                // Both clients target the same server, one with a token and one made without
                // credentials. The recorded Authorization headers below tell which client each
                // call went through.
                Instances.Instance.RestManagerNoAuth = RestManager.RestManagerWithoutCredentials(server.Address);

                Assert.False(CommonControlsDataAccess.Ping());
                var settings = CommonControlsDataAccess.GetSettings();

                Assert.Equal("it-IT", settings.Language);
                Assert.Equal(6, settings.MesiValiditaPassword);
                // Requests are queued in arrival order, so index 0 is the ping and index 1 the
                // settings call.
                var seen = server.Requests.ToArray();
                Assert.Equal("/modulicomuni/ping", seen[0].Path);
                Assert.Equal("Bearer user-token", seen[0].Authorization);
                Assert.Equal("/modulicomuni/getsettings", seen[1].Path);
                Assert.Null(seen[1].Authorization);
            }
        }

        [Fact]
        public void Ping_reads_an_unreachable_service_as_down()
        {
            LocalDataAccess.Local = false;
            string address;
            // The server is disposed as soon as its address is read, so nothing listens on that
            // port when Ping runs.
            using (var server = new LoopbackServer(r => new Reply()))
                address = server.Address;
            Instances.Instance.RestManager = new RestManager(address);

            Assert.False(CommonControlsDataAccess.Ping());
        }
    }
}
