using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using CohesionService;
using CymeDor;
using Xunit;

namespace Cohesion.Tests
{
    /// <summary>The Cohesion stand-in on a free loopback port, with one user.</summary>
    public sealed class Service : IDisposable
    {
        public const string User = "mrossi", Password = "Segreta1", Pin = "12345";
        private readonly CohesionStandIn standIn;

        public Service()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            standIn = new CohesionStandIn(port, new[] { User + ":" + Password + ":" + Pin });
            standIn.Start();
        }

        public string Url { get { return standIn.Url; } }

        public void Dispose()
        {
            standIn.Dispose();
        }
    }

    /// <summary>The single sign-on jobs as the server (006 ManagerUtenti) calls them: IdentityProviderManager("COHESION").</summary>
    public class CohesionTests : IClassFixture<Service>
    {
        private readonly Service service;

        public CohesionTests(Service service)
        {
            this.service = service;
        }

        private static IdentityProviderManager Cohesion()
        {
            return new IdentityProviderManager("COHESION");
        }

        private EsitoOperazione Login(string password = Service.Password)
        {
            return Cohesion().Login(Service.Pin, password, Service.User, service.Url, true);
        }

        [Fact]
        public void Login_GivesAssertionForTheUser()
        {
            EsitoOperazione esito = Login();

            Assert.True(esito.IsOK, esito.Errore);
            Assert.Contains(">mrossi</saml:NameID>", Encoding.UTF8.GetString(Convert.FromBase64String(esito.SAMLAssertion)));
            Assert.True(Cohesion().ValidateSAMLAssertion(esito.SAMLAssertion, service.Url, true).IsOK);
        }

        [Fact]
        public void RigeneraAssertion_RenewsTheAssertion()
        {
            string old = Login().SAMLAssertion;

            EsitoOperazione esito = Cohesion().RigeneraAssertion(new UserDati(Service.Pin, Service.Password, Service.User, old, 7), service.Url, true);

            Assert.True(esito.IsOK, esito.Errore);
            Assert.NotEqual(old, esito.SAMLAssertion);
            Assert.True(Cohesion().ValidateSAMLAssertion(esito.SAMLAssertion, service.Url, true).IsOK);
            EsitoOperazione oldValid = Cohesion().ValidateSAMLAssertion(old, service.Url, true);
            Assert.False(oldValid.IsOK);
            Assert.Equal("E02 Assertion non valida o scaduta", oldValid.Errore);
        }

        [Theory]
        [InlineData(Service.Password, true, null)]
        [InlineData("sbagliata", false, "E01 Credenziali utente non valide")]
        public void RigeneraAssertion_NotRenewable_LogsInAgainWithTheStoredCredentials(string password, bool ok, string errore)
        {
            UserDati userDati = new UserDati(Service.Pin, password, Service.User, "bm9uIHJpbm5vdmFiaWxl", 7);

            EsitoOperazione esito = Cohesion().RigeneraAssertion(userDati, service.Url, true);

            Assert.Equal(ok, esito.IsOK);
            Assert.Equal(errore, esito.Errore);
            Assert.Equal(ok, esito.SAMLAssertion != null);
        }

        [Fact]
        public void ServiceFailure_ComesBackInTheResult()
        {
            EsitoOperazione refused = Login("sbagliata");
            EsitoOperazione unreachable = Cohesion().Login(Service.Pin, Service.Password, Service.User, "http://127.0.0.1:1/WSCohesionProxy.asmx", true);
            EsitoOperazione renewUnreachable = Cohesion().RigeneraAssertion(new UserDati(Service.Pin, Service.Password, Service.User, "eA==", 7), "http://127.0.0.1:1/WSCohesionProxy.asmx", true);

            Assert.False(refused.IsOK);
            Assert.Equal("E01 Credenziali utente non valide", refused.Errore);
            Assert.Null(refused.SAMLAssertion);
            Assert.False(unreachable.IsOK);
            Assert.StartsWith("[Procedura Login CohesionManager]", unreachable.Errore);
            Assert.False(renewUnreachable.IsOK);
            Assert.StartsWith("[Procedura Login CohesionManager]", renewUnreachable.Errore);
        }

        [Fact]
        public void WithoutProxyService_NothingIsCalled_AndWithItTheUrlIsRequired()
        {
            EsitoOperazione off = Cohesion().Login(Service.Pin, Service.Password, Service.User, service.Url, false);
            EsitoOperazione renewOff = Cohesion().RigeneraAssertion(new UserDati(Service.Pin, Service.Password, Service.User, Login().SAMLAssertion, 7), service.Url, false);
            EsitoOperazione noUrl = Cohesion().Login(Service.Pin, Service.Password, Service.User, " ", true);

            Assert.False(off.IsOK);
            Assert.Equal("Il servizio proxy cohesion non è abilitato", off.Errore);
            Assert.False(renewOff.IsOK);
            Assert.Equal("Il servizio proxy cohesion non è abilitato", renewOff.Errore);
            Assert.Equal("Il parametro relativo all'url del servizio proxy cohesion non è impostato", noUrl.Errore);
        }
    }
}
