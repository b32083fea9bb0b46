/*
 * Runs ManagerUtenti against a real test database through the shared Db fixture, calling it the
 * way a local client would for login, password change, user editing, listings, centre assignment,
 * permissions, permission templates, user creation, activity logging and health-authority lookup.
 * Most tests act on seeded logins such as ut_mario (9101) or first create their own login with
 * Db.Login and then check results both through the manager and through direct SQL with Db.Exec.
 * Login sets Instance.Current.Utente, and tests that edit users or log activity log in first so
 * that a current user is present. Salting is a database-wide setting, which each test resets
 * through the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances.Instances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti;
using Xunit;

namespace Utenti.Tests
{
    /// <summary>The jobs of ManagerUtenti as the client (UtentiDataAccess, Local mode) calls them.</summary>
    public class ManagerUtentiTests : IClassFixture<Db>
    {
        /// <summary>
        /// xUnit builds a new instance for each test while sharing one Db across the class, so this
        /// reset runs before every test and undoes Db.Salt(true) from the salted password test.
        /// </summary>
        public ManagerUtentiTests(Db db)
        {
            // Every test starts with salting off, as the database says.
            Db.Salt(false);
        }

        /// <summary>
        /// Every login comes from the same loopback address and OS string with an empty last
        /// argument, so tests differ only in user, password and centre; the centre defaults to
        /// CentroA.
        /// </summary>
        private static ServiceResultWithAction<UtenteLogin, PostLoginAction> Login(string user, string password, int centro = Db.CentroA)
        {
            return Db.Manager().DoLogin(user, password, centro, "127.0.0.1", "Linux", "");
        }

        /// <summary>
        /// Counts activity rows of one type for login 9101 at centre 901. Tests read the count
        /// before and after an action and compare, so rows left by earlier runs do not matter.
        /// </summary>
        private static decimal LogCount(int tipo)
        {
            return Convert.ToDecimal(Db.Exec("SELECT COUNT(*) FROM LogAttivitaUtenti WHERE IdLogin = 9101 AND IdCentro = 901 AND TipoAttivita = :t", tipo));
        }

        /// <summary>
        /// Reads a public property by name from the runtime type, reaching members such as Password
        /// and Salt that the declared result type may not expose; First throws if no property has
        /// that name.
        /// </summary>
        private static object Prop(object o, string name)
        {
            return o.GetType().GetProperties().First(p => p.Name == name).GetValue(o);
        }

        [Fact]
        public void Login_RightPassword_GivesUserPermissionsAndLogsIt()
        {
            // Type 0 is the count that a successful login is expected to raise by one.
            decimal logins = LogCount(0);

            var result = Login("ut_mario", Db.Password);

            Assert.Equal(Status.Ok, result.Status);
            Assert.Equal(9101, result.Result.IdLogin);
            Assert.Equal(Db.CentroA, result.Result.IdCentro);
            Assert.Empty(result.Actions);
            // The stored password must not travel back to the client, so the Password property is
            // null.
            Assert.Null(Prop(result.Result, "Password"));
            Assert.Contains(result.Result.ListaPermessoDato, p => p.IdPo == Db.Po1 && p.Lettura == 1);
            // Login also sets the process-wide current user, which LogAttivitaUtente and the edit
            // tests later depend on.
            Assert.Equal(9101, Instance.Current.Utente.IdLogin);
            Assert.Equal(logins + 1, LogCount(0));
        }

        [Theory]
        [InlineData("ut_mario", "sbagliata", Db.CentroA, "PasswordNonCorretta")]
        [InlineData("nessuno", Db.Password, Db.CentroA, "UserNameNonRiconosciuto")]
        [InlineData("ut_disab", Db.Password, Db.CentroA, "UtenteDisabilitato")]
        [InlineData("ut_mario", Db.Password, Db.CentroC, "UtenteNonAbilitatoCentro")]
        [InlineData("ut_mario", "", Db.CentroA, "PasswordEmpty")]
        public void Login_Refused(string user, string password, int centro, string code)
        {
            // Each refused case gives Status.Error, a null Result and a code in StatusMessage;
            // with an empty password the code is PasswordEmpty rather than a wrong-password error.
            var result = Login(user, password, centro);

            Assert.Equal(Status.Error, result.Status);
            Assert.Equal(code, result.StatusMessage);
            Assert.Null(result.Result);
        }

        [Fact]
        public void Login_NewCodingAndExpiry()
        {
            // The new coding accepts the right password and refuses a wrong one, just as the old
            // coding does.
            Assert.Equal(Status.Ok, Login("ut_nuova", Db.Password).Status);
            Assert.Equal(Status.Error, Login("ut_nuova", "x").Status);

            // a year old password, six months allowed
            Assert.Equal(PostLoginAction.PasswordScaduta, Assert.Single(Login("ut_scaduto", Db.Password).Actions));
        }

        [Fact]
        public void Login_AtAnotherCentre_GivesThatCentresPermissions()
        {
            // Login 9120 has CentroA as its own centre; rows are then added that give it Po1
            // there, make it a member of centre 903 and give it Po2 at 903.
            Db.Login(9120, "ut_altrove", SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities.Cryptography.CodificaPasswordOld(Db.Password), "N", null, DateTime.Now, Db.CentroA);
            Db.Exec("INSERT INTO PermessiLogin (IdLogin, IdCentro, IdPo, Lettura) VALUES (9120, 901, 9001, 1)");
            Db.Exec("INSERT INTO LoginCentri (IdLogin, IdCentro, IdPermessiUtente) VALUES (9120, 903, 901)");
            Db.Exec("INSERT INTO PermessiLogin (IdLogin, IdCentro, IdPo, Lettura) VALUES (9120, 903, 9002, 1)");

            // Logging in at CentroC yields only the permissions stored for that centre, so Po2 is
            // the single entry.
            var result = Login("ut_altrove", Db.Password, Db.CentroC);

            Assert.Equal(Db.CentroC, result.Result.IdCentro);
            Assert.Equal(Db.Po2, Assert.Single(result.Result.ListaPermessoDato).IdPo);

            // with the password expired the login's own (default centre's) permissions are given
            Db.Exec("UPDATE Login SET DataPassword = :d WHERE IdLogin = 9120", DateTime.Now.AddYears(-1));
            var expired = Login("ut_altrove", Db.Password, Db.CentroC);
            Assert.Equal(PostLoginAction.PasswordScaduta, Assert.Single(expired.Actions));
            Assert.Equal(Db.Po1, Assert.Single(expired.Result.ListaPermessoDato).IdPo);
        }

        [Theory]
        [InlineData("mrossi", "Rossi1!", null)]
        [InlineData("mrossi", "sbagliata", "LDAP_ERRORE_Invalid Credentials")]
        [InlineData("gverdi", "Verdi1!", "LDAP_ERRORE_Utente non appartenente al gruppo LDAP.")]
        public void Login_Ldap(string user, string password, string error)
        {
            // All three cases log in at the LDAP centre, so the password is checked by the
            // directory instead of the stored hash.
            var result = Login(user, password, Db.CentroLdap);

            if (error == null)
            {
                Assert.Equal(Status.Ok, result.Status);
                Assert.Equal(9105, result.Result.IdLogin);
                // A successful directory login keeps the plain password in LdapPwd and reports the
                // text to show as "MESSAGGIO^Benvenuto" together with the single LdapOkWithMessage
                // action.
                Assert.Equal(password, result.Result.LdapPwd);
                Assert.Equal(PostLoginAction.LdapOkWithMessage, Assert.Single(result.Actions));
                Assert.Equal("MESSAGGIO^Benvenuto", result.StatusMessage);
            }
            else
            {
                Assert.Equal(Status.Error, result.Status);
                // Directory failures come back as "LDAP_ERRORE_" followed by the error text,
                // covering both a wrong password and a user outside the group.
                Assert.Equal(error, result.StatusMessage);
            }
        }

        [Fact]
        public void ChangePassword_OldCoding_ThenLoginWithTheNewOne()
        {
            Db.Login(9110, "ut_cambio", SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities.Cryptography.CodificaPasswordOld(Db.Password), "N", null, DateTime.Now, Db.CentroA);

            // ChangePasswordOld returns a bool Result; afterwards only the new password logs in
            // and the old one is refused.
            var result = Db.Manager().ChangePasswordOld(new UtenteCambioPassword { IdLogin = 9110, OldPassword = Db.Password, NuovaPassword = "Nuova12345", ConfermaPassword = "Nuova12345" });

            Assert.True(result.Result);
            Assert.Equal(Status.Ok, Login("ut_cambio", "Nuova12345").Status);
            Assert.Equal(Status.Error, Login("ut_cambio", Db.Password).Status);
        }

        [Fact]
        public void ChangePassword_Salted_MakesASaltAndLogsIn()
        {
            Db.Login(9111, "ut_sale", SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities.Cryptography.CodificaPasswordOld(Db.Password), "N", null, DateTime.Now, Db.CentroA);
            // Salting is switched on only after the login row is written, so the first change
            // starts from an unsalted old-coded hash and writes a salt.
            Db.Salt(true);

            var result = Db.Manager().ChangePasswordOld(new UtenteCambioPassword { IdLogin = 9111, OldPassword = Db.Password, NuovaPassword = "Salata12345", ConfermaPassword = "Salata12345" });
            var login = Login("ut_sale", "Salata12345");

            Assert.True(result.Result);
            Assert.Equal(Status.Ok, login.Status);
            // The Salt column must be filled once the first change is done.
            Assert.False(string.IsNullOrEmpty((string)Db.Exec("SELECT Salt FROM Login WHERE IdLogin = 9111")));

            // the client passes the salt the login gave back
            var again = Db.Manager().ChangePasswordOld(new UtenteCambioPassword { IdLogin = 9111, Salt = (string)Prop(login.Result, "Salt"), OldPassword = "Salata12345", NuovaPassword = "Salata67890", ConfermaPassword = "Salata67890" });
            Assert.True(again.Result);
            Assert.Equal(Status.Ok, Login("ut_sale", "Salata67890").Status);
        }

        [Theory]
        [InlineData("sbagliata", "Nuova12345", "Nuova12345", "VecchiaPasswordErrata")]
        [InlineData(Db.Password, "Corta1", "Corta1", "LunghezzaPasswordErrata")]
        [InlineData(Db.Password, "Nuova12345", "Altra12345", "DifformitaPassword")]
        [InlineData(Db.Password, Db.Password, Db.Password, "LaNuovaPasswordDeveEssereDiversaDallaVecchiaPassword")]
        public void ChangePassword_Refused(string old, string nuova, string conferma, string code)
        {
            // Every case targets the seeded user 9101 and must fail, so ut_mario's password stays
            // Db.Password for the other tests. "Corta1" (6 characters) fails on length, while
            // 10-character passwords pass that check.
            var result = Db.Manager().ChangePasswordOld(new UtenteCambioPassword { IdLogin = 9101, OldPassword = old, NuovaPassword = nuova, ConfermaPassword = conferma });

            Assert.False(result.Result);
            Assert.Equal(Status.Error, result.Status);
            Assert.Equal(code, result.StatusMessage);
        }

        [Fact]
        public void ChangePassword_NewCoding()
        {
            // Here the third argument is "x" and the fourth holds the new-coded hash, where the
            // other setups pass an old-coded hash and "N".
            Db.Login(9112, "ut_nuova2", "x", SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities.Cryptography.CodificaPasswordNew(Db.Password), null, DateTime.Now, Db.CentroA);

            // ChangePassword, unlike ChangePasswordOld, is checked through Status and not through
            // a bool Result.
            var result = Db.Manager().ChangePassword(new UtenteCambioPassword { IdLogin = 9112, OldPassword = Db.Password, NuovaPassword = "Nuova12345", ConfermaPassword = "Nuova12345" });

            Assert.Equal(Status.Ok, result.Status);
            Assert.Equal(Status.Ok, Login("ut_nuova2", "Nuova12345").Status);
        }

        [Fact]
        public void EditUser_SavesOperatorAndNewPassword_RefusesATakenName()
        {
            Db.Login(9113, "ut_edit", SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities.Cryptography.CodificaPasswordOld(Db.Password), "N", null, DateTime.Now, Db.CentroA);
            // Logging in first sets the current user before EditLoginUtente runs.
            Assert.Equal(Status.Ok, Login("ut_edit", Db.Password).Status);
            ManagerUtenti manager = Db.Manager();

            LoginUtenteDB login = manager.GetLogin(9113).Result;
            login.LoginOperator.Cognome = "Modificato";
            // In an edit, Password carries the current password and Password2 the new one; both
            // the operator surname and the password change are saved.
            login.Password = Db.Password;
            login.Password2 = "Cambiata123";
            var result = manager.EditLoginUtente(login);

            Assert.Equal(Status.Ok, result.Status);
            Assert.Equal(RisultatiEditLoginUtente.EditOK, result.Result);
            Assert.Equal("Modificato", manager.GetLogin(9113).Result.LoginOperator.Cognome);
            Assert.Equal(Status.Ok, Login("ut_edit", "Cambiata123").Status);

            LoginUtenteDB taken = manager.GetLogin(9113).Result;
            taken.Login = "ut_mario";
            taken.Password = "Cambiata123";
            // A clash with an existing name is not an error: Status stays Ok, Result is
            // UserNameNonUnivoco, and the stored name remains ut_edit.
            var refused = manager.EditLoginUtente(taken);
            Assert.Equal(Status.Ok, refused.Status);
            Assert.Equal(RisultatiEditLoginUtente.UserNameNonUnivoco, refused.Result);
            Assert.Equal("ut_edit", manager.GetLogin(9113).Result.Login);
        }

        [Fact]
        public void EditUser_Failing_IsAnError()
        {
            Assert.Equal(Status.Ok, Login("ut_mario", Db.Password).Status);

            // An 80-character name makes the save fail; this surfaces as Status.Error, and the
            // stored login keeps its name.
            var result = Db.Manager().EditLoginUtente(new LoginUtenteDB { IdLogin = 9101, Login = new string('x', 80) });

            Assert.Equal(Status.Error, result.Status);
            Assert.Equal("ut_mario", Db.Manager().GetLogin(9101).Result.Login);
        }

        [Fact]
        public void ListUsers_Filtered()
        {
            ManagerUtenti manager = Db.Manager();

            // The Login filter "ut_" matches several test users; adding Disabilitato = true
            // narrows the list to disabled ones only.
            List<UtenteLista> all = manager.GetListaUtenti(new UtenteListaFilter { Login = "ut_" }).Result.ListaUtenti;
            List<UtenteLista> disabled = manager.GetListaUtenti(new UtenteListaFilter { Login = "ut_", Disabilitato = true }).Result.ListaUtenti;

            UtenteLista mario = all.Single(u => u.Login == "ut_mario");
            Assert.Equal("Centro test A", mario.DescrizioneCentro);
            Assert.Equal("Test ut_mario", mario.Nominativo);
            Assert.Contains(disabled, u => u.Login == "ut_disab");
            Assert.DoesNotContain(disabled, u => u.Login == "ut_mario");
            Assert.All(disabled, u => Assert.True(u.Disabilitato));
            // GetNomiUtenti maps IdLogin to the same display name that the list shows as
            // Nominativo.
            Assert.Contains(manager.GetNomiUtenti().Result, n => n.Key == 9101 && n.Value == "Test ut_mario");
        }

        [Fact]
        public void AssignUserToCentre_WithTheGroupsPermissions_ThenDisableIt()
        {
            Db.Login(9114, "ut_centri", SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities.Cryptography.CodificaPasswordOld(Db.Password), "N", null, DateTime.Now, Db.CentroA);
            ManagerUtenti manager = Db.Manager();

            // InsertLoginCentro returns 1 for the added link, and the group passed in
            // IdPermessiUtente decides the permissions at the new centre.
            var inserted = manager.InsertLoginCentro(new LoginCentroExt { IdLogin = 9114, IdCentro = Db.CentroLdap, IdPermessiUtente = Db.Gruppo });

            Assert.Equal(1, inserted.Result);
            // IdCentro is nullable, hence int?[]; after sorting, the login belongs to its own
            // centre and the LDAP centre.
            Assert.Equal(new int?[] { Db.CentroA, Db.CentroLdap }, manager.GetLoginCentri(9114).Result.Select(c => c.IdCentro).OrderBy(c => c));
            PermessoDatoOggetto permesso = manager.GetPermessiUtente(9114, Db.CentroLdap, false).Result.Permessi.Single(p => p.IdPo == Db.Po1);
            // Taken from the group, Po1 at the LDAP centre allows read, insert and modify but not
            // delete.
            Assert.Equal(new short[] { 1, 1, 1, 0 }, new[] { permesso.Lettura, permesso.Inserimento, permesso.Modifica, permesso.Eliminazione });

            // Disabling the link to CentroA, the centre used by the Login helper, makes the next
            // login there fail with UtenteDisabilitato.
            Assert.True(manager.AbilitaDisabilitaLoginCentro(9114, Db.CentroA, true).Result);
            Assert.Equal("UtenteDisabilitato", Login("ut_centri", Db.Password).StatusMessage);
            Assert.True(manager.GetLoginCentri(9114).Result.Single(c => c.IdCentro == Db.CentroA).Disabilitato);
        }

        [Fact]
        public void Permissions_ReadAndSave()
        {
            ManagerUtenti manager = Db.Manager();

            // With true the result also holds ListaLoginTipo, the available groups; Po2 starts
            // unreadable for ut_mario.
            GestionePermessi gestione = manager.GetPermessiUtente(9101, Db.CentroA, true).Result;
            PermessoDatoOggetto esami = gestione.Permessi.Single(p => p.IdPo == Db.Po2);
            Assert.Equal(0, esami.Lettura);
            Assert.Contains(gestione.ListaLoginTipo, t => t.IdTipoLogin == Db.Gruppo);

            esami.Lettura = 1;
            // SavePermessiUtente returns 1 for the one row saved, and the next login already
            // reports the new read right.
            Assert.Equal(1, manager.SavePermessiUtente(new List<PermessoDatoOggetto> { esami }).Result);

            var login = Login("ut_mario", Db.Password);
            Assert.Contains(login.Result.ListaPermessoDato, p => p.IdPo == Db.Po2 && p.Lettura == 1);
        }

        [Fact]
        public void Templates_InsertReadUpdate()
        {
            ManagerUtenti manager = Db.Manager();
            // A null id asks for a blank template in which every permission has Lettura 0.
            List<PermessoDatoOggetto> permessi = manager.GetTemplatePermessiUtente(null, true, false).Result.Permessi;
            Assert.All(permessi, p => Assert.Equal(0, p.Lettura));
            permessi.Single(p => p.IdPo == Db.Po2).Lettura = 1;

            Assert.True(manager.InsertTemplatePermessiUtente("ut_gruppo nuovo", new List<LoginTipoCentro> { new LoginTipoCentro { IdCentro = Db.CentroA } }, permessi).Result);

            // GetListaLoginTipo matches part of the description and filters by centre, so the new
            // group appears for CentroA only; with a null centre every centre is searched, as the
            // last check shows.
            LoginTipoLista trovato = manager.GetListaLoginTipo("gruppo nuovo", Db.CentroA).Result.Single();
            Assert.Empty(manager.GetListaLoginTipo("gruppo nuovo", Db.CentroLdap).Result);
            GestionePermessi template = manager.GetTemplatePermessiUtente(trovato.IdTipoLogin, false, false).Result;
            Assert.Equal("ut_gruppo nuovo", template.LoginTipo.Descrizione);
            Assert.Equal(Db.CentroA, template.ListaLoginTipoCentro.Single().IdCentro);
            Assert.Equal(1, template.Permessi.Single(p => p.IdPo == Db.Po2).Lettura);

            template.LoginTipo.Descrizione = "ut_gruppo rinominato";
            // The template read back is saved again with only its description changed.
            Assert.True(manager.UpdateTemplatePermessiUtente(template.LoginTipo, template.ListaLoginTipoCentro, template.Permessi).Result);
            Assert.Single(manager.GetListaLoginTipo("rinominato", null).Result);
        }

        [Fact]
        public void NewUser_MustChangeThePasswordAtTheFirstLogin()
        {
            // A newly created operator's login must change its password at the first login, and it
            // gets the group's permissions, including Po1.
            var created = Db.Manager().InsertLoginOperatore(new LoginOperatore { Login = "ut_creato", Password = "Iniziale123", Cognome = "Nuovo", IdCentro = Db.CentroA, IdPermessiUtente = Db.Gruppo });

            Assert.Equal(Status.Ok, created.Status);
            var login = Login("ut_creato", "Iniziale123");
            Assert.Equal(PostLoginAction.ForzaCambiaPassword, Assert.Single(login.Actions));
            Assert.Contains(login.Result.ListaPermessoDato, p => p.IdPo == Db.Po1);
            // A name that differs only in letter case is refused, so names are unique regardless
            // of case.
            Assert.Equal(Status.Error, Db.Manager().InsertLoginOperatore(new LoginOperatore { Login = "UT_CREATO", Password = "x", Cognome = "Doppio" }).Status);
            // Cleanup removes permissions, centre links, the login and the operator in that order,
            // so the fixed name ut_creato is free again on the next run.
            Db.Exec("DELETE FROM PermessiLogin WHERE IdLogin = :id", created.Result.IdLogin);
            Db.Exec("DELETE FROM LoginCentri WHERE IdLogin = :id", created.Result.IdLogin);
            Db.Exec("DELETE FROM Login WHERE IdLogin = :id", created.Result.IdLogin);
            Db.Exec("DELETE FROM Operatori WHERE IdOper = :id", created.Result.IdOper);
        }

        [Fact]
        public void LogActivity_OfTheLoggedUser()
        {
            Assert.Equal(Status.Ok, Login("ut_mario", Db.Password).Status);
            decimal logouts = LogCount(1);

            // LogAttivitaUtente writes a row for the current user set by the login above; Logout
            // is counted as type 1.
            Db.Manager().LogAttivitaUtente(TipoAttivitaUtente.Logout);

            Assert.Equal(logouts + 1, LogCount(1));
            // A user whose centre is unset is logged without one.
            Instance.Current.Utente.IdCentro = null;
            Db.Manager().LogAttivitaUtente(TipoAttivitaUtente.Logout);
            // This counts rows outright, not relative to a before value, so it expects no
            // null-centre row for login 9101 to exist before this test.
            Assert.Equal(1m, Convert.ToDecimal(Db.Exec("SELECT COUNT(*) FROM LogAttivitaUtenti WHERE IdLogin = 9101 AND IdCentro IS NULL")));
        }

        [Fact]
        public void EntiSanitari_ReadAtStart()
        {
            // Deleting before inserting lets the test run again on the same database without a key
            // clash.
            Db.Exec("DELETE FROM EntiSanitari WHERE IdEnteSanitario = 901");
            Db.Exec("INSERT INTO EntiSanitari (IdEnteSanitario, Descrizione) VALUES (901, 'Ente test')");

            var result = Db.Manager().GetEntiSanitari();

            Assert.Equal(Status.Ok, result.Status);
            Assert.Contains(result.Result, e => e.IdEnteSanitario == 901 && e.Descrizione == "Ente test");
        }
    }
}
