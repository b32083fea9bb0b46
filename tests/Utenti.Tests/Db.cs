/*
 * Rebuilds the Utenti test data each time a Db is constructed. It first deletes every row in the
 * test ranges, removing rows before the ones they point to: permissions and centre links go before
 * logins and operators, group permissions and centres before groups, and the centres themselves
 * last. It then inserts the three centres, the LDAP settings of centre 902, the two procedures,
 * group 901 and six logins. Exec binds values to a statement's :names in order of first
 * appearance, which lets Login reuse :id. Last, the settings held by DatiStaticiServer are cleared
 * and a ManagerUtenti is built; Salt can later replace those settings for a single test.
 */
using System;
using System.Configuration;
using System.Data.OracleClient;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti;

namespace Utenti.Tests
{
    /// <summary>
    /// The test data on the database of db/server.sh (App.config), through the same Oracle client the code
    /// uses: centres 901/902 (902 logs in through the slapd of ldap/server.sh), procedures 9001/9002, group
    /// 901 and the logins 91xx the tests use. Each test class starts from it again.
    /// </summary>
    public class Db
    {
        // The test assembly's own .dll.config (the tests run in the runner's AppDomain, see xunit.runner.json);
        // MELVETRA_DB_PORT moves the database as it moves db/server.sh's.
        public static readonly string ConnectionString = ConfigurationManager.OpenExeConfiguration(typeof(Db).Assembly.Location)
            .AppSettings.Settings["ConnectionString"].Value
            .Replace(":13306/", ":" + (Environment.GetEnvironmentVariable("MELVETRA_DB_PORT") ?? "13306") + "/");
        public const int Tipodb = 2;
        /// <summary>
        /// These constants repeat the ids written literally into the SQL below; changing one here
        /// does not change the data.
        /// </summary>
        public const int CentroA = 901, CentroLdap = 902, CentroC = 903, Gruppo = 901, Po1 = 9001, Po2 = 9002;
        public const string Password = "Password1";
        private static readonly string LdapServer = "localhost:" + (Environment.GetEnvironmentVariable("LDAPS_PORT") ?? "10636");

        public Db()
        {
            // Rows are removed by login range or by centre, so rows that other logins hold in the
            // test centres go as well.
            Exec("DELETE FROM PermessiLogin WHERE IdLogin BETWEEN 9100 AND 9199 OR IdCentro IN (901, 902, 903)");
            Exec("DELETE FROM LoginCentri WHERE IdLogin BETWEEN 9100 AND 9199 OR IdCentro IN (901, 902, 903)");
            // The C# string "\\_" becomes \_ in SQL, so the underscore matches only itself rather
            // than any single character, and only logins beginning with "ut_" are caught. mrossi
            // and gverdi are the LDAP users.
            Exec("DELETE FROM Login WHERE IdLogin BETWEEN 9100 AND 9199 OR Login LIKE 'ut\\_%' OR Login IN ('mrossi', 'gverdi')");
            Exec("DELETE FROM Operatori WHERE IdOper BETWEEN 9100 AND 9199");
            Exec("DELETE FROM LogAttivitaUtenti WHERE IdLogin BETWEEN 9100 AND 9199");
            Exec("DELETE FROM PermessiLoginTipi WHERE IdTipoLogin >= 901");
            Exec("DELETE FROM LoginTipiCentri WHERE IdTipoLogin >= 901");
            Exec("DELETE FROM LoginTipi WHERE IdTipoLogin >= 901");
            Exec("DELETE FROM ProcedureOperative WHERE IdPo IN (9001, 9002)");
            Exec("DELETE FROM ImpostazioniModuli WHERE IdCentro IN (901, 902, 903)");
            Exec("DELETE FROM Centri WHERE IdCentro IN (901, 902, 903)");

            Exec("INSERT INTO Centri (IdCentro, Descrizione, ShowPinCodeLogin) VALUES (901, 'Centro test A', 0)");
            Exec("INSERT INTO Centri (IdCentro, Descrizione, ShowPinCodeLogin) VALUES (902, 'Centro test LDAP', 0)");
            Exec("INSERT INTO Centri (IdCentro, Descrizione, ShowPinCodeLogin) VALUES (903, 'Centro test C', 0)");
            // The value follows the LDAP settings layout
            // Server|BaseDN|UserInfo|PasswordInfo|User|Password|Gruppo|Cliente, with UserInfo and
            // PasswordInfo left empty and the reader account doing the lookup.
            Exec("INSERT INTO ImpostazioniModuli (IdFunzione, IdCentro, IdScelta, ValoreStr, Testo) VALUES (203, 902, 1, :v, 'MESSAGGIO^Benvenuto')",
                LdapServer + "|ou=people,dc=melvetra,dc=test|||cn=ldapreader,dc=melvetra,dc=test|Reader1!|MELVETRA|PRIVINIA");
            Exec("INSERT INTO ProcedureOperative (IdPo, Descrizione) VALUES (9001, 'Anagrafica test')");
            Exec("INSERT INTO ProcedureOperative (IdPo, Descrizione) VALUES (9002, 'Esami test')");
            Exec("INSERT INTO LoginTipi (IdTipoLogin, Descrizione) VALUES (901, 'Gruppo test')");
            Exec("INSERT INTO PermessiLoginTipi (IdTipoLogin, IdPo, Lettura, Inserimento, Modifica, Eliminazione) VALUES (901, 9001, 1, 1, 1, 0)");

            // Logins 9101-9103 hold the old coding in Password with "N" in Password2, and 9104
            // holds "x" in Password with the new coding in Password2. 9105 and 9106 have no
            // password and belong to the LDAP centre. 9102 is disabled, and 9103's password is
            // dated a year back.
            Login(9101, "ut_mario", Cryptography.CodificaPasswordOld(Password), "N", null, DateTime.Now, CentroA);
            Exec("INSERT INTO PermessiLogin (IdLogin, IdCentro, IdPo, Lettura, Inserimento, Modifica, Eliminazione) VALUES (9101, 901, 9001, 1, 1, 0, 0)");
            Login(9102, "ut_disab", Cryptography.CodificaPasswordOld(Password), "N", null, DateTime.Now, CentroA, disabilitato: true);
            Login(9103, "ut_scaduto", Cryptography.CodificaPasswordOld(Password), "N", null, DateTime.Now.AddYears(-1), CentroA);
            Login(9104, "ut_nuova", "x", Cryptography.CodificaPasswordNew(Password), null, DateTime.Now, CentroA);
            Login(9105, "mrossi", null, "N", null, DateTime.Now, CentroLdap);
            Login(9106, "gverdi", null, "N", null, DateTime.Now, CentroLdap);

            // The settings as they are in the database (salting off), read as a manager does at start.
            DatiStaticiServer.Instance.Settings = null;
            // Only building the manager matters here, with the settings cleared just before; the
            // instance itself is dropped.
            new ManagerUtenti(ConnectionString, Tipodb);
        }

