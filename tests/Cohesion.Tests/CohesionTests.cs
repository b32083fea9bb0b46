/*
 * Runs the single sign-on calls of ManagerUtenti against a local service that listens on a free
 * loopback port and knows one user. All tests in the class share that service through the xunit
 * class fixture. Each test builds its input with Input, calls IdentityProviderLogin or
 * RigeneraAssertion, requires Status.Ok from the call itself and then checks the outcome inside
 * the result. A good assertion is confirmed by decoding it and by passing it to
 * IdentityProviderManager.ValidateSAMLAssertion against the same service. Refused credentials, an
 * unreachable URL and an unknown provider are expected as IsOK false with an error text, not as a
 * failed status.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using CohesionService;
using CymeDor;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti;
using Xunit;

namespace Cohesion.Tests
{
    /// <summary>The Cohesion stand-in on a free loopback port, with one user.</summary>
    public sealed class Service : IDisposable
    {
        /// <summary>
        /// The one account the service accepts, handed to it as a single user:password:pin entry.
        /// </summary>
        public const string User = "mrossi", Password = "Segreta1", Pin = "12345";
        private readonly CohesionStandIn standIn;

        public Service()
        {
            // Port 0 lets the operating system pick a free port; the probe is stopped at once so
            // the service can bind that port number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            standIn = new CohesionStandIn(port, new[] { User + ":" + Password + ":" + Pin });
            standIn.Start();
        }

        /// <summary>
        /// Every input and every validation call points at this address.
        /// </summary>
        public string Url { get { return standIn.Url; } }

        public void Dispose()
        {
            standIn.Dispose();
        }
    }

    /// <summary>
    /// The single sign-on jobs as the client (UtentiDataAccess, Local mode) calls them: ManagerUtenti
    /// IdentityProviderLogin and RigeneraAssertion, which hand on to CymeDor's IdentityProviderManager.
    /// </summary>
    public class CohesionTests : IClassFixture<Service>
    {
        /// <summary>
        /// Port 1 on loopback, where nothing is expected to listen, so calls to this URL fail to
        /// connect.
        /// </summary>
        private const string Unreachable = "http://127.0.0.1:1/WSCohesionProxy.asmx";
        private readonly Service service;
        private readonly ManagerUtenti manager;

        public CohesionTests(Service service)
        {
            this.service = service;
            // Settings given, so the manager reads none from a database: these calls use none.
            if (DatiStaticiServer.Instance.Settings == null)
                DatiStaticiServer.Instance.Settings = new DbSettings { MesiValiditaPassword = 6, PasswordSalt = 0 };
            manager = new ManagerUtenti("Data Source=127.0.0.1:13306/melvetra;User ID=melvetra;Password=melvetra;", 2);
        }

        /// <summary>
        /// The defaults make a valid login against the local service; each optional parameter
        /// replaces one field, so a test can vary the password, the assertion or the URL on its
        /// own.
        /// </summary>
        private InputOperazioneAssertion Input(string password = Service.Password, string assertion = null, string url = null)
        {
            return new InputOperazioneAssertion
            {
                UserName = Service.User, Password = password, PinCode = Service.Pin, AssertionBase64 = assertion, IdLogin = 7,
                UrlWsProxyService = url ?? service.Url, UseWsProxyService = true, IdentityProvider = "COHESION"
            };
        }

        private EsitoOperazioneAssertion Login(InputOperazioneAssertion input)
        {
            ServiceResult<EsitoOperazioneAssertion> result = manager.IdentityProviderLogin(input);
            // Status.Ok is required even when a test expects a failed login; those failures arrive
            // in the result's IsOK and Errore.
            Assert.Equal(Status.Ok, result.Status);
            return result.Result;
        }

        private EsitoOperazioneAssertion Rigenera(InputOperazioneAssertion input)
        {
            ServiceResult<EsitoOperazioneAssertion> result = manager.RigeneraAssertion(input);
            Assert.Equal(Status.Ok, result.Status);
            return result.Result;
        }

        private EsitoOperazione Validate(string assertion)
        {
            return new IdentityProviderManager("COHESION").ValidateSAMLAssertion(assertion, service.Url, true);
        }

        [Fact]
        public void IdentityProviderLogin_GivesAssertionForTheUser()
        {
            EsitoOperazioneAssertion esito = Login(Input());

            Assert.True(esito.IsOK, esito.Errore);
            // The assertion is base64-encoded XML; the check finds the user name inside a
            // saml:NameID element.
            Assert.Contains(">mrossi</saml:NameID>", Encoding.UTF8.GetString(Convert.FromBase64String(esito.SAMLAssertionBase64)));
            Assert.True(Validate(esito.SAMLAssertionBase64).IsOK);
        }

        [Fact]
        public void RigeneraAssertion_RenewsTheAssertion()
        {
            string old = Login(Input()).SAMLAssertionBase64;

            EsitoOperazioneAssertion esito = Rigenera(Input(assertion: old));

            Assert.True(esito.IsOK, esito.Errore);
            // A renewed assertion must differ from the one it replaces and still pass validation.
            Assert.NotEqual(old, esito.SAMLAssertionBase64);
            Assert.True(Validate(esito.SAMLAssertionBase64).IsOK);
        }

        [Fact]
        public void RigeneraAssertion_NotRenewable_LogsInAgainWithTheCredentials()
        {
            // The assertion given here was not obtained from Login; the call is expected to log in
            // again with the input's credentials and still return an assertion.
            EsitoOperazioneAssertion esito = Rigenera(Input(assertion: "bm9uIHJpbm5vdmFiaWxl"));

            Assert.True(esito.IsOK, esito.Errore);
            Assert.NotNull(esito.SAMLAssertionBase64);
        }

        [Fact]
        public void ServiceFailure_ComesBackInTheResult()
        {
            EsitoOperazioneAssertion refused = Login(Input("sbagliata"));
            EsitoOperazioneAssertion unreachable = Login(Input(url: Unreachable));
            // Renewal against the unreachable URL is expected to report the same error prefix as
            // Login.
            EsitoOperazioneAssertion renewUnreachable = Rigenera(Input(assertion: "eA==", url: Unreachable));
            InputOperazioneAssertion otherProvider = Input();
            otherProvider.IdentityProvider = "ALTRO";
            EsitoOperazioneAssertion unknown = Login(otherProvider);

            Assert.False(refused.IsOK);
            // A refused login carries the service's error text and no assertion.
            Assert.Equal("E01 Credenziali utente non valide", refused.Errore);
            Assert.Null(refused.SAMLAssertionBase64);
            Assert.False(unreachable.IsOK);
            Assert.StartsWith("[Procedura Login CohesionManager]", unreachable.Errore);
            Assert.False(renewUnreachable.IsOK);
            Assert.StartsWith("[Procedura Login CohesionManager]", renewUnreachable.Errore);
            Assert.False(unknown.IsOK);
            Assert.StartsWith("Errore nella procedura di login con l'identity provider aziendale: ", unknown.Errore);
        }
    }
}
