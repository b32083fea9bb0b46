using System;
using SymeNix.OpenLDAP;
using Xunit;

namespace OpenLDAP.Tests
{
    /// <summary>
    /// LdapManager against the test directory of ldap/data.ldif, served by ldap/server.sh over ldaps on
    /// localhost:$LDAPS_PORT (10636). The settings string is the code's own:
    /// Server|BaseDN|UserInfo|PasswordInfo|User|Password|Gruppo|Cliente.
    /// </summary>
    public class LdapManagerTests
    {
        private static readonly string Server = "localhost:" + (Environment.GetEnvironmentVariable("LDAPS_PORT") ?? "10636");
        private const string People = "ou=people,dc=melvetra,dc=test";
        private const string Reader = "cn=ldapreader,dc=melvetra,dc=test";
        private const string ReaderPassword = "Reader1!";

        // PRIVINIA: the reader looks the user up (found? in group?), then the user's own password is bound.
        [Theory]
        [InlineData("mrossi", "Rossi1!", "OK|1")]          // right password, in the group
        [InlineData("gverdi", "Verdi1!", "OK|3")]          // right password, other group
        [InlineData("nobody", "Nobody1!", "OK|2")]         // not in the directory
        [InlineData("lbianchi", "wrong", "ER|Invalid Credentials")]
        public void PasswordCheck_Privinia(string user, string password, string expected)
        {
            string settings = string.Join("|", Server, People, user, password, Reader, ReaderPassword, "MELVETRA", "PRIVINIA");
            Assert.Equal(expected, new LdapManager().VB6CheckLdap(settings));
        }

        // QUAVENOR: a plain bind as uid=User,BaseDN.
        [Fact]
        public void PasswordCheck_Quavenor_RightPassword()
        {
            string settings = string.Join("|", Server, People, "", "", "lbianchi", "Bianchi1!", "", "quavenor");
            Assert.Equal("OK|1", new LdapManager().VB6CheckLdap(settings));
        }

        [Theory]
        [InlineData("127.0.0.1:1|" + People + "|||mrossi|Rossi1!||OTHER", "ER|cliente non previsto")]
        [InlineData("|" + People + "|||mrossi|Rossi1!||QUAVENOR", "ER|Attenzione il parametro [ServerOpenLdap] non è stato valorizzato.")]
        [InlineData("127.0.0.1:1|" + People + "|||mrossi|Rossi1!", "ER|non tutti i parametri valorizzati")]
        public void PasswordCheck_BadSettings(string settings, string expected)
        {
            Assert.Equal(expected, new LdapManager().VB6CheckLdap(settings));
        }

        [Theory]
        [InlineData("mrossi", "OK|1", "")]
        [InlineData("gverdi", "OK|3", null)]
        [InlineData("nobody", "OK|2", "L'utente nobody non è stato trovato.")]
        public void UserLookup(string user, string expected, string error)
        {
            string result = new LdapManager().GetUserInfo("PRIVINIA", Server, People, Reader, ReaderPassword, user, "MELVETRA", out string lastError);
            Assert.Equal(expected, result);
            Assert.Equal(error, lastError?.Split('\r')[0]);
        }

        // gverdi's group is FARMACIA: a group whose name is only part of it is another group.
        [Fact]
        public void UserLookup_GroupMustMatchWhole()
        {
            Assert.Equal("OK|3", new LdapManager().GetUserInfo("PRIVINIA", Server, People, Reader, ReaderPassword, "gverdi", "FARMACI", out string lastError));
        }

        [Fact]
        public void UserLookup_WrongReaderPassword_IsError()
        {
            string result = new LdapManager().GetUserInfo("PRIVINIA", Server, People, Reader, "wrong", "mrossi", "MELVETRA", out string lastError);
            Assert.StartsWith("ER|", result);
            Assert.Contains("Invalid Credentials", lastError);
        }
    }
}