        public static ManagerUtenti Manager()
        {
            return new ManagerUtenti(ConnectionString, Tipodb);
        }

        /// <summary>Turns password salting on or off for the process (as the setting PasswordSalt).</summary>
        public static void Salt(bool on)
        {
            // The whole settings object is replaced, so any setting not set here takes its
            // default, and password validity becomes 6 months whichever way salting goes.
            DatiStaticiServer.Instance.Settings = new DbSettings { MesiValiditaPassword = 6, PasswordSalt = on ? 1 : 0 };
        }

        /// <summary>
        /// IdOper equals IdLogin, and the login joins its one centre without admin rights and with
        /// IdPermessiUtente 901.
        /// </summary>
        public static void Login(int id, string login, string password, string password2, string salt, DateTime? dataPassword, int centro, bool disabilitato = false)
        {
            Exec("INSERT INTO Operatori (IdOper, Cognome, Nome) VALUES (:id, 'Test', :login)", id, login);
            // :id appears twice but is bound only once, so eight values fill the nine
            // placeholders: id, login, pw, pw2, salt, dp, centro, dis. A null password, salt or
            // DataPassword is stored as NULL by Exec.
            Exec("INSERT INTO Login (IdLogin, Login, Password, Password2, Salt, DataPassword, IdOper, IdCentroDefault, Disabilitato) " +
                 "VALUES (:id, :login, :pw, :pw2, :salt, :dp, :id, :centro, :dis)", id, login, password, password2, salt, dataPassword, centro, disabilitato ? 1 : 0);
            Exec("INSERT INTO LoginCentri (IdLogin, IdCentro, Amministratore, Disabilitato, IdPermessiUtente) VALUES (:id, :centro, 0, 0, 901)", id, centro);
        }

        /// <summary>Runs a statement; the values are bound in order to the :names it holds (a repeated name once).</summary>
        public static object Exec(string sql, params object[] values)
        {
            using (OracleConnection connection = new OracleConnection(ConnectionString))
            using (OracleCommand command = new OracleCommand(sql, connection))
            {
                connection.Open();
                int i = 0;
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @":(\w+)"))
                {
                    // A name already added is skipped without using up a value, and names beyond
                    // the values supplied stay unbound, as with statements that pass no values at
                    // all.
                    if (command.Parameters.Contains(m.Value) || i >= values.Length)
                        continue;
                    command.Parameters.Add(new OracleParameter { ParameterName = m.Value, Value = values[i++] ?? DBNull.Value });
                }
                // A statement beginning with SELECT returns the first column of its first row; any
                // other returns the affected row count, boxed.
                return sql.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase) ? command.ExecuteScalar() : command.ExecuteNonQuery();
            }
        }
    }
}
