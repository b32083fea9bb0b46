/*
 * Tests RestManager against LoopbackServer: how a call is addressed and authenticated, how answers
 * are read, and how failures and expired tokens become events, retries and exceptions.
 * MonoWpf.UseOAuth picks the sign-in scheme for each test through the Version app setting, Basic
 * with a JSON token when false and Bearer when true. The constructor signs out the
 * application-wide user, so no LoggedUser from an earlier test carries over. Each test builds its
 * own RestManager on a fresh server, so only the Instances singleton and app settings are shared
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using Xunit;

namespace CommonControls.Tests
{
    public class RestManagerTests
    {
        public RestManagerTests()
        {
            // SignOut calls Register first, so the Mono set-up happens before Instances is
            // touched.
            MonoWpf.SignOut();
        }

        [Fact]
        public void Legacy_request_goes_to_the_lower_cased_url_with_json_body_and_basic_token()
        {
            MonoWpf.UseOAuth(false);
            using (var server = new LoopbackServer(r => new Reply { Body = "{\"Valore\":42}" }))
            {
                var rest = new RestManager(server.Address);
                rest.SetToken("tok-1");

                // Controller and action are given in mixed case; the path assertion shows the
                // request URL is lower-cased and sent as a POST with the object serialised as
                // JSON.
                var result = rest.ExecuteRequest<object, Dictionary<string, int>>("Utenti", "GetLoginUtente", new { IdCentro = 7 });

                Assert.Equal(42, result["Valore"]);
                SeenRequest seen = server.Requests.Single();
                Assert.Equal("POST", seen.Method);
                Assert.Equal("/utenti/getloginutente", seen.Path);
                Assert.Equal("application/json", seen.ContentType);
                Assert.Equal("{\"IdCentro\":7}", seen.Body);
                // The expected header is built as the Base64 of the JSON {"Token":"tok-1"} in
                // Encoding.Default.
                string token = Convert.ToBase64String(Encoding.Default.GetBytes(JsonConvert.SerializeObject(new { Token = "tok-1" })));
                Assert.Equal("Basic " + token, seen.Authorization);
            }
        }

        [Fact]
        public void OAuth_request_carries_the_bearer_token_and_the_client_without_credentials_none()
        {
            MonoWpf.UseOAuth(true);
            using (var server = new LoopbackServer(r => new Reply { Body = "true" }))
            {
                var rest = new RestManager(server.Address);
                rest.SetToken("abc");
                // The third argument is the HTTP method, which is why the first recorded request
                // is a GET.
                Assert.True(rest.ExecuteRequest<bool>("ModuliComuni", "Ping", "GET"));
                // The client without credentials sends no Authorization header at all, so
                // seen[1].Authorization is null rather than an empty scheme.
                Assert.True(RestManager.RestManagerWithoutCredentials(server.Address).ExecuteRequest<bool>("ModuliComuni", "Ping"));

                var seen = server.Requests.ToArray();
                Assert.Equal("GET", seen[0].Method);
                Assert.Equal("Bearer abc", seen[0].Authorization);
                Assert.Null(seen[1].Authorization);
            }
        }

        [Fact]
        public void Gzip_answer_is_decompressed()
        {
            MonoWpf.UseOAuth(true);
            using (var server = new LoopbackServer(r => new Reply { Body = "[\"uno\",\"due\"]", Gzip = true }))
            {
                // The server gzips the JSON and sets Content-Encoding, so the list only matches if
                // the body is decompressed before it is deserialised.
                var result = new RestManager(server.Address).ExecuteRequest<List<string>>("Utenti", "GetNomi");
                Assert.Equal(new[] { "uno", "due" }, result);
            }
        }

        [Fact]
        public void Token_scaduto_raises_session_expiry_and_repeats_the_call_once_signed_in_again()
        {
            MonoWpf.UseOAuth(true);
            int calls = 0;
            // The first call gets a 401 with the body Token scaduto, and every later call gets a
            // 200 with 5.
            using (var server = new LoopbackServer(r => ++calls == 1 ? new Reply { Status = 401, Body = "Token scaduto" } : new Reply { Body = "5" }))
            {
                var rest = new RestManager(server.Address);
                int expired = 0;
                // Setting e.Result to true marks the session as renewed, so RestManager repeats
                // the call. The asserts expect exactly one event and two requests.
                rest.OnSessionExpired += (s, e) => { expired++; e.Result = true; };

                Assert.Equal(5, rest.ExecuteRequest<int>("Utenti", "GetCentri"));
                Assert.Equal(1, expired);
                Assert.Equal(2, server.Requests.Count);
            }
        }

        [Fact]
        public void Token_scaduto_not_renewed_is_a_login_error_without_user_and_counts_as_done_on_logout()
        {
            MonoWpf.UseOAuth(true);
            // Every call fails with a 500 and the body Token scaduto, so the expiry is recognised
            // from the body text, not from a 401.
            using (var server = new LoopbackServer(r => new Reply { Status = 500, Body = "Token scaduto" }))
            {
                var rest = new RestManager(server.Address);
                bool raised = false;
                // The handler leaves e.Result unset, so the session counts as not renewed and the
                // call ends in a LoginException instead of a retry.
                rest.OnSessionExpired += (s, e) => raised = true;

                var ex = Assert.Throws<LoginException>(() => rest.ExecuteRequest<object, int>("Utenti", "GetCentri", null));
                Assert.Contains("IncorrectCredential", ex.Message);
                Assert.True(raised);

                // The server still answers 500 with Token scaduto. The true Result therefore comes
                // from RestManager itself, which treats LogOut with an expired token as done.
                var logout = rest.ExecuteRequest<ServiceResult<bool>>("Access", "LogOut");
                Assert.True(logout.Result);
            }
        }

        [Fact]
        public void Unauthorized_raises_authentication_required_when_subscribed_else_is_a_server_error()
        {
            MonoWpf.UseOAuth(true);
            using (var server = new LoopbackServer(r => new Reply { Status = 401, Body = "negato" }))
            {
                var rest = new RestManager(server.Address);

                // With no OnAuthenticationRequired subscriber, a 401 becomes a ThrownException
                // whose inner exception carries the server's body as its message.
                var error = Assert.Throws<ThrownException>(() => rest.ExecuteRequest<int>("Utenti", "GetCentri"));
                Assert.Equal("negato", error.InnerException.Message);

                bool required = false;
                rest.OnAuthenticationRequired += (s, e) => required = true;
                // After subscribing, the same 401 raises the event and becomes a LoginException
                // with IncorrectCredential as the inner message.
                var login = Assert.Throws<LoginException>(() => rest.ExecuteRequest<int>("Utenti", "GetCentri"));
                Assert.Equal("IncorrectCredential", login.InnerException.Message);
                Assert.True(required);
            }
        }
        [Fact]
        public void A_server_that_does_not_answer_is_a_server_error()
        {
            MonoWpf.UseOAuth(true);
            // The port is released right after it is picked, so nothing listens there. The failed
            // connection's WebException must come back wrapped in a ThrownException.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var rest = new RestManager("http://127.0.0.1:" + port);
            var error = Assert.Throws<ThrownException>(() => rest.ExecuteRequest<object, int>("Utenti", "GetCentri", null));
            Assert.IsType<System.Net.WebException>(error.InnerException);
        }

        [Fact]
        public void OAuth_login_gets_the_token_then_the_user_and_turns_the_server_flags_into_actions()
        {
            MonoWpf.UseOAuth(true);
            // Requests to token get an OAuth answer with forzaCambioPassword true and
            // passwordScaduta false. Every other request gets a successful ServiceResult whose
            // user has Login mario.
            using (var server = new LoopbackServer(r => r.Path.TrimStart('/') == "token"
                ? new Reply { Body = "{\"access_token\":\"A1\",\"refresh_token\":\"R1\",\"forzaCambioPassword\":\"true\",\"passwordScaduta\":\"false\"}" }
                : new Reply { Body = "{\"Status\":0,\"Result\":{\"Utente\":{\"Login\":\"mario\"}}}" }))
            {
                var rest = new RestManager(server.Address);

                // Login posts to token, then calls Utenti/GetLoginUtente with the new access
                // token. Only ForzaCambiaPassword ends up in Actions, because the expired-password
                // flag is false.
                var result = rest.Login("mario", "pw&1", 3, "");
                MonoWpf.UseOAuth(true); // under Mono, Login's HttpUtility swaps the configuration system
                // A further call, seen[2], checks that the token obtained by Login stays in use
                // afterwards.
                rest.ExecuteRequest<object>("Utenti", "GetCentri");

                Assert.Equal(PostLoginAction.ForzaCambiaPassword, Assert.Single(result.Actions));
                Assert.Equal("A1", result.Result.Token);
                Assert.Equal("R1", result.Result.Utente.OAuth.refresh_token);
                var seen = server.Requests.ToArray();
                // Controller "" gives ".../" + "/token"; .NET Framework's Uri folds the two slashes, Mono's keeps them.
                Assert.Equal("token", seen[0].Path.TrimStart('/'));
                Assert.StartsWith("Basic ", seen[0].Authorization);
                // The form body is URL-encoded, so the & in the password becomes %26. The scope
                // starts with the 3 passed to Login and a + for a space, and the rest of the body
                // is not checked.
                Assert.StartsWith("grant_type=password&username=mario&password=pw%261&scope=3+", seen[0].Body);
                Assert.Equal("/utenti/getloginutente", seen[1].Path);
                Assert.Equal("Bearer A1", seen[1].Authorization);
                Assert.Equal("Bearer A1", seen[2].Authorization);
            }
        }

        [Fact]
        public void Token_refresh_sends_the_refresh_token_and_uses_the_new_access_token()
        {
            MonoWpf.UseOAuth(true);
            using (var server = new LoopbackServer(r => r.Path.TrimStart('/') == "token" ? new Reply { Body = "{\"access_token\":\"NEW\",\"refresh_token\":\"R2\"}" } : new Reply { Body = "1" }))
            {
                var rest = new RestManager(server.Address);
                rest.SetToken("OLD");
                Instances.Instance.RestManager = rest;
                // RefreshToken takes the refresh token R1 from LoggedUser.OAuth here, and the
                // assertions expect the new pair to be written back to the same places.
                Instances.Instance.LoggedUser = new UtenteLogin { OAuth = new OAuth { access_token = "OLD", refresh_token = "R1" } };

                rest.RefreshToken();
                rest.ExecuteRequest<int>("Utenti", "GetCentri");

                Assert.Equal("NEW", rest.Token);
                Assert.Equal("R2", Instances.Instance.LoggedUser.OAuth.refresh_token);
                var seen = server.Requests.ToArray();
                // The refresh request carries only grant_type and the refresh token; the old
                // access token is not in the body.
                Assert.Equal("grant_type=refresh_token&refresh_token=R1", seen[0].Body);
                Assert.Equal("Bearer NEW", seen[1].Authorization);
            }
        }
    }
}
