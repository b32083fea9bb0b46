/*
 * Integration tests for BaseDataAccess against the Oracle database named by the "ConnectionString"
 * app setting. DbFixture creates and fills table DaProva once for the test class and drops it
 * after the last test. Every test therefore relies on the same three seeded rows, and any test
 * that inserts a row must roll it back or delete it. Each test opens its own instance through
 * Open, sets Query, binds parameters, then calls an execute or entity-mapping method. Tests clear
 * the bindings before reusing an instance for a different statement.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess;
using Xunit;

namespace DataAccess.Tests
{
    /// <summary>
    /// The numeric values match the Stato and Tipo numbers stored in DaProva, so a NUMBER of 2 maps
    /// to Chiuso.
    /// </summary>
    public enum StatoPaziente { Attivo = 0, Sospeso = 1, Chiuso = 2 }

    /// <summary>
    /// Target type for the entity-mapping tests; the Sesso column has no property here, and the
    /// mapping tests do not select it.
    /// </summary>
    public class Paziente
    {
        public int IdAna { get; set; }
        public string Cognome { get; set; }
        public DateTime? DDN { get; set; }
        public StatoPaziente Stato { get; set; }
        /// <summary>
        /// Nullable, so a NULL Tipo can stay null instead of becoming Attivo.
        /// </summary>
        public StatoPaziente? Tipo { get; set; }
        /// <summary>
        /// The initial value lets a test see that a NULL column leaves the property untouched.
        /// </summary>
        public string Nota { get; set; } = "non letta";
    }

    /// <summary>The table DaProva with three patients, on the database db/server.sh starts.</summary>
    public class DbFixture : IDisposable
    {
        public DbFixture()
        {
            // As the host does for tipoDb 2 (ManagerServer.InitConnections).
            Constants.CurrentDBEngineType = DBEngineType.ORACLE;
            using (var bda = BaseDataAccessTests.Open())
            {
                // Drops any table left by a run that never reached Dispose, so the CREATE below
                // does not fail on an existing name.
                bda.ExecuteQuery("DROP TABLE IF EXISTS DaProva");
                bda.ExecuteQuery("CREATE TABLE DaProva (IdAna NUMBER(10,0) NOT NULL, Cognome VARCHAR2(50), Sesso CHAR(1), DDN DATE, " +
                                 "Stato NUMBER(5,0), Tipo NUMBER(5,0), Nota VARCHAR2(50), CONSTRAINT PK_DaProva PRIMARY KEY(IdAna))");
                // The surname is stored with spaces on both sides, and the mapping test expects it
                // trimmed; row 1 has Stato 2 and a NULL Tipo, while row 2 has a NULL DDN and Tipo
                // 2.
                bda.ExecuteQuery("INSERT INTO DaProva VALUES (1, ' Rossi ', 'M', DATE '1970-05-01', 2, NULL, NULL)");
                bda.ExecuteQuery("INSERT INTO DaProva VALUES (2, 'Bianchi', 'F', NULL, 1, 2, 'nota')");
                bda.ExecuteQuery("INSERT INTO DaProva VALUES (3, 'Verdi', 'F', DATE '1980-01-02', 0, NULL, NULL)");
            }
        }

        public void Dispose()
        {
            using (var bda = BaseDataAccessTests.Open())
            {
                // Runs once after the class's last test.
                bda.ExecuteQuery("DROP TABLE DaProva");
            }
        }
    }

    public class BaseDataAccessTests : IClassFixture<DbFixture>
    {
        /// <summary>
        /// Taking the fixture makes xUnit build the table before this class's first test and drop
        /// it after the last one.
        /// </summary>
        public BaseDataAccessTests(DbFixture fixture) { }

        /// <summary>
        /// Each call builds a new connection-owning instance, which the caller disposes with using.
        /// </summary>
        internal static BaseDataAccess Open()
        {
            return new BaseDataAccess(ConfigurationManager.AppSettings["ConnectionString"], DBEngineType.ORACLE);
        }

        /// <summary>
        /// Clears the bindings first, so parameters left from the caller's previous statement are
        /// not sent with the count.
        /// </summary>
        private static int Count(BaseDataAccess bda)
        {
            bda.ClearCommandParameters();
            bda.Query = "SELECT COUNT(*) FROM DaProva";
            return Convert.ToInt32(bda.ExecuteScalar());
        }

        [Fact]
        public void GetAllEntities_MapsColumnsOntoProperties()
        {
            using (var bda = Open())
            {
                // IDANA in upper case still fills IdAna, which shows that column names match
                // properties regardless of case.
                List<Paziente> list = bda.GetAllEntities<Paziente>("SELECT IDANA, Cognome, DDN, Stato, Tipo, Nota FROM DaProva WHERE IdAna <= 2 ORDER BY IdAna");

                Assert.Equal(2, list.Count);
                // NUMBER comes back as decimal and lands in int and enum properties; names match in any case.
                Assert.Equal(1, list[0].IdAna);
                Assert.Equal(StatoPaziente.Chiuso, list[0].Stato);
                Assert.Equal("Rossi", list[0].Cognome);
                Assert.Equal(new DateTime(1970, 5, 1), list[0].DDN);
                // NULL leaves the property as it was.
                Assert.Null(list[0].Tipo);
                Assert.Equal("non letta", list[0].Nota);
                Assert.Null(list[1].DDN);
                Assert.Equal(StatoPaziente.Chiuso, list[1].Tipo);
                Assert.Equal("nota", list[1].Nota);

                // The untyped list maps the nullable enum the same way.
                Assert.Equal(StatoPaziente.Chiuso, ((Paziente)bda.GetAllEntities(typeof(Paziente), "SELECT IdAna, Tipo FROM DaProva WHERE IdAna = 2")[0]).Tipo);
            }
        }

        [Fact]
        public void GetSingleEntity_TakesFirstRowOrNull_AndScalarListsConvertNumbers()
        {
            using (var bda = Open())
            {
                // Rows 2 and 3 have Sesso F; with ORDER BY, the first row is IdAna 2, and only
                // that row is mapped.
                bda.AddParameter("Sesso", OracleType.Char, 1, "F");
                Assert.Equal("Bianchi", bda.GetSingleEntity<Paziente>("SELECT IdAna, Cognome FROM DaProva WHERE Sesso = :Sesso ORDER BY IdAna").Cognome);

                // Changes the value of the parameter already bound; no row has X, so the method
                // returns null instead of throwing.
                bda.SetParameterValue("Sesso", "X");
                Assert.Null(bda.GetSingleEntity<Paziente>("SELECT IdAna, Cognome FROM DaProva WHERE Sesso = :Sesso"));

                bda.ClearCommandParameters();
                // With int as the type, the single column of each row becomes one element of the
                // list.
                Assert.Equal(new List<int> { 1, 2, 3 }, bda.GetAllEntities<int>("SELECT IdAna FROM DaProva ORDER BY IdAna"));
            }
        }

        [Fact]
        public void ExecuteScalar_BindsParameters_BlankStringAsNull()
        {
            using (var bda = Open())
            {
                bda.Query = "SELECT Cognome FROM DaProva WHERE IdAna = :IdAna";
                bda.AddParameter("IdAna", OracleType.Int32, 2);
                Assert.Equal("Bianchi", bda.ExecuteScalar());

                bda.ClearCommandParameters();
                bda.Query = "SELECT NVL(:Valore, 'nullo') FROM DUAL";
                // A value of three spaces is sent as NULL, so NVL returns its fallback.
                bda.AddParameter("Valore", OracleType.VarChar, 10, "   ");
                Assert.Equal("nullo", bda.ExecuteScalar());
            }
        }

        [Fact]
        public void ExecuteReader_BindsParameters_AndClosesThePreviousReader()
        {
            using (var bda = Open())
            {
                bda.Query = "SELECT IdAna FROM DaProva WHERE Sesso = :Sesso AND IdAna >= :IdMin ORDER BY IdAna";
                bda.AddParameter("Sesso", OracleType.Char, 1, "F");
                bda.AddParameter("IdMin", OracleType.Int32, 0);
                // The first reader stays open on purpose, to check what the next ExecuteReader
                // does to it.
                DbDataReader first = bda.ExecuteReader();
                Assert.True(first.Read());
                Assert.Equal(2, Convert.ToInt32(first["IdAna"]));

                bda.SetParameterValue("IdMin", 3);
                var ids = new List<int>();
                // Opening the second reader closes the first; with IdMin 3, only row 3 has Sesso
                // F.
                DbDataReader second = bda.ExecuteReader();
                while (second.Read()) ids.Add(Convert.ToInt32(second["IDANA"]));

                Assert.True(first.IsClosed);
                Assert.Equal(new List<int> { 3 }, ids);
            }
        }

        [Fact]
        public void ExecuteDataSet_FillsATable()
        {
            using (var bda = Open())
            {
                bda.Query = "SELECT IdAna, Cognome FROM DaProva WHERE IdAna <= :IdMax";
                bda.AddParameter("IdMax", OracleType.Int32, 2);
                DataSet ds = bda.ExecuteDataSet();
                Assert.Equal(2, ds.Tables[0].Rows.Count);
            }
        }

        [Fact]
        public void RollbackTransaction_UndoesTheInsert()
        {
            using (var bda = Open())
            {
                // Without an open connection, BeginTransaction throws; Assert.Throws needs the
                // exact Exception type, not a subclass.
                Assert.Throws<Exception>(() => bda.BeginTransaction());

                bda.OpenConnection();
                bda.BeginTransaction();
                bda.Query = "INSERT INTO DaProva (IdAna, Cognome, DDN) VALUES (:IdAna, :Cognome, :DDN)";
                bda.AddParameter("IdAna", OracleType.Int32, 10);
                bda.AddParameter("Cognome", OracleType.VarChar, 50, "Neri");
                bda.AddParameter("DDN", OracleType.DateTime, DateTime.Today);
                Assert.Equal(1, bda.ExecuteNoQuery());
                // Count runs on the same connection inside the transaction, so it sees the
                // uncommitted row: 3 seeded + 1 = 4.
                Assert.Equal(4, Count(bda));

                bda.RollbackTransaction();

                // After the rollback, the count is back to the fixture's 3, which keeps the table
                // intact for the other tests.
                Assert.Equal(3, Count(bda));
            }
        }

        [Fact]
        public void Dispose_CommitsAnOpenTransaction()
        {
            // The first instance is disposed with its transaction still open; the second instance,
            // on a new connection, sees 4 rows only if that dispose committed.
            using (var bda = Open())
            {
                bda.OpenConnection();
                bda.BeginTransaction();
                bda.ExecuteQuery("INSERT INTO DaProva (IdAna, Cognome) VALUES (20, 'Gialli')");
            }
            using (var bda = Open())
            {
                Assert.Equal(4, Count(bda));
                // Removes the committed row so the table again holds the three seeded patients.
                bda.ExecuteQuery("DELETE FROM DaProva WHERE IdAna = 20");
            }
        }

        [Fact]
        public void LoadQueryFromContent_ReadsTheEmbeddedOracleScript()
        {
            using (var bda = Open())
            {
                // Reads the named query from the scripts embedded under that namespace; with Sesso
                // F, it counts rows 2 and 3.
                bda.Query = bda.LoadQueryFromContent("DataAccess.Tests.Queries", "PazientiPerSesso");
                bda.AddParameter("Sesso", OracleType.Char, 1, "F");
                Assert.Equal(2, Convert.ToInt32(bda.ExecuteScalar()));

                // An unknown name throws a plain Exception whose message names the missing query.
                var ex = Assert.Throws<Exception>(() => bda.LoadQueryFromContent("DataAccess.Tests.Queries", "Manca"));
                Assert.Equal("La query Manca non è stata trovata", ex.Message);
            }
        }
    }
}
