/*
 * Runs parameterised SQL Server statements that maintain the Farmaci table and its companion
 * tables, record a header and detail rows for each update, and add tables or columns a database
 * lacks. Every data method builds a short-lived SqlCommand on the one shared connection, attaches
 * whatever transaction is current, and executes it. OpenConnection must therefore come first, and
 * BeginTransaction followed by CommitTransaction or RollbackTransaction brackets any group of
 * writes. Most lookup rows are soft-cancelled by moving Annullato from 0 to -1, and the Elimina
 * methods remove only rows already cancelled. Check methods report whether a table, column or row
 * exists, so the paired Crea or Inserisci method runs only when it is needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
	/// <summary>
	/// Holds one SqlConnection and the transaction currently open on it, if any. Every command the
	/// methods below create is bound to both, which is how separate calls join the same unit of
	/// work and see each other's uncommitted changes.
	/// </summary>
	class SqlServerDataProvider : IServerManagerDb
	{
		#region Constructor

        /// <summary>
        /// Only builds the SqlConnection object from the string. The server is first contacted in
        /// OpenConnection. The transaction field starts out null, so commands run in autocommit
        /// mode until BeginTransaction is called.
        /// </summary>
        public SqlServerDataProvider(string connectionString)
		{
			this.cn = new SqlConnection(connectionString);			

		}
		#endregion

        #region Transazioni

        /// <summary>
        /// Deletes every FarmaciAggLog row recorded for the given login and returns how many were
        /// removed. The result is 0 when that login has no rows, so a zero count is not an error.
        /// </summary>
        public int PulisciLog(int idLogin)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "DELETE FROM FarmaciAggLog " +
                         "WHERE (IdLogin = @IdLogin)";

                // Binding the shared transaction is required. Once BeginTransaction has run,
                // SqlClient rejects any command on that connection whose Transaction property does
                // not match the pending transaction. When no transaction is open the field is null
                // and the statement commits on its own.
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                // The fourth constructor argument is a source column name, which matters only when
                // a data adapter uses the command. For this direct execution only the type, the
                // size and the Value are used.
                cmd.Parameters.Add(new SqlParameter("@IdLogin", SqlDbType.Int, 4, "IdLogin"));
                cmd.Parameters["@IdLogin"].Value = idLogin;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Appends one row to FarmaciAggLog and returns the affected count, normally 1. Id is not
        /// sent because CreaTabellaFarmaciAggLog declares it as an identity column. The statement
        /// names IdLogin, so on a log table without that column CreaCampoIdLogin has to run first,
        /// or the insert fails with an invalid-column error.
        /// </summary>
        public int ScriviLog(FarmaciAggLog log)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "INSERT INTO FarmaciAggLog (Tipo, Data, NVersione, NomeTabella, Testo, RawData, IdLogin) VALUES (@Tipo, @Data, @NVersione, @NomeTabella, @Testo, @RawData, @IdLogin)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Tipo", SqlDbType.SmallInt, 2, "Tipo"));
                cmd.Parameters.Add(new SqlParameter("@Data", SqlDbType.DateTime, 8, "Data"));
                cmd.Parameters.Add(new SqlParameter("@NVersione", SqlDbType.SmallInt, 2, "NVersione"));
                cmd.Parameters.Add(new SqlParameter("@NomeTabella", SqlDbType.VarChar, 50, "NomeTabella"));
                // The sizes 1024 and 4096 match the Testo and RawData column definitions in
                // CreaTabellaFarmaciAggLog. A longer value therefore cannot be stored whole in
                // either column.
                cmd.Parameters.Add(new SqlParameter("@Testo", SqlDbType.VarChar, 1024, "Testo"));
                cmd.Parameters.Add(new SqlParameter("@RawData", SqlDbType.VarChar, 4096, "RawData"));
                cmd.Parameters.Add(new SqlParameter("@IdLogin", SqlDbType.Int, 4, "IdLogin"));

                cmd.Parameters["@Tipo"].Value = log.Tipo;
                cmd.Parameters["@Data"].Value = log.Data;
                cmd.Parameters["@NVersione"].Value = log.NVersione;
                // A C# null in Value makes SqlClient treat the parameter as not supplied, and the
                // server then rejects the statement. DBNull.Value sends an explicit SQL NULL
                // instead. Every nullable field in this class is mapped with this same
                // conditional.
                cmd.Parameters["@NomeTabella"].Value = (log.NomeTabella == null) ? DBNull.Value : (object)log.NomeTabella;
                cmd.Parameters["@Testo"].Value = (log.Testo == null) ? DBNull.Value : (object)log.Testo;
                cmd.Parameters["@RawData"].Value = (log.RawData == null) ? DBNull.Value : (object)log.RawData;
                cmd.Parameters["@IdLogin"].Value = log.IdLogin;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Empties FarmaciNote2 completely, with no filter. It returns the number of rows removed,
        /// which is 0 on an already empty table.
        /// </summary>
        public int PulisciFarmaciNote2()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "DELETE FROM FarmaciNote2";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Adds one FarmaciNote2 row. Unlike most Inserisci methods here it has no catch, so a
        /// repeated IdFN2 (the primary key in CreaTabellaFarmaciNote2) surfaces as a SqlException.
        /// Emptying the table with PulisciFarmaciNote2 before a reload keeps the keys unique.
        /// </summary>
        public int InserisciFarmaciNote2(FarmaciNote2 nota)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "INSERT INTO FarmaciNote2 (IdFN2, CodFarmaco, CodNote, Descrizione, Annullato, DataAgg) VALUES (@IdFN2, @CodFarmaco, @CodNote, @Descrizione, @Annullato, @DataAgg)";
                               
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;
                              
                cmd.Parameters.Add(new SqlParameter("@IdFN2", SqlDbType.Int, 4, "IdFN2"));
                // CodFarmaco and CodNote are fixed-length CHAR values. A shorter value is stored
                // padded with trailing spaces to 13 and to 3 characters.
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                cmd.Parameters.Add(new SqlParameter("@CodNote", SqlDbType.Char, 3, "CodNote"));
                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 300, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));

                cmd.Parameters["@IdFN2"].Value = nota.IdFN2;
                cmd.Parameters["@CodFarmaco"].Value = nota.CodFarmaco;
                cmd.Parameters["@CodNote"].Value = nota.CodNote;
                cmd.Parameters["@Descrizione"].Value = nota.Descrizione;
                cmd.Parameters["@Annullato"].Value = nota.Annullato;
                // DataAgg is the only input mapped to SQL NULL here. CreaTabellaFarmaciNote2
                // declares it NULL, while all the other columns are NOT NULL.
                cmd.Parameters["@DataAgg"].Value = (nota.DataAgg == null) ? DBNull.Value : (object)nota.DataAgg;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Soft-cancels an ATC code: Annullato goes to -1 and DataAgg takes the caller's date. The
        /// Annullato = 0 filter makes a second call change nothing and return 0. The -1 state it
        /// leaves behind is what lets EliminaFarmaciATC remove the row later.
        /// </summary>
        public int AnnullaFarmaciATC(FarmaciATC atc)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciATC " +
                         "SET Annullato = -1 , " +
                         "DataAgg = @DataAgg " +
                         "WHERE (CodiceATC = @CodiceATC) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));

                cmd.Parameters["@DataAgg"].Value = (atc.DataAgg == null) ? DBNull.Value : (object)atc.DataAgg;
                cmd.Parameters["@CodiceATC"].Value = atc.CodiceATC;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Adds one FarmaciATC row and returns 1. A code that already exists does not stop the run:
        /// the primary-key violation is caught and 1 is returned as well. A caller therefore cannot
        /// tell a fresh insert from a duplicate by the result.
        /// </summary>
        public int InserisciFarmaciATC(FarmaciATC atc)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO FarmaciATC (CodiceATC, Descrizione, DataAgg, Annullato) VALUES (@CodiceATC, @Descrizione, @DataAgg, @Annullato)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 60, "Descrizione"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                    cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));

                    cmd.Parameters["@CodiceATC"].Value = atc.CodiceATC;
                    cmd.Parameters["@Descrizione"].Value = atc.Descrizione;
                    cmd.Parameters["@DataAgg"].Value = (atc.DataAgg == null) ? DBNull.Value : (object)atc.DataAgg;
                    cmd.Parameters["@Annullato"].Value = atc.Annullato;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                // Error 2627 is SQL Server's violation of a primary-key or unique constraint. Only
                // that number is absorbed, and the failed statement leaves the table unchanged.
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    // Every other SqlException number is rethrown. What happens next is up to the
                    // caller's transaction handling.
                    throw e;
                }
            }
        }


        /// <summary>
        /// Overwrites the description, date and Annullato for the code whatever its current state.
        /// Passing Annullato 0 for a row at -1 therefore reactivates it. The count is 0 when the
        /// code is unknown.
        /// </summary>
        public int AggiornaFarmaciATC(FarmaciATC atc)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciATC " +
                         "SET Descrizione = @Descrizione, " +
                         "DataAgg = @DataAgg, " +
                         "Annullato = @Annullato " +
                         "WHERE (CodiceATC = @CodiceATC)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 60, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));

                cmd.Parameters["@Descrizione"].Value = atc.Descrizione;
                cmd.Parameters["@DataAgg"].Value = (atc.DataAgg == null) ? DBNull.Value : (object)atc.DataAgg;
                cmd.Parameters["@Annullato"].Value = atc.Annullato;
                cmd.Parameters["@CodiceATC"].Value = atc.CodiceATC;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Physically deletes the code, but only when it is already cancelled (Annullato = -1). An
        /// active row is left alone and 0 is returned, so AnnullaFarmaciATC must run first for the
        /// delete to take effect.
        /// </summary>
        public int EliminaFarmaciATC(string codiceATC)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "DELETE FROM FarmaciATC " +
                         "WHERE (CodiceATC = @CodiceATC) AND (Annullato = -1)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));

                cmd.Parameters["@CodiceATC"].Value = codiceATC;

                return cmd.ExecuteNonQuery();
            }
        }



        /// <summary>
        /// Follows the same soft-cancel rule as AnnullaFarmaciATC, keyed on the four-character
        /// CodDitta. A row that is already cancelled, or a code that is unknown, gives 0.
        /// </summary>
        public int AnnullaFarmaciDitte(FarmaciDitte ditta)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDitte " +
                         "SET Annullato = -1 , " +
                         "DataAgg = @DataAgg " +
                         "WHERE (CodDitta = @CodDitta) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@CodDitta", SqlDbType.Char, 4, "CodDitta"));

                cmd.Parameters["@DataAgg"].Value = (ditta.DataAgg == null) ? DBNull.Value : (object)ditta.DataAgg;
                cmd.Parameters["@CodDitta"].Value = ditta.CodDitta;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Inserts a FarmaciDitte row with an IdDitta chosen by the caller; nothing here generates
        /// it. GetMaxIdDitta reports the current highest value. There is no catch, so any
        /// constraint error raises a SqlException.
        /// </summary>
        public int InserisciFarmaciDitte(FarmaciDitte ditta)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "INSERT INTO FarmaciDitte (IdDitta, CodDitta, Descrizione, DataAgg, Annullato) VALUES (@IdDitta, @CodDitta, @Descrizione, @DataAgg, @Annullato)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                // For fixed-length types such as Int, SqlClient ignores the size argument. The 3
                // here therefore behaves like the 4 used for Int parameters elsewhere.
                cmd.Parameters.Add(new SqlParameter("@IdDitta", SqlDbType.Int, 3, "IdDitta"));
                cmd.Parameters.Add(new SqlParameter("@CodDitta", SqlDbType.Char, 4, "CodDitta"));
                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 30, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));

                cmd.Parameters["@IdDitta"].Value = ditta.IdDitta;
                cmd.Parameters["@CodDitta"].Value = ditta.CodDitta;
                cmd.Parameters["@Descrizione"].Value = ditta.Descrizione;
                cmd.Parameters["@DataAgg"].Value = (ditta.DataAgg == null) ? DBNull.Value : (object)ditta.DataAgg;
                cmd.Parameters["@Annullato"].Value = ditta.Annullato;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Rewrites a FarmaciDitte row by CodDitta with no Annullato filter. It also reaches
        /// cancelled rows and can change their Annullato value in either direction.
        /// </summary>
        public int AggiornaFarmaciDitte(FarmaciDitte ditta)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDitte " +
                         "SET Descrizione = @Descrizione, " +
                         "DataAgg = @DataAgg, " +
                         "Annullato = @Annullato " +
                         "WHERE (CodDitta = @CodDitta)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 30, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@CodDitta", SqlDbType.Char, 4, "CodDitta"));

                cmd.Parameters["@Descrizione"].Value = ditta.Descrizione;
                cmd.Parameters["@DataAgg"].Value = (ditta.DataAgg == null) ? DBNull.Value : (object)ditta.DataAgg;
                cmd.Parameters["@Annullato"].Value = ditta.Annullato;
                cmd.Parameters["@CodDitta"].Value = ditta.CodDitta;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Returns the highest IdDitta in FarmaciDitte, cancelled rows included. ISNULL turns the
        /// NULL that MAX gives on an empty table into 0. For example, rows with IdDitta 3 and 7
        /// yield 7, and an empty table yields 0.
        /// </summary>
        public int GetMaxIdDitta()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT ISNULL(MAX(IdDitta), 0) AS Num FROM FarmaciDitte";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                // ExecuteScalar reads the first column of the first row. It returns null when
                // there are no rows and DBNull for a SQL NULL, and the guard covers both before
                // converting.
                if (result != null && (result != DBNull.Value))
                {
                    return Convert.ToInt32(result);
                }

                return 0;
            }
        }


        /// <summary>
        /// Looks up the IdDitta of the active row with this code and returns 0 when no active row
        /// exists. If several active rows share the code, ExecuteScalar takes whichever row the
        /// server returns first, since the query has no ORDER BY.
        /// </summary>
        public int CheckFarmaciDitte(string codDitta)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.IdDitta FROM FarmaciDitte fd " +
                         "WHERE (fd.CodDitta = @CodDitta) AND (fd.Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodDitta", SqlDbType.Char, 4, "CodDitta"));

                cmd.Parameters["@CodDitta"].Value = codDitta;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return Convert.ToInt32(result);
                }

                return 0;
            }
        }


        /// <summary>
        /// Soft-cancels a FarmaciNote row by its two-character CodNota. Only rows still at 0
        /// change, so a repeated call returns 0.
        /// </summary>
        public int AnnullaFarmaciNote(FarmaciNote nota)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciNote " +
                         "SET Annullato = -1 , " +
                         "DataAgg = @DataAgg " +
                         "WHERE (CodNota = @CodNota) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@CodNota", SqlDbType.Char, 2, "CodNota"));

                cmd.Parameters["@DataAgg"].Value = (nota.DataAgg == null) ? DBNull.Value : (object)nota.DataAgg;
                cmd.Parameters["@CodNota"].Value = nota.CodNota;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Adds a FarmaciNote row. A primary-key violation is reported as 1, the same value a
        /// successful single-row insert returns; other errors are rethrown.
        /// </summary>
        public int InserisciFarmaciNote(FarmaciNote nota)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO FarmaciNote (CodNota, Descrizione, DataAgg, Annullato) VALUES (@CodNota, @Descrizione, @DataAgg, @Annullato)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@CodNota", SqlDbType.Char, 2, "CodNota"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 300, "Descrizione"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                    cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));

                    cmd.Parameters["@CodNota"].Value = nota.CodNota;
                    cmd.Parameters["@Descrizione"].Value = nota.Descrizione;
                    cmd.Parameters["@DataAgg"].Value = (nota.DataAgg == null) ? DBNull.Value : (object)nota.DataAgg;
                    cmd.Parameters["@Annullato"].Value = nota.Annullato;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Unlike AggiornaFarmaciATC and AggiornaFarmaciDitte, this update is limited to active
        /// rows. A cancelled note keeps its values and the call returns 0. Passing Annullato
        /// through it can cancel an active note but never reactivate one.
        /// </summary>
        public int AggiornaFarmaciNote(FarmaciNote nota)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciNote " +
                         "SET Descrizione = @Descrizione, " +
                         "DataAgg = @DataAgg, " +
                         "Annullato = @Annullato " +
                         "WHERE (CodNota = @CodNota) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 300, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@CodNota", SqlDbType.Char, 2, "CodNota"));

                cmd.Parameters["@Descrizione"].Value = nota.Descrizione;
                cmd.Parameters["@DataAgg"].Value = (nota.DataAgg == null) ? DBNull.Value : (object)nota.DataAgg;
                cmd.Parameters["@Annullato"].Value = nota.Annullato;
                cmd.Parameters["@CodNota"].Value = nota.CodNota;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Soft-cancels a FarmaciPA row by its six-character CodPA, following the same 0-to--1 rule
        /// and DataAgg stamp as the other Annulla methods.
        /// </summary>
        public int AnnullaFarmaciPA(FarmaciPA fpa)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciPA " +
                         "SET Annullato = -1 , " +
                         "DataAgg = @DataAgg " +
                         "WHERE (CodPA = @CodPA) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));

                cmd.Parameters["@DataAgg"].Value = (fpa.DataAgg == null) ? DBNull.Value : (object)fpa.DataAgg;
                cmd.Parameters["@CodPA"].Value = fpa.CodPA;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Inserts a FarmaciPA row. A primary-key collision returns 1 instead of failing the run;
        /// any other SqlException propagates.
        /// </summary>
        public int InserisciFarmaciPA(FarmaciPA fpa)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO FarmaciPA (CodPA, Descrizione, DataAgg, Annullato) VALUES (@CodPA, @Descrizione, @DataAgg, @Annullato)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 200, "Descrizione"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                    cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));

                    cmd.Parameters["@CodPA"].Value = fpa.CodPA;
                    cmd.Parameters["@Descrizione"].Value = fpa.Descrizione;
                    cmd.Parameters["@DataAgg"].Value = (fpa.DataAgg == null) ? DBNull.Value : (object)fpa.DataAgg;
                    cmd.Parameters["@Annullato"].Value = fpa.Annullato;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }



        /// <summary>
        /// Rewrites a FarmaciPA row by CodPA with no Annullato filter, so cancelled rows are
        /// updated too and can be reactivated.
        /// </summary>
        public int AggiornaFarmaciPA(FarmaciPA fpa)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciPA " +
                         "SET Descrizione = @Descrizione, " +
                         "DataAgg = @DataAgg, " +
                         "Annullato = @Annullato " +
                         "WHERE (CodPA = @CodPA)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 200, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));

                cmd.Parameters["@Descrizione"].Value = fpa.Descrizione;
                cmd.Parameters["@DataAgg"].Value = (fpa.DataAgg == null) ? DBNull.Value : (object)fpa.DataAgg;
                cmd.Parameters["@Annullato"].Value = fpa.Annullato;
                cmd.Parameters["@CodPA"].Value = fpa.CodPA;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Cancels one Farmaci row by Codice. Besides the caller's DataAgg, it stamps DataInputAgg
        /// with the server's CURRENT_TIMESTAMP, so the row carries both the date supplied with the
        /// data and the server time of the write. The column must already exist, which
        /// CheckCampoDataInputAgg and CreaCampoDataInputAgg ensure.
        /// </summary>
        public int AnnullaFarmaci(Farmaci farmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET Annullato = -1 , " +
                         "DataAgg = @DataAgg, " +
                         "DataInputAgg = CURRENT_TIMESTAMP " +
                         "WHERE (Codice = @Codice) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.Char, 13, "Codice"));

                cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                cmd.Parameters["@Codice"].Value = farmaco.Codice;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Inserts one Farmaci row. Primary-key violations (2627) and error 547 are both turned
        /// into a return of 1. SQL Server raises 547 when a foreign-key or check constraint rejects
        /// the row, so such a row is skipped and the caller carries on with the next one.
        /// </summary>
        public int InserisciFarmaci(Farmaci farmaco)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    // DataInputAgg is not a parameter. CURRENT_TIMESTAMP is evaluated on the
                    // database server at execution, so the stored time does not depend on the
                    // client's clock.
                    strSql = "INSERT INTO Farmaci (Codice, Descrizione, Prezzo, Commercio, Classe, CodPA, CodDittaProd, CodNote, CodiceATC, IdFarm, Annullato, DataAgg, CodGE, DataInputAgg) VALUES (@Codice, @Descrizione, @Prezzo, @Commercio, @Classe, @CodPA, @CodDittaProd, @CodNote, @CodiceATC, @IdFarm, @Annullato, @DataAgg, @CodGE, CURRENT_TIMESTAMP)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.Char, 13, "Codice"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 50, "Descrizione"));
                    cmd.Parameters.Add(new SqlParameter("@Prezzo", SqlDbType.Money, 8, "Prezzo"));
                    cmd.Parameters.Add(new SqlParameter("@Commercio", SqlDbType.Char, 1, "Commercio"));
                    cmd.Parameters.Add(new SqlParameter("@Classe", SqlDbType.Char, 2, "Classe"));
                    cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));
                    cmd.Parameters.Add(new SqlParameter("@CodDittaProd", SqlDbType.Char, 4, "CodDittaProd"));
                    cmd.Parameters.Add(new SqlParameter("@CodNote", SqlDbType.Char, 3, "CodNote"));
                    cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));
                    cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                    cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                    cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));

                    cmd.Parameters["@Codice"].Value = farmaco.Codice;
                    cmd.Parameters["@Descrizione"].Value = farmaco.Descrizione;
                    cmd.Parameters["@Prezzo"].Value = (farmaco.Prezzo == null) ? DBNull.Value : (object)farmaco.Prezzo;
                    cmd.Parameters["@Commercio"].Value = (farmaco.Commercio == null) ? DBNull.Value : (object)farmaco.Commercio;
                    cmd.Parameters["@Classe"].Value = (farmaco.Classe == null) ? DBNull.Value : (object)farmaco.Classe;
                    cmd.Parameters["@CodPA"].Value = (farmaco.CodPA == null) ? DBNull.Value : (object)farmaco.CodPA;
                    cmd.Parameters["@CodDittaProd"].Value = (farmaco.CodDittaProd == null) ? DBNull.Value : (object)farmaco.CodDittaProd;
                    cmd.Parameters["@CodNote"].Value = (farmaco.CodNote == null) ? DBNull.Value : (object)farmaco.CodNote;
                    cmd.Parameters["@CodiceATC"].Value = (farmaco.CodiceATC == null) ? DBNull.Value : (object)farmaco.CodiceATC;
                    cmd.Parameters["@IdFarm"].Value = farmaco.IdFarm;
                    cmd.Parameters["@Annullato"].Value = farmaco.Annullato;
                    cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                    cmd.Parameters["@CodGE"].Value = (farmaco.CodGE == null) ? DBNull.Value : (object)farmaco.CodGE;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if ((e.Number == VIOLAZIONE_FOREIGNKEY) || (e.Number == VIOLAZIONE_PRIMARYKEY))
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Updates every descriptive field of an active Farmaci row by Codice and restamps
        /// DataInputAgg; a cancelled row is not touched and the call returns 0. CodGE and
        /// CodGruppoEquivalenza are not part of this statement, so they keep whatever
        /// AggiornaFarmaciConCodGE or AggiornaCodGruppoEquivalenza last wrote.
        /// </summary>
        public int AggiornaFarmaci(Farmaci farmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET Descrizione = @Descrizione, " +
                         "Prezzo = @Prezzo, " +
                         "Commercio = @Commercio, " +
                         "Classe = @Classe, " +
                         "CodPA = @CodPA, " +
                         "CodDittaProd = @CodDittaProd, " +
                         "CodNote = @CodNote, " +
                         "CodiceATC = @CodiceATC, " +
                         "IdFarm = @IdFarm, " +
                         "Annullato = @Annullato, " +
                         "DataAgg = @DataAgg, " +
                         "DataInputAgg = CURRENT_TIMESTAMP " +
                         "WHERE (Codice = @Codice) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 50, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@Prezzo", SqlDbType.Money, 8, "Prezzo"));
                cmd.Parameters.Add(new SqlParameter("@Commercio", SqlDbType.Char, 1, "Commercio"));
                cmd.Parameters.Add(new SqlParameter("@Classe", SqlDbType.Char, 2, "Classe"));
                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));
                cmd.Parameters.Add(new SqlParameter("@CodDittaProd", SqlDbType.Char, 4, "CodDittaProd"));
                cmd.Parameters.Add(new SqlParameter("@CodNote", SqlDbType.Char, 3, "CodNote"));
                cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.Char, 13, "Codice"));

                cmd.Parameters["@Descrizione"].Value = farmaco.Descrizione;
                cmd.Parameters["@Prezzo"].Value = (farmaco.Prezzo == null) ? DBNull.Value : (object)farmaco.Prezzo;
                cmd.Parameters["@Commercio"].Value = (farmaco.Commercio == null) ? DBNull.Value : (object)farmaco.Commercio;
                cmd.Parameters["@Classe"].Value = (farmaco.Classe == null) ? DBNull.Value : (object)farmaco.Classe;
                cmd.Parameters["@CodPA"].Value = (farmaco.CodPA == null) ? DBNull.Value : (object)farmaco.CodPA;
                cmd.Parameters["@CodDittaProd"].Value = (farmaco.CodDittaProd == null) ? DBNull.Value : (object)farmaco.CodDittaProd;
                cmd.Parameters["@CodNote"].Value = (farmaco.CodNote == null) ? DBNull.Value : (object)farmaco.CodNote;
                cmd.Parameters["@CodiceATC"].Value = (farmaco.CodiceATC == null) ? DBNull.Value : (object)farmaco.CodiceATC;
                cmd.Parameters["@IdFarm"].Value = farmaco.IdFarm;
                cmd.Parameters["@Annullato"].Value = farmaco.Annullato;
                cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                cmd.Parameters["@Codice"].Value = farmaco.Codice;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Inserts a FarmaciDiabete row. The ValMin, ValMax and ValQuantum columns in the statement
        /// exist only after CreaCampiDosaggioFisso_MultiDosaggio, and DataInputAgg only after
        /// CreaCampoDataInputAgg. Those column additions must therefore precede the first call. A
        /// primary-key violation returns 1.
        /// </summary>
        public int InserisciFarmaciDiabete(FarmaciDiabete farmaco)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO FarmaciDiabete (IdFarm, Descr, TipoIns, Visibile, Ordine, DescrAbbrev, CodFarmaco, PrincAttivo, VisPer, DataAgg, UM, CodPA, CodGE, ValMin, ValMax, ValQuantum, DataInputAgg) VALUES (@IdFarm, @Descr, @TipoIns, @Visibile, @Ordine, @DescrAbbrev, @CodFarmaco, @PrincAttivo, @VisPer, @DataAgg, @UM, @CodPA, @CodGE, @ValMin, @ValMax, @ValQuantum, CURRENT_TIMESTAMP)";
                   
                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                    cmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.Char, 40, "Descr"));
                    cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));
                    cmd.Parameters.Add(new SqlParameter("@Visibile", SqlDbType.SmallInt, 2, "Visibile"));
                    cmd.Parameters.Add(new SqlParameter("@Ordine", SqlDbType.SmallInt, 2, "Ordine"));
                    cmd.Parameters.Add(new SqlParameter("@DescrAbbrev", SqlDbType.VarChar, 30, "DescrAbbrev"));
                    cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                    cmd.Parameters.Add(new SqlParameter("@PrincAttivo", SqlDbType.VarChar, 200, "PrincAttivo"));
                    cmd.Parameters.Add(new SqlParameter("@VisPer", SqlDbType.Int, 4, "VisPer"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                    cmd.Parameters.Add(new SqlParameter("@UM", SqlDbType.VarChar, 5, "UM"));
                    cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 7, "CodPA"));
                    cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                    // Real is a four-byte floating type, so a decimal input such as 0.1 is stored
                    // as its nearest single-precision approximation.
                    cmd.Parameters.Add(new SqlParameter("@ValMin", SqlDbType.Real, 4, "ValMin"));
                    cmd.Parameters.Add(new SqlParameter("@ValMax", SqlDbType.Real, 4, "ValMax"));
                    cmd.Parameters.Add(new SqlParameter("@ValQuantum", SqlDbType.Real, 4, "ValQuantum"));

                    cmd.Parameters["@IdFarm"].Value = farmaco.IdFarm;
                    cmd.Parameters["@Descr"].Value = farmaco.Descr;
                    cmd.Parameters["@TipoIns"].Value = (farmaco.TipoIns == null) ? DBNull.Value : (object)farmaco.TipoIns;
                    cmd.Parameters["@Visibile"].Value = (farmaco.Visibile == null) ? DBNull.Value : (object)farmaco.Visibile;
                    cmd.Parameters["@Ordine"].Value = (farmaco.Ordine == null) ? DBNull.Value : (object)farmaco.Ordine;
                    cmd.Parameters["@DescrAbbrev"].Value = (farmaco.DescrAbbrev == null) ? DBNull.Value : (object)farmaco.DescrAbbrev;
                    cmd.Parameters["@CodFarmaco"].Value = (farmaco.CodFarmaco == null) ? DBNull.Value : (object)farmaco.CodFarmaco;
                    cmd.Parameters["@PrincAttivo"].Value = (farmaco.PrincAttivo == null) ? DBNull.Value : (object)farmaco.PrincAttivo;
                    cmd.Parameters["@VisPer"].Value = (farmaco.VisPer == null) ? DBNull.Value : (object)farmaco.VisPer;
                    cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                    cmd.Parameters["@UM"].Value = (farmaco.UM == null) ? DBNull.Value : (object)farmaco.UM;
                    cmd.Parameters["@CodPA"].Value = (farmaco.CodPA == null) ? DBNull.Value : (object)farmaco.CodPA;
                    cmd.Parameters["@CodGE"].Value = (farmaco.CodGE == null) ? DBNull.Value : (object)farmaco.CodGE;
                    cmd.Parameters["@ValMin"].Value = (farmaco.ValMin == null) ? DBNull.Value : (object)farmaco.ValMin;
                    cmd.Parameters["@ValMax"].Value = (farmaco.ValMax == null) ? DBNull.Value : (object)farmaco.ValMax;
                    cmd.Parameters["@ValQuantum"].Value = (farmaco.ValQuantum == null) ? DBNull.Value : (object)farmaco.ValQuantum;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Fully rewrites a FarmaciDiabete row keyed by IdFarm. None of the FarmaciDiabete
        /// statements in this class filter on Annullato. CodGE is left out, so a value set by
        /// AggiornaFarmaciDiabeteConCodGE survives this update.
        /// </summary>
        public int AggiornaFarmaciDiabete(FarmaciDiabete farmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET Descr = @Descr, " +
                         "TipoIns = @TipoIns, " +
                         "Visibile = @Visibile, " +
                         "Ordine = @Ordine, " +
                         "DescrAbbrev = @DescrAbbrev, " +
                         "CodFarmaco = @CodFarmaco, " +
                         "PrincAttivo = @PrincAttivo, " +
                         "VisPer = @VisPer, " +
                         "DataAgg = @DataAgg, " +
                         "UM = @UM, " +
                         "CodPA = @CodPA, " +
                         "ValMin = @ValMin, " +
                         "ValMax = @ValMax, " +
                         "ValQuantum = @ValQuantum, " +
                         "DataInputAgg = CURRENT_TIMESTAMP " +
                         "WHERE (IdFarm = @IdFarm)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.Char, 40, "Descr"));
                cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));
                cmd.Parameters.Add(new SqlParameter("@Visibile", SqlDbType.SmallInt, 2, "Visibile"));
                cmd.Parameters.Add(new SqlParameter("@Ordine", SqlDbType.SmallInt, 2, "Ordine"));
                cmd.Parameters.Add(new SqlParameter("@DescrAbbrev", SqlDbType.VarChar, 30, "DescrAbbrev"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                cmd.Parameters.Add(new SqlParameter("@PrincAttivo", SqlDbType.VarChar, 200, "PrincAttivo"));
                cmd.Parameters.Add(new SqlParameter("@VisPer", SqlDbType.Int, 4, "VisPer"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@UM", SqlDbType.VarChar, 5, "UM"));
                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 7, "CodPA"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@ValMin", SqlDbType.Real, 4, "ValMin"));
                cmd.Parameters.Add(new SqlParameter("@ValMax", SqlDbType.Real, 4, "ValMax"));
                cmd.Parameters.Add(new SqlParameter("@ValQuantum", SqlDbType.Real, 4, "ValQuantum"));

                cmd.Parameters["@Descr"].Value = farmaco.Descr;
                cmd.Parameters["@TipoIns"].Value = (farmaco.TipoIns == null) ? DBNull.Value : (object)farmaco.TipoIns;
                cmd.Parameters["@Visibile"].Value = (farmaco.Visibile == null) ? DBNull.Value : (object)farmaco.Visibile;
                cmd.Parameters["@Ordine"].Value = (farmaco.Ordine == null) ? DBNull.Value : (object)farmaco.Ordine;
                cmd.Parameters["@DescrAbbrev"].Value = (farmaco.DescrAbbrev == null) ? DBNull.Value : (object)farmaco.DescrAbbrev;
                cmd.Parameters["@CodFarmaco"].Value = (farmaco.CodFarmaco == null) ? DBNull.Value : (object)farmaco.CodFarmaco;
                cmd.Parameters["@PrincAttivo"].Value = (farmaco.PrincAttivo == null) ? DBNull.Value : (object)farmaco.PrincAttivo;
                cmd.Parameters["@VisPer"].Value = (farmaco.VisPer == null) ? DBNull.Value : (object)farmaco.VisPer;
                cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                cmd.Parameters["@UM"].Value = (farmaco.UM == null) ? DBNull.Value : (object)farmaco.UM;
                cmd.Parameters["@CodPA"].Value = (farmaco.CodPA == null) ? DBNull.Value : (object)farmaco.CodPA;
                cmd.Parameters["@IdFarm"].Value = farmaco.IdFarm;
                cmd.Parameters["@ValMin"].Value = (farmaco.ValMin == null) ? DBNull.Value : (object)farmaco.ValMin;
                cmd.Parameters["@ValMax"].Value = (farmaco.ValMax == null) ? DBNull.Value : (object)farmaco.ValMax;
                cmd.Parameters["@ValQuantum"].Value = (farmaco.ValQuantum == null) ? DBNull.Value : (object)farmaco.ValQuantum;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// A narrow overload that changes only Descr and CodFarmaco and restamps DataInputAgg; the
        /// other columns keep their values. It returns 0 when the IdFarm is not present.
        /// </summary>
        public int AggiornaFarmaciDiabete(int idFarm, string descr, string codFarmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET Descr = @Descr, " +
                         "CodFarmaco = @CodFarmaco, " +
                         "DataInputAgg = CURRENT_TIMESTAMP " +
                         "WHERE (IdFarm = @IdFarm)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.Char, 40, "Descr"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));

                cmd.Parameters["@Descr"].Value = descr;
                cmd.Parameters["@CodFarmaco"].Value = codFarmaco;
                cmd.Parameters["@IdFarm"].Value = idFarm;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Sets only DataAgg. Unlike the other two overloads it leaves DataInputAgg unchanged. A
        /// null date is written as SQL NULL.
        /// </summary>
        public int AggiornaFarmaciDiabete(int idFarm, DateTime? dataAgg)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET DataAgg = @DataAgg " +
                         "WHERE (IdFarm = @IdFarm)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));

                cmd.Parameters["@DataAgg"].Value = (dataAgg == null) ? DBNull.Value : (object)dataAgg;
                cmd.Parameters["@IdFarm"].Value = idFarm;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Despite the Annulla name, this is a physical DELETE of every FarmaciDiabeteTipi row with
        /// the given TipoIns. Only that one field of the argument is read, and the count says how
        /// many rows went.
        /// </summary>
        public int AnnullaFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "DELETE FROM FarmaciDiabeteTipi " +
                         "WHERE (TipoIns = @TipoIns)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));

                cmd.Parameters["@TipoIns"].Value = tipo.TipoIns;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Inserts a FarmaciDiabeteTipi row, storing each missing text or date as SQL NULL. A
        /// primary-key violation returns 1, like the other Inserisci methods.
        /// </summary>
        public int InserisciFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO FarmaciDiabeteTipi (TipoIns, Descrizione, Condizione, codATC, DataAgg) VALUES (@TipoIns, @Descrizione, @Condizione, @codATC, @DataAgg)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.Char, 50, "Descrizione"));
                    cmd.Parameters.Add(new SqlParameter("@Condizione", SqlDbType.Char, 50, "Condizione"));
                    cmd.Parameters.Add(new SqlParameter("@codATC", SqlDbType.Char, 7, "codATC"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));

                    cmd.Parameters["@TipoIns"].Value = tipo.TipoIns;
                    cmd.Parameters["@Descrizione"].Value = (tipo.Descrizione == null) ? DBNull.Value : (object)tipo.Descrizione;
                    cmd.Parameters["@Condizione"].Value = (tipo.Condizione == null) ? DBNull.Value : (object)tipo.Condizione;
                    cmd.Parameters["@codATC"].Value = (tipo.codATC == null) ? DBNull.Value : (object)tipo.codATC;
                    cmd.Parameters["@DataAgg"].Value = (tipo.DataAgg == null) ? DBNull.Value : (object)tipo.DataAgg;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Rewrites the FarmaciDiabeteTipi row matched by TipoIns, storing each absent optional
        /// value as SQL NULL. It returns 0 when no row has that TipoIns.
        /// </summary>
        public int AggiornaFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabeteTipi " +
                         "SET Descrizione = @Descrizione, " +
                         "Condizione = @Condizione, " +
                         "CodATC = @CodATC, " +
                         "DataAgg = @DataAgg " +
                         "WHERE (TipoIns = @TipoIns)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.Char, 50, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@Condizione", SqlDbType.Char, 50, "Condizione"));
                cmd.Parameters.Add(new SqlParameter("@codATC", SqlDbType.Char, 7, "codATC"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));

                cmd.Parameters["@Descrizione"].Value = (tipo.Descrizione == null) ? DBNull.Value : (object)tipo.Descrizione;
                cmd.Parameters["@Condizione"].Value = (tipo.Condizione == null) ? DBNull.Value : (object)tipo.Condizione;
                cmd.Parameters["@codATC"].Value = (tipo.codATC == null) ? DBNull.Value : (object)tipo.codATC;
                cmd.Parameters["@DataAgg"].Value = (tipo.DataAgg == null) ? DBNull.Value : (object)tipo.DataAgg;
                cmd.Parameters["@TipoIns"].Value = tipo.TipoIns;
                
                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Soft-cancels a PresidiDiabete row by its integer IdProdotto, changing only rows still at
        /// 0.
        /// </summary>
        public int AnnullaPresidiDiabete(PresidiDiabete presidio)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE PresidiDiabete " +
                         "SET Annullato = -1, " +
                         "DataAgg = @DataAgg " +
                         "WHERE (IdProdotto = @IdProdotto) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@IdProdotto", SqlDbType.Int, 4, "IdProdotto"));

                cmd.Parameters["@DataAgg"].Value = (presidio.DataAgg == null) ? DBNull.Value : (object)presidio.DataAgg;
                cmd.Parameters["@IdProdotto"].Value = presidio.IdProdotto;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Inserts a PresidiDiabete row. Here Annullato is mapped to SQL NULL too when it is
        /// missing. A row stored that way is not matched by the Annullato = 0 filter in
        /// AnnullaPresidiDiabete. A primary-key violation returns 1.
        /// </summary>
        public int InserisciPresidiDiabete(PresidiDiabete presidio)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO PresidiDiabete (IdProdotto, Descrizione, Visibile, Prezzo, Codice, Confezione, CodiceATC, Commercio, Annullato, DataAgg, CodFarmaco, CodDittaProd) VALUES (@IdProdotto, @Descrizione, @Visibile, @Prezzo, @Codice, @Confezione, @CodiceATC, @Commercio, @Annullato, @DataAgg, @CodFarmaco, @CodDittaProd)";
                   
                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@IdProdotto", SqlDbType.Int, 4, "IdProdotto"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 50, "Descrizione"));
                    cmd.Parameters.Add(new SqlParameter("@Visibile", SqlDbType.SmallInt, 2, "Visibile"));
                    cmd.Parameters.Add(new SqlParameter("@Prezzo", SqlDbType.Money, 8, "Prezzo"));
                    cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.VarChar, 20, "Codice"));
                    cmd.Parameters.Add(new SqlParameter("@Confezione", SqlDbType.SmallInt, 2, "Confezione"));
                    cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));
                    cmd.Parameters.Add(new SqlParameter("@Commercio", SqlDbType.Char, 1, "Commercio"));
                    cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                    cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                    cmd.Parameters.Add(new SqlParameter("@CodDittaProd", SqlDbType.Char, 4, "CodDittaProd"));

                    cmd.Parameters["@IdProdotto"].Value = presidio.IdProdotto;
                    cmd.Parameters["@Descrizione"].Value = presidio.Descrizione;
                    cmd.Parameters["@Visibile"].Value = (presidio.Visibile == null) ? DBNull.Value : (object)presidio.Visibile;
                    cmd.Parameters["@Prezzo"].Value = (presidio.Prezzo == null) ? DBNull.Value : (object)presidio.Prezzo;
                    cmd.Parameters["@Codice"].Value = (presidio.Codice == null) ? DBNull.Value : (object)presidio.Codice;
                    cmd.Parameters["@Confezione"].Value = (presidio.Confezione == null) ? DBNull.Value : (object)presidio.Confezione;
                    cmd.Parameters["@CodiceATC"].Value = (presidio.CodiceATC == null) ? DBNull.Value : (object)presidio.CodiceATC;
                    cmd.Parameters["@Commercio"].Value = (presidio.Commercio == null) ? DBNull.Value : (object)presidio.Commercio;
                    cmd.Parameters["@Annullato"].Value = (presidio.Annullato == null) ? DBNull.Value : (object)presidio.Annullato;
                    cmd.Parameters["@DataAgg"].Value = (presidio.DataAgg == null) ? DBNull.Value : (object)presidio.DataAgg;
                    cmd.Parameters["@CodFarmaco"].Value = (presidio.CodFarmaco == null) ? DBNull.Value : (object)presidio.CodFarmaco;
                    cmd.Parameters["@CodDittaProd"].Value = (presidio.CodDittaProd == null) ? DBNull.Value : (object)presidio.CodDittaProd;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Rewrites a PresidiDiabete row by IdProdotto regardless of Annullato. Every optional
        /// field, Annullato included, can be set to SQL NULL.
        /// </summary>
        public int AggiornaPresidiDiabete(PresidiDiabete presidio)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE PresidiDiabete " +
                         "SET Descrizione = @Descrizione, " +
                         "Visibile = @Visibile, " +
                         "Prezzo = @Prezzo, " +
                         "Codice = @Codice, " +
                         "Confezione = @Confezione, " +
                         "CodiceATC = @CodiceATC, " +
                         "Commercio = @Commercio, " +
                         "Annullato = @Annullato, " +
                         "DataAgg = @DataAgg, " +
                         "CodFarmaco = @CodFarmaco, " +
                         "CodDittaProd = @CodDittaProd " +
                         "WHERE (IdProdotto = @IdProdotto)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 50, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@Visibile", SqlDbType.SmallInt, 2, "Visibile"));
                cmd.Parameters.Add(new SqlParameter("@Prezzo", SqlDbType.Money, 8, "Prezzo"));
                cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.VarChar, 20, "Codice"));
                cmd.Parameters.Add(new SqlParameter("@Confezione", SqlDbType.SmallInt, 2, "Confezione"));
                cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));
                cmd.Parameters.Add(new SqlParameter("@Commercio", SqlDbType.Char, 1, "Commercio"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                cmd.Parameters.Add(new SqlParameter("@CodDittaProd", SqlDbType.Char, 4, "CodDittaProd"));
                cmd.Parameters.Add(new SqlParameter("@IdProdotto", SqlDbType.Int, 4, "IdProdotto"));

                cmd.Parameters["@Descrizione"].Value = presidio.Descrizione;
                cmd.Parameters["@Visibile"].Value = (presidio.Visibile == null) ? DBNull.Value : (object)presidio.Visibile;
                cmd.Parameters["@Prezzo"].Value = (presidio.Prezzo == null) ? DBNull.Value : (object)presidio.Prezzo;
                cmd.Parameters["@Codice"].Value = (presidio.Codice == null) ? DBNull.Value : (object)presidio.Codice;
                cmd.Parameters["@Confezione"].Value = (presidio.Confezione == null) ? DBNull.Value : (object)presidio.Confezione;
                cmd.Parameters["@CodiceATC"].Value = (presidio.CodiceATC == null) ? DBNull.Value : (object)presidio.CodiceATC;
                cmd.Parameters["@Commercio"].Value = (presidio.Commercio == null) ? DBNull.Value : (object)presidio.Commercio;
                cmd.Parameters["@Annullato"].Value = (presidio.Annullato == null) ? DBNull.Value : (object)presidio.Annullato;
                cmd.Parameters["@DataAgg"].Value = (presidio.DataAgg == null) ? DBNull.Value : (object)presidio.DataAgg;
                cmd.Parameters["@CodFarmaco"].Value = (presidio.CodFarmaco == null) ? DBNull.Value : (object)presidio.CodFarmaco;
                cmd.Parameters["@CodDittaProd"].Value = (presidio.CodDittaProd == null) ? DBNull.Value : (object)presidio.CodDittaProd;
                cmd.Parameters["@IdProdotto"].Value = presidio.IdProdotto;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Returns FarmaciDiabete rows whose product code appears among the Commercio 'N' codes of
        /// one update in AggFarmaciDati. Only detail rows of that IdAggiornamento with IsNew = 1
        /// count. UPPER makes the Commercio test case-insensitive.
        /// </summary>
        public DbDataReader GetInsulineNonInCommercio(int idAggiornamento)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                // Both sides of IN are RTRIMmed, so CHAR padding cannot prevent a match. For
                // example, a detail row with Codice 'X1' padded to 13 characters and Commercio 'n'
                // selects the FarmaciDiabete row whose CodFarmaco is 'X1'. DISTINCT only shortens
                // the list, because IN already ignores repeats.
                strSql = "SELECT fd.IdFarm, fd.Descr, fd.TipoIns, fd.Visibile, fd.Ordine, fd.DescrAbbrev, fd.CodFarmaco, fd.PrincAttivo, fd.VisPer, fd.DataAgg, fd.InEsaurimento, fd.UM, fd.CodPA, fd.CodGE " +
                         "FROM FarmaciDiabete fd " +
                         "WHERE (RTRIM(fd.CodFarmaco) IN " +
                             "( " + 
                                "SELECT DISTINCT(RTRIM(Codice)) " +
                                "FROM AggFarmaciDati " +
                                "WHERE UPPER(Commercio) = 'N' " +
                                  "AND IdAggiornamento = @IdAggiornamento " +
                                  "AND IsNew = 1 " +
                             ") " +
                         ")";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdAggiornamento", SqlDbType.Int, 4, "IdAggiornamento"));

                cmd.Parameters["@IdAggiornamento"].Value = idAggiornamento;

                // The caller owns the returned reader and must close it; the using block disposes
                // only the command.
                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Sets ExtraInfo to 2 on the AggFarmaciDiabeteDati row for this IdFarm and update.
        /// GetFarmaciDiabetePerLogAggiornamento lists new rows whose ExtraInfo is 1 or 2, so this
        /// marking is what makes the row appear there. The column exists only after
        /// CreaCampoExtraInfo.
        /// </summary>
        public int AggiornaInsulinaNonInCommercio(int idFarm, int idAggiornamento)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE AggFarmaciDiabeteDati " +
                         "SET ExtraInfo = 2 " +
                         "WHERE (IdFarm = @IdFarm) AND (IdAggiornamento = @IdAggiornamento)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@IdAggiornamento", SqlDbType.Int, 4, "IdAggiornamento"));

                cmd.Parameters["@IdFarm"].Value = idFarm;
                cmd.Parameters["@IdAggiornamento"].Value = idAggiornamento;

                return cmd.ExecuteNonQuery();
            }
        }

                   
        /// <summary>
        /// Sets Visibile and VisPer to 0 on every FarmaciDiabete row whose trimmed CodFarmaco
        /// belongs to a Farmaci row with Commercio 'N' in any case. It is not limited to one
        /// update, so rows hidden earlier match again and are counted again in the result.
        /// </summary>
        public int AggiornaInsulineNonInCommercio()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET Visibile = 0, " +
                             "VisPer = 0 " +
                         "WHERE (RTRIM(CodFarmaco) IN " +
                         "    ( " +
                         "        SELECT RTRIM(Codice) " +
                         "        FROM Farmaci " +
                         "        WHERE UPPER(Commercio) = 'N' " +
                         "    ) " +
                         ")";


                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Soft-cancels a FarmaciGE row by CodGE, turning only rows still at 0 to -1 and stamping
        /// DataAgg. EliminaFarmaciGE needs this state before it deletes.
        /// </summary>
        public int AnnullaFarmaciGE(FarmaciGE farmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciGE " +
                         "SET Annullato = -1 , " +
                         "DataAgg = @DataAgg " +
                         "WHERE (CodGE = @CodGE) AND (Annullato = 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));

                cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                cmd.Parameters["@CodGE"].Value = farmaco.CodGE;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Inserts a FarmaciGE row with its numeric IdGE. GetListaFarmaciGEMancantiInFarmaciDiabete
        /// later compares the negated IdGE with FarmaciDiabete.IdFarm. A primary-key violation
        /// returns 1.
        /// </summary>
        public int InserisciFarmaciGE(FarmaciGE farmaco)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO FarmaciGE (CodGE, Descrizione, DescrizioneEstesa, DataAgg, Annullato, IdGE) VALUES (@CodGE, @Descrizione, @DescrizioneEstesa, @DataAgg, @Annullato, @IdGE)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 50, "Descrizione"));
                    cmd.Parameters.Add(new SqlParameter("@DescrizioneEstesa", SqlDbType.VarChar, 200, "DescrizioneEstesa"));
                    cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                    cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                    cmd.Parameters.Add(new SqlParameter("@IdGE", SqlDbType.Int, 4, "IdGE"));

                    cmd.Parameters["@CodGE"].Value = farmaco.CodGE;
                    cmd.Parameters["@Descrizione"].Value = farmaco.Descrizione;
                    cmd.Parameters["@DescrizioneEstesa"].Value = farmaco.DescrizioneEstesa;
                    cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                    cmd.Parameters["@Annullato"].Value = farmaco.Annullato;
                    cmd.Parameters["@IdGE"].Value = farmaco.IdGE;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Rewrites a FarmaciGE row by CodGE with no Annullato filter, so cancelled rows can be
        /// updated or reactivated.
        /// </summary>
        public int AggiornaFarmaciGE(FarmaciGE farmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciGE " +
                         "SET Descrizione = @Descrizione, " +
                         "DescrizioneEstesa = @DescrizioneEstesa, " +
                         "DataAgg = @DataAgg, " +
                         "Annullato = @Annullato " +
                         "WHERE (CodGE = @CodGE)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 50, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@DescrizioneEstesa", SqlDbType.VarChar, 200, "DescrizioneEstesa"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@IdGE", SqlDbType.Int, 4, "IdGE"));
                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));

                cmd.Parameters["@Descrizione"].Value = farmaco.Descrizione;
                cmd.Parameters["@DescrizioneEstesa"].Value = farmaco.DescrizioneEstesa;
                cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                cmd.Parameters["@Annullato"].Value = farmaco.Annullato;
                cmd.Parameters["@IdGE"].Value = farmaco.IdGE;
                cmd.Parameters["@CodGE"].Value = farmaco.CodGE;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Deletes a FarmaciGE row only when it is already cancelled. Active rows stay, and the
        /// result is then 0.
        /// </summary>
        public int EliminaFarmaciGE(string codGE)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "DELETE FROM FarmaciGE " +
                         "WHERE (CodGE = @CodGE) AND (Annullato = -1)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));

                cmd.Parameters["@CodGE"].Value = codGE;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Sets CodGE on the Farmaci row with this Codice, whatever its Annullato state. SQL Server
        /// ignores trailing spaces when comparing with =, so an unpadded argument still matches the
        /// CHAR(13) column.
        /// </summary>
        public int AggiornaFarmaciConCodGE(string codGe, string codice)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET CodGE = @CodGE " +
                         "WHERE (Codice = @Codice)";
 
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.Char, 13, "Codice"));

                cmd.Parameters["@CodGE"].Value = codGe;
                cmd.Parameters["@Codice"].Value = codice; 

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Fills CodiceATC on the Farmaci row whose code is 'GE_' followed by codGe, and only while
        /// that row has no ATC (NULL or blank). For codGe '123' the target is the row whose trimmed
        /// Codice is 'GE_123'. A row that already has a code is left as it is, and the count is 0.
        /// </summary>
        public int AggiornaATC_GE(string codGe, string codFarmaco, string codATC)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET CodiceATC = @CodATC " +
                         "WHERE (RTRIM(Codice) = @CodFarmaco) AND (CodiceATC IS NULL OR RTRIM(CodiceATC)='')";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodATC", SqlDbType.VarChar, 7, "CodATC"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));

                cmd.Parameters["@CodATC"].Value = codATC;
                // The prefix is built here rather than in SQL. The parameter is CHAR(13), so 'GE_'
                // plus codGe has to fit in 13 characters to be compared whole.
                cmd.Parameters["@CodFarmaco"].Value = "GE_" + codGe;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Copies CodPA, CodNote and Classe onto the row whose trimmed Codice is 'GE_' + codGe, but
        /// only while its CodPA is empty. Once a CodPA is present, later calls change none of the
        /// three fields.
        /// </summary>
        public int AggiornaPA_GE(string codGe, string codFarmaco, string codPA, string codNote, string Classe)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET CodPA = @CodPA, CodNote=@CodNote, Classe=@Classe " +
                         "WHERE (RTRIM(Codice) = @CodFarmaco) AND (CodPA IS NULL OR RTRIM(CodPA)='')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.VarChar, 7, "CodPA"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                cmd.Parameters.Add(new SqlParameter("@CodNote", SqlDbType.Char, 3, "CodNote"));
                cmd.Parameters.Add(new SqlParameter("@Classe", SqlDbType.Char, 2, "Classe"));

                cmd.Parameters["@CodPA"].Value = codPA;
                cmd.Parameters["@CodFarmaco"].Value = "GE_" + codGe;
                cmd.Parameters["@CodNote"].Value = codNote;
                cmd.Parameters["@Classe"].Value = Classe;

                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets CodiceATC on a Farmaci row by exact Codice, with no condition on its current value.
        /// Unlike AggiornaATC_GE, it overwrites a code that is already there.
        /// </summary>
        public int AggiornaPA_Atc_Multipli(string codATC, string codice)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET CodiceATC = @codATC " +
                         "WHERE (Codice = @Codice)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@codATC", SqlDbType.Char, 7, "codATC"));
                cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.Char, 13, "Codice"));

                cmd.Parameters["@codATC"].Value = codATC;
                cmd.Parameters["@Codice"].Value = codice;

                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes CodGE on every FarmaciDiabete row with this CodFarmaco. Several rows may share a
        /// code, and all of them receive the value.
        /// </summary>
        public int AggiornaFarmaciDiabeteConCodGE(string codGe, string codFarmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET CodGE = @CodGE " +
                         "WHERE (CodFarmaco = @CodFarmaco)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));

                cmd.Parameters["@CodGE"].Value = codGe;
                cmd.Parameters["@CodFarmaco"].Value = codFarmaco;

                return cmd.ExecuteNonQuery();
            }
        }


        public DbDataReader GetListaFarmaciGEMancantiInFarmaciDiabete()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;

                // Lists FarmaciGE rows that FarmaciDiabete rows reference through CodGE but that
                // have no FarmaciDiabete row of their own, detected through the negated IdGE. For
                // example, IdGE 42 is listed unless some FarmaciDiabete row has IdFarm -42.
                // Because the join brings in fd.UM, the GROUP BY yields one row per distinct UM
                // among the referring rows, ordered by IdGE.
                strSql = "SELECT fge.CodGE, fge.Descrizione, fge.DataAgg, fge.Annullato, fge.IdGE, fd.UM " +
                         "FROM FarmaciGE fge " +
                         "INNER JOIN FarmaciDiabete fd ON fd.CodGE = fge.CodGE " +
                         "WHERE " +
                         "fge.IdGE IN " +
                         "( " +
                         "SELECT IdGE FROM FarmaciGE " +
                         "WHERE CodGE IN " +
                         "( " +
                         "SELECT DISTINCT CodGE " +
                         "FROM FarmaciDiabete " +
                         "WHERE (CodGE IS NOT NULL) OR (RTRIM(CodGE) <> '') " +
                         "	  ) " +
                         ") " +
                         "AND " +
                         "-fge.IdGE NOT IN " + 
                         "( " +
                         "     SELECT IdFarm " +
                         "     FROM FarmaciDiabete " +
                         ") " +
                         "GROUP BY fge.CodGE, fge.Descrizione, fge.DataAgg, fge.Annullato, fge.IdGE, fd.UM " +
                         "ORDER BY fge.IdGE";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Lists Farmaci rows whose Codice starts with PA and that lack a CodiceATC, returning
        /// IdFarm and CodPA; rows with IdFarm 0 are excluded. In LIKE the underscore matches any
        /// single character, so 'PA_%' means PA followed by at least one more character. The
        /// columns line up with GetCodiceATCFarmaciDaCodPA (takes CodPA) and
        /// AggiornaCodiceATCFarmaci (takes IdFarm).
        /// </summary>
        public DbDataReader GetListaFarmaciPASenzaCodiceATC()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.IdFarm, f.CodPA " +
                         "FROM Farmaci f " +
                         "WHERE (f.Codice LIKE 'PA_%') " +
                         "AND (f.CodiceATC IS NULL OR RTRIM(f.CodiceATC) = '') " +
                         "AND (f.IdFarm <> 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Finds an ATC code on another Farmaci row with the same CodPA, skipping the PA-prefixed
        /// rows themselves and rows without a code. With candidate codes 'B01' and 'A02', the ORDER
        /// BY puts 'A02' first and it is returned. Null means no such row exists.
        /// </summary>
        public string GetCodiceATCFarmaciDaCodPA(string codPA)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.CodiceATC " +
                         "FROM Farmaci f " +
                         "WHERE (f.CodPA = @CodPA) AND (f.Codice NOT LIKE 'PA_%') " +
                         "AND (f.CodiceATC IS NOT NULL AND RTRIM(f.CodiceATC) <> '') " +
                         "ORDER BY f.CodiceATC";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));
                cmd.Parameters["@CodPA"].Value = codPA;

                // ExecuteScalar reads only the first row, so the rest of the ordered list is never
                // read.
                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return result.ToString();
                }

                return null;
            }
        }


        /// <summary>
        /// Lists Farmaci rows with a GE-prefixed Codice that have no CodiceATC. It returns IdFarm
        /// and CodGE, matching the inputs of GetCodiceATCFarmaciDaCodGE and
        /// AggiornaCodiceATCFarmaci.
        /// </summary>
        public DbDataReader GetListaFarmaciGESenzaCodiceATC()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.IdFarm, f.CodGE " +
                         "FROM Farmaci f " +
                         "WHERE (f.Codice LIKE 'GE_%') " +
                         "AND (f.CodiceATC IS NULL OR RTRIM(f.CodiceATC) = '')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Does the same lookup as GetCodiceATCFarmaciDaCodPA, but matched on CodGE and skipping
        /// the GE-prefixed rows. The alphabetically lowest code wins, and null means none was
        /// found.
        /// </summary>
        public string GetCodiceATCFarmaciDaCodGE(string codGE)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.CodiceATC " +
                         "FROM Farmaci f " +
                         "WHERE (f.CodGE = @CodGE) AND (f.Codice NOT LIKE 'GE_%') " +
                         "AND (f.CodiceATC IS NOT NULL AND RTRIM(f.CodiceATC) <> '') " +
                         "ORDER BY f.CodiceATC";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                cmd.Parameters["@CodGE"].Value = codGE;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return result.ToString();
                }

                return null;
            }
        }


        /// <summary>
        /// Writes CodiceATC by IdFarm with no check of the current value. If several Farmaci rows
        /// share the IdFarm, all of them receive it, and the count tells how many.
        /// </summary>
        public int AggiornaCodiceATCFarmaci(string codiceATC, int idFarm)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET CodiceATC = @CodiceATC " +
                         "WHERE (IdFarm = @IdFarm)";
                    
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));

                cmd.Parameters["@CodiceATC"].Value = codiceATC;
                cmd.Parameters["@IdFarm"].Value = idFarm;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Lists GE-prefixed Farmaci rows with an empty CodPA, returning IdFarm and CodGE as inputs
        /// for GetCodPAFarmacoDaCodGE and AggiornaCodPAFarmaci.
        /// </summary>
        public DbDataReader GetListaFarmaciGESenzaCodPA()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.IdFarm, f.CodGE " +
                         "FROM Farmaci f " +
                         "WHERE (f.Codice LIKE 'GE_%') " +
                         "AND (f.CodPA IS NULL OR RTRIM(f.CodPA) = '')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Looks up CodPA, Classe and CodNote from a non-GE Farmaci row that shares codGE and has a
        /// CodPA. All three outputs start as null and stay null when nothing matches. With several
        /// matches, only the row with the lowest CodPA is read.
        /// </summary>
        public void GetCodPAFarmacoDaCodGE(string codGE, out string codPa, out string classe, out string codNote)
        {
            codPa = null;
            classe = null;
            codNote = null;

            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.CodPA, f.Classe, f.CodNote " +
                         "FROM Farmaci f " +
                         "WHERE (f.CodGE = @CodGE) " +
                         "AND (f.Codice NOT LIKE 'GE_%') " +
                         "AND (f.CodPA IS NOT NULL AND RTRIM(f.CodPA) <> '') " +
                         "ORDER BY f.CodPA";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                cmd.Parameters["@CodGE"].Value = codGE;

                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    // HasRows is checked before the single Read, so an empty result keeps the
                    // nulls set above. Any further rows are left unread and are discarded when the
                    // using block closes the reader.
                    if (dr.HasRows)
                    {
                        dr.Read();
                                              
                        // Each column is tested for DBNull separately. A NULL Classe or CodNote
                        // leaves that output null, while the WHERE clause guarantees CodPA is
                        // present.
                        if(dr["CodPA"] != DBNull.Value)
                        {
                            // CodPA is a CHAR column and comes back space-padded. Trim removes the
                            // padding before the value is passed on.
                            codPa = dr["CodPA"].ToString().Trim();
                        }

                        if (dr["Classe"] != DBNull.Value)
                        {
                            classe = dr["Classe"].ToString().Trim();
                        }

                        if (dr["CodNote"] != DBNull.Value)
                        {
                            codNote = dr["CodNote"].ToString().Trim();
                        }
                    }

                    return;
                }
            }
        }


        public int AggiornaCodPAFarmaci(string codPa, string classe, string codNote, int idFarm)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET ";

                List<string> lista = new List<string>();

                if (string.IsNullOrWhiteSpace(codPa) == false)
                {
                    lista.Add("CodPA = @CodPA");

                    // Each parameter is added together with its SET fragment, so the command never
                    // carries a parameter that the text does not name.
                    cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));
                    cmd.Parameters["@CodPA"].Value = codPa;
                }

                if (string.IsNullOrWhiteSpace(classe) == false)
                {
                    lista.Add("Classe = @Classe");

                    cmd.Parameters.Add(new SqlParameter("@Classe", SqlDbType.Char, 2, "Classe"));
                    cmd.Parameters["@Classe"].Value = classe;
                }

                if (string.IsNullOrWhiteSpace(codNote) == false)
                {
                    lista.Add("CodNote = @CodNote");

                    cmd.Parameters.Add(new SqlParameter("@CodNote", SqlDbType.Char, 3, "CodNote"));
                    cmd.Parameters["@CodNote"].Value = codNote;
                }

                // string.Join inserts ', ' only between entries, so a single entry yields no stray
                // comma.
                strSql += string.Join(", ", lista.ToArray());

                // The IdFarm filter is always appended last, and its parameter is added below
                // whichever fields were chosen.
                strSql += " WHERE (IdFarm = @IdFarm)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters["@IdFarm"].Value = idFarm;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Lists FarmaciDiabete rows whose IdFarm is below -10000000 and that have no CodPA. It
        /// returns IdFarm and CodGE, matching the inputs of GetCodPAFarmacoDiabeteDaCodGE and
        /// AggiornaCodPAFarmaciDiabete.
        /// </summary>
        public DbDataReader GetListaFarmaciDiabeteGESenzaCodPA()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.IdFarm, fd.CodGE " +
                         "FROM FarmaciDiabete fd " +
                         "WHERE (fd.IdFarm < -10000000) " +
                         "AND (fd.CodPA IS NULL OR RTRIM(fd.CodPA) = '')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Reads CodPA and PrincAttivo from a FarmaciDiabete row with the same CodGE, a positive
        /// IdFarm and a non-empty CodPA. Both outputs start as null; with several candidates, the
        /// row with the lowest CodPA is read.
        /// </summary>
        public void GetCodPAFarmacoDiabeteDaCodGE(string codGE, out string codPa, out string princAttivo)
        {
            codPa = null;
            princAttivo = null;

            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.CodPA, fd.PrincAttivo " +
                         "FROM FarmaciDiabete fd " +
                         "WHERE (fd.CodGE = @CodGE) " +
                         "AND (fd.IdFarm > 0) " +
                         "AND (fd.CodPA IS NOT NULL AND RTRIM(fd.CodPA) <> '') " +
                         "ORDER BY fd.CodPA";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                cmd.Parameters["@CodGE"].Value = codGE;

                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.HasRows)
                    {
                        dr.Read();

                        if (dr["CodPA"] != DBNull.Value)
                        {
                            codPa = dr["CodPA"].ToString().Trim();
                        }

                        if (dr["PrincAttivo"] != DBNull.Value)
                        {
                            princAttivo = dr["PrincAttivo"].ToString().Trim();
                        }
                    }

                    return;
                }
            }
        }


        /// <summary>
        /// Uses the same dynamic SET construction as AggiornaCodPAFarmaci, applied to
        /// FarmaciDiabete. Blank inputs are skipped, and at least one of codPa or princAttivo must
        /// be non-blank for the statement to be valid. CodPA is bound as seven characters here.
        /// </summary>
        public int AggiornaCodPAFarmaciDiabete(string codPa, string princAttivo, int idFarm)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET ";

                List<string> lista = new List<string>();

                if (string.IsNullOrWhiteSpace(codPa) == false)
                {
                    lista.Add("CodPA = @CodPA");

                    cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 7, "CodPA"));
                    cmd.Parameters["@CodPA"].Value = codPa;
                }

                if (string.IsNullOrWhiteSpace(princAttivo) == false)
                {
                    lista.Add("PrincAttivo = @PrincAttivo");

                    cmd.Parameters.Add(new SqlParameter("@PrincAttivo", SqlDbType.VarChar, 200, "PrincAttivo"));
                    cmd.Parameters["@PrincAttivo"].Value = princAttivo;
                }

                strSql += string.Join(", ", lista.ToArray());

                strSql += " WHERE (IdFarm = @IdFarm)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters["@IdFarm"].Value = idFarm;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Returns true when Farmaci has a CodGruppoEquivalenza column. GetFarmaco selects that
        /// column only when told it exists, and AnnullaCodGruppoEquivalenza and
        /// AggiornaCodGruppoEquivalenza write it, so this result tells whether those calls can run.
        /// INFORMATION_SCHEMA is matched by table name only, so a Farmaci table in any schema
        /// counts.
        /// </summary>
        public bool CheckModuloDema()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.columns WHERE (TABLE_NAME = 'Farmaci') AND (COLUMN_NAME = 'CodGruppoEquivalenza')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Sets CodGruppoEquivalenza to NULL on every Farmaci row, cancelled ones included. Run
        /// before AggiornaCodGruppoEquivalenza, it leaves only the codes written afterwards in
        /// place.
        /// </summary>
        public int AnnullaCodGruppoEquivalenza()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET CodGruppoEquivalenza = NULL";
              
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Assigns the CodGruppoEquivalenza value to one Farmaci row by Codice. The count is 0 when
        /// no row has that Codice.
        /// </summary>
        public int AggiornaCodGruppoEquivalenza(string codGE, string codProdotto)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci " +
                         "SET CodGruppoEquivalenza = @CodGruppoEquivalenza " +
                         "WHERE (Codice = @Codice)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodGruppoEquivalenza", SqlDbType.VarChar, 10, "CodGruppoEquivalenza"));
                cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.Char, 13, "Codice"));

                cmd.Parameters["@CodGruppoEquivalenza"].Value = codGE;
                cmd.Parameters["@Codice"].Value = codProdotto;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Deletes every FarmaciGruppoEquivalenza row. Followed by
        /// InserisciFarmaciGruppoEquivalenza calls, this replaces the table's whole contents.
        /// </summary>
        public int CancellaFarmaciGruppoEquivalenza()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "DELETE FROM FarmaciGruppoEquivalenza ";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Adds one FarmaciGruppoEquivalenza row. A primary-key violation returns 1 instead of
        /// failing, and other errors are rethrown.
        /// </summary>
        public int InserisciFarmaciGruppoEquivalenza(FarmaciGruppoEquivalenza farmaco)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "INSERT INTO FarmaciGruppoEquivalenza (CodGruppoEquivalenza, DescrizioneBreve, Descrizione) VALUES (@CodGruppoEquivalenza, @DescrizioneBreve, @Descrizione)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@CodGruppoEquivalenza", SqlDbType.VarChar, 10, "CodGruppoEquivalenza"));
                    cmd.Parameters.Add(new SqlParameter("@DescrizioneBreve", SqlDbType.VarChar, 50, "DescrizioneBreve"));
                    cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 200, "Descrizione"));

                    cmd.Parameters["@CodGruppoEquivalenza"].Value = farmaco.CodGruppoEquivalenza;
                    cmd.Parameters["@DescrizioneBreve"].Value = farmaco.DescrizioneBreve;
                    cmd.Parameters["@Descrizione"].Value = farmaco.Descrizione;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Reads IdScelta of the ImpostazioniModuli row with IdFunzione 218 and returns true only
        /// when it equals -1. No row, a NULL, or any other value such as 0 gives false. With
        /// several rows, the first one returned is used.
        /// </summary>
        public bool CheckImpostazioniModuliGE()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT im.IdScelta FROM ImpostazioniModuli im WHERE (im.IdFunzione = 218)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return ((Convert.ToInt32(result) == -1) ? true : false);
                }

                return false;
            }
        }


        /// <summary>
        /// Streams IdFarm and Codice of every Farmaci row in IdFarm order, cancelled rows included.
        /// The caller owns the reader and must close it.
        /// </summary>
        public DbDataReader GetListaFarmaciPerCheck()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.IdFarm, f.Codice FROM Farmaci f ORDER BY f.IdFarm";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Streams IdFarm and CodFarmaco of the FarmaciDiabete rows that have a product code,
        /// ordered by IdFarm.
        /// </summary>
        public DbDataReader GetListaFarmaciDiabetePerCheck()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.IdFarm, fd.CodFarmaco FROM FarmaciDiabete fd WHERE (fd.CodFarmaco IS NOT NULL) ORDER BY fd.IdFarm";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Streams TipoIns, Descrizione and codATC of every FarmaciDiabeteTipi row, ordered by
        /// TipoIns.
        /// </summary>
        public DbDataReader GetListaTipiInsulinePerCheck()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fdt.TipoIns, fdt.Descrizione, fdt.codATC FROM FarmaciDiabeteTipi fdt ORDER BY fdt.TipoIns";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Returns true when a table named FarmaciNote2 exists in any schema.
        /// CreaTabellaFarmaciNote2 fails on an existing table, so this check has to come first.
        /// </summary>
        public bool CheckTabellaFarmaciNote2()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_NAME = 'FarmaciNote2')";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Creates FarmaciNote2 in dbo with IdFN2 as its clustered primary key. Any DDL failure,
        /// including an existing table, comes out as a SqlException.
        /// </summary>
        public int CreaTabellaFarmaciNote2()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = string.Empty;
                // The column sizes match the parameters in InserisciFarmaciNote2, and only DataAgg
                // allows NULL.
                strSql = "CREATE TABLE [dbo].[FarmaciNote2]( " +
                         "     [IdFN2] [int] NOT NULL, " +
                         "     [CodFarmaco] [char](13) NOT NULL, " +
                         "     [CodNote] [char](3) NOT NULL, " +
                         "     [Descrizione] [varchar](300) NOT NULL, " +
                         "     [Annullato] [smallint] NOT NULL, " +
                         "     [DataAgg] [smalldatetime] NULL, " +
                         "CONSTRAINT [PK_FarmaciNote2] PRIMARY KEY CLUSTERED " +
                         "( " +
                         "    [IdFN2] ASC " +
                         ") ON [PRIMARY] " +
                         ") ON [PRIMARY]";

                cmd.CommandText = strSql;
                // ExecuteNonQuery reports -1 for DDL statements, which is why the method returns a
                // fixed 1 rather than the count.
                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Returns true when FarmaciAggLog exists; pairs with CreaTabellaFarmaciAggLog.
        /// </summary>
        public bool CheckTabellaFarmaciAggLog()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_NAME = 'FarmaciAggLog')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Creates FarmaciAggLog with an identity Id, so ScriviLog can leave Id out. The table
        /// already includes IdLogin, so on a database created here CheckCampoIdLogin reports true
        /// and CreaCampoIdLogin is not needed. The result is always 1.
        /// </summary>
        public int CreaTabellaFarmaciAggLog()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = string.Empty;
                strSql = "CREATE TABLE [dbo].[FarmaciAggLog]( " +
                         "     [Id] [int] IDENTITY(1,1) NOT NULL, " +
                         "     [Data] [datetime] NOT NULL, " +
                         "     [Tipo] [smallint] NOT NULL, " +
                         "     [NVersione] [smallint] NOT NULL, " +
                         "     [NomeTabella] [varchar](50) NULL, " +
                         "     [Testo] [varchar](1024) NULL, " +
                         "     [RawData] [varchar](4096) NULL, " +
                         "     [IdLogin] [int] NULL, " +
                         " CONSTRAINT [PK_FarmaciAggLog] PRIMARY KEY CLUSTERED " +
                         " ( " +
                         "      [Id] ASC " +
                         " ) ON [PRIMARY] " +
                         ") ON [PRIMARY]";

                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Returns true when FarmaciAggLog has an IdLogin column. A log table without it gets the
        /// column through CreaCampoIdLogin.
        /// </summary>
        public bool CheckCampoIdLogin()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.columns WHERE (TABLE_NAME = 'FarmaciAggLog') AND (COLUMN_NAME = 'IdLogin')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }

        
        /// <summary>
        /// Adds IdLogin as a nullable int, so existing log rows read NULL in it. Running this when
        /// the column already exists raises a SqlException, hence the check first. The result is
        /// always 1.
        /// </summary>
        public int CreaCampoIdLogin()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = "ALTER TABLE FarmaciAggLog ADD IdLogin int";
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Checks for a DataInputAgg column on the named table. The name travels as an
        /// NVARCHAR(128) parameter, the width of SQL Server identifiers. A null name becomes SQL
        /// NULL, which matches no row, so the result is false.
        /// </summary>
        public bool CheckCampoDataInputAgg(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.columns WHERE (TABLE_NAME = @Tabella) AND (COLUMN_NAME = 'DataInputAgg')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Tabella", SqlDbType.NVarChar, 128));
                cmd.Parameters["@Tabella"].Value = (tabella == null) ? DBNull.Value : (object)tabella;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Adds a nullable smalldatetime DataInputAgg column to the named table. The result is
        /// always 1.
        /// </summary>
        public int CreaCampoDataInputAgg(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                // Table names cannot be sent as parameters, so tabella is spliced into the text
                // with string.Format. It must be a bare table identifier, the same name passed to
                // CheckCampoDataInputAgg.
                string strSql = string.Format("ALTER TABLE {0} ADD DataInputAgg smalldatetime", tabella);
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Runs the same INFORMATION_SCHEMA probe as CheckCampoDataInputAgg, this time for a CodGE
        /// column.
        /// </summary>
        public bool CheckCampoCodGE(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.columns WHERE (TABLE_NAME = @Tabella) AND (COLUMN_NAME = 'CodGE')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Tabella", SqlDbType.NVarChar, 128));
                cmd.Parameters["@Tabella"].Value = (tabella == null) ? DBNull.Value : (object)tabella;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Adds CodGE as varchar(10), the width every CodGE parameter in this class uses. The
        /// tabella argument follows the same bare-identifier rule as CreaCampoDataInputAgg.
        /// </summary>
        public int CreaCampoCodGE(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = string.Format("ALTER TABLE {0} ADD CodGE varchar(10)", tabella);
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Probes only for AggFarmaci. The three tables created by CreaTabelleLogAggiornamento are
        /// therefore treated as present or absent together.
        /// </summary>
        public bool CheckTabellaAggFarmaci()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_NAME = 'AggFarmaci')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Creates the update log tables in dependency order: the AggFarmaci header first, then
        /// each detail table followed by its foreign key, because a REFERENCES clause needs the
        /// parent table to exist. Every statement reuses one command with a new CommandText. If a
        /// later statement fails, the earlier ones stay applied unless an open transaction is
        /// rolled back. The result is always 1.
        /// </summary>
        public int CreaTabelleLogAggiornamento()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = string.Empty;

                // *** CREA TABELLA AggFarmaci ***
                strSql = "CREATE TABLE [dbo].[AggFarmaci]( " +
                         "     [IdAggiornamento] [int] IDENTITY(1, 1) NOT NULL, " +
                         "     [DataUscitaAggiornamento] [datetime] NULL, " +
                         "     [VersioneAggiornamento] [varchar](50) NULL, " +
                         "     [IdCentro] [int] NULL, " +
                         "     [IdLoginInput] [int] NOT NULL, " +
                         "     [DataInput] [datetime] NOT NULL, " +
                         "CONSTRAINT [PK_AggFarmaci] PRIMARY KEY CLUSTERED " +
                         "( " +
                         "    [IdAggiornamento] ASC " +
                         ") ON [PRIMARY] " +
                         ") ON [PRIMARY]";

                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();


                // *** CREA TABELLA AggFarmaciDati ***

                strSql = "CREATE TABLE [dbo].[AggFarmaciDati]( " +
                         "     [Id] [int] IDENTITY(1, 1) NOT NULL, " +
                         "     [IdAggiornamento] [int] NOT NULL, " +
                         "     [IsNew] [int] NOT NULL, " +
                         "     [TipoMov] [char](1) NOT NULL, " +
                         "     [Codice] [char](13) NOT NULL, " +
                         "     [Descrizione] [varchar] (50) NULL, " +
                         "     [Prezzo] [money] NULL, " +
                         "     [CodDittaProd] [char](4) NULL, " +
                         "     [CodiceATC] [char](7) NULL, " +
                         "     [Commercio] [char](1) NULL, " +
                         "     [Classe] [char](2) NULL, " +
                         "     [CodNote] [char](3) NULL, " +
                         "     [CodPA] [char](6) NULL, " +
                         "     [IdFarm] [int] NOT NULL, " +
                         "     [InEsaurimento] [smallint] NULL, " +
                         "     [Annullato] [smallint] NOT NULL, " +
                         "     [DataAgg] [smalldatetime] NULL, " +
                         "     [CodGE] [varchar] (10) NULL, " +
                         "     [CodGruppoEquivalenza] [varchar] (10) NULL, " +
                         " CONSTRAINT [PK_AggFarmaciDati] PRIMARY KEY NONCLUSTERED " +
                         " ( " +
                         "      [Id] ASC " +
                         " ) ON [PRIMARY] " +
                         ") ON [PRIMARY]";
                
                // This detail table has no ExtraInfo column, yet InserisciAggFarmaciDati writes
                // one. CreaCampoExtraInfo must therefore also run for AggFarmaciDati before detail
                // rows are inserted.
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();

                // *** CREA FK ***

                strSql = "ALTER TABLE [dbo].[AggFarmaciDati] " +
                         "ADD CONSTRAINT [FK_AggFarmaciDati_AggFarmaci] FOREIGN KEY " +
                         "( " +
                         " [IdAggiornamento] " +
                         ") REFERENCES [dbo].[AggFarmaci] " +
                         "( " +
                         "     [IdAggiornamento] " +
                         ") " +
                         "ON UPDATE CASCADE " +
                         "ON DELETE CASCADE";

                // ON DELETE CASCADE means deleting an AggFarmaci row also removes all of its
                // detail rows. ON UPDATE CASCADE carries a changed IdAggiornamento into them.
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();


                // *** CREA TABELLA AggFarmaciDiabeteDati ***

                strSql = "CREATE TABLE [dbo].[AggFarmaciDiabeteDati]( " +
                         "     [Id] [int] IDENTITY(1, 1) NOT NULL, " +
                         "     [IdAggiornamento] [int] NOT NULL, " +
                         "     [IsNew] [int] NOT NULL, " +
                         "     [TipoMov] [char](1) NOT NULL, " +
                         "     [IdFarm] [int] NOT NULL, " +
                         "     [Descr] [char](40) NOT NULL, " +
                         "     [TipoIns] [smallint] NULL," +
                         "     [Visibile] [smallint] NULL, " +
                         "     [Ordine] [smallint] NULL, " +
                         "     [DescrAbbrev] [varchar] (30) NULL, " +
                         "     [CodFarmaco] [char](13) NULL, " +
                         "     [PrincAttivo] [varchar] (200) NULL, " +
                         "     [VisPer] [int] NULL, " +
                         "     [DataAgg] [smalldatetime] NULL, " +
                         "     [InEsaurimento] [smallint] NULL, " +
                         "     [UM] [varchar] (5) NULL, " +
                         "     [CodPA] [char](7) NULL, " +
                         "     [CodGE] [varchar] (10) NULL, " +
                         " CONSTRAINT [PK_AggFarmaciDiabeteDati] PRIMARY KEY NONCLUSTERED " +
                         " ( " +
                         "      [Id] ASC " +
                         " ) ON [PRIMARY] " +
                         ") ON [PRIMARY]";

                // AggFarmaciDiabeteDati likewise lacks ValMin, ValMax, ValQuantum and ExtraInfo,
                // all of which InserisciAggFarmaciDiabeteDati writes.
                // CreaCampiDosaggioFisso_MultiDosaggio and CreaCampoExtraInfo are needed for this
                // table too.
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();

                // *** CREA FK ***

                strSql = "ALTER TABLE [dbo].[AggFarmaciDiabeteDati] " +
                         "ADD CONSTRAINT [FK_AggFarmaciDiabeteDati_AggFarmaci] FOREIGN KEY " +
                         "( " +
                         " [IdAggiornamento] " +
                         ") REFERENCES [dbo].[AggFarmaci] " +
                         "( " +
                         "     [IdAggiornamento] " +
                         ") " +
                         "ON UPDATE CASCADE " +
                         "ON DELETE CASCADE";

                // Uses the same cascade rules as the first foreign key, linking
                // AggFarmaciDiabeteDati rows to the same AggFarmaci header.
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Probes only for ValMin and treats its presence as meaning all three columns exist.
        /// CreaCampiDosaggioFisso_MultiDosaggio adds them together in one ALTER.
        /// </summary>
        public bool CheckCampiDosaggioFisso_MultiDosaggio(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.columns WHERE (TABLE_NAME = @Tabella) AND (COLUMN_NAME = 'ValMin')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Tabella", SqlDbType.NVarChar, 128));
                cmd.Parameters["@Tabella"].Value = (tabella == null) ? DBNull.Value : (object)tabella;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Adds ValMin, ValMax and ValQuantum as real in a single ALTER TABLE, so either all three
        /// appear or none do. The tabella argument follows the same bare-identifier rule as the
        /// other Crea methods, and the result is always 1.
        /// </summary>
        public int CreaCampiDosaggioFisso_MultiDosaggio(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = string.Format("ALTER TABLE {0} ADD ValMin real, ValMax real, ValQuantum real", tabella);
                cmd.CommandText = strSql;

                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Checks for an ExtraInfo column on the named table. The AggFarmaci detail tables need it
        /// before their rows are inserted.
        /// </summary>
        public bool CheckCampoExtraInfo(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.columns WHERE (TABLE_NAME = @Tabella) AND (COLUMN_NAME = 'ExtraInfo')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Tabella", SqlDbType.NVarChar, 128));
                cmd.Parameters["@Tabella"].Value = (tabella == null) ? DBNull.Value : (object)tabella;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Adds a nullable int ExtraInfo. Rows that already existed read NULL, and the ExtraInfo =
        /// 1 OR 2 filter in the log queries excludes them.
        /// </summary>
        public int CreaCampoExtraInfo(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = string.Format("ALTER TABLE {0} ADD ExtraInfo int", tabella);
                cmd.CommandText = strSql;

                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Returns true when AggFarmaciBonifica exists; pairs with CreaTabellaAggFarmaciBonifica.
        /// </summary>
        public bool CheckTabellaAggFarmaciBonifica()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_NAME = 'AggFarmaciBonifica')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Creates AggFarmaciBonifica with Tipo as its clustered primary key, so at most one row
        /// per Tipo can be stored. CheckBonificaFarmaci tells whether a Tipo is already recorded.
        /// </summary>
        public int CreaTabellaAggFarmaciBonifica()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                string strSql = string.Empty;

                strSql = "CREATE TABLE [dbo].[AggFarmaciBonifica]( " +
                         "     [Tipo] [smallint] NOT NULL, " +
                         "     [Data] [datetime] NOT NULL, " +
                         "     [IdCentro] [int] NULL, " +
                         "     [IdLoginInput] [int] NOT NULL, " +
                         "     [DataInput] [datetime] NOT NULL, " +
                         "CONSTRAINT[PK_AggFarmaciBonifica] PRIMARY KEY CLUSTERED " +
                         "( " +
                         "    [Tipo] ASC " +
                         ") ON [PRIMARY] " +
                         ") ON [PRIMARY]";

                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
            }

            return 1;
        }


        /// <summary>
        /// Returns true when a row for this Tipo has been recorded by InserisciBonificaFarmaci.
        /// </summary>
        public bool CheckBonificaFarmaci(short tipo)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT afb.Tipo FROM AggFarmaciBonifica afb WHERE (afb.Tipo = @Tipo)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Tipo", SqlDbType.SmallInt, 2, "Tipo"));
                cmd.Parameters["@Tipo"].Value = tipo;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Records Tipo, using the server's CURRENT_TIMESTAMP for both Data and DataInput. There is
        /// no catch, and Tipo is the primary key, so a second call with the same value raises a
        /// SqlException. Check with CheckBonificaFarmaci first.
        /// </summary>
        public int InserisciBonificaFarmaci(short tipo, int idCentro, int idLoginInput)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "INSERT INTO AggFarmaciBonifica (Tipo, Data, IdCentro, IdLoginInput, DataInput) VALUES (@Tipo, CURRENT_TIMESTAMP, @IdCentro, @IdLoginInput, CURRENT_TIMESTAMP)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@Tipo", SqlDbType.SmallInt, 2, "Tipo"));
                cmd.Parameters.Add(new SqlParameter("@IdCentro", SqlDbType.Int, 4, "IdCentro"));
                cmd.Parameters.Add(new SqlParameter("@IdLoginInput", SqlDbType.Int, 4, "IdLoginInput"));

                cmd.Parameters["@Tipo"].Value = tipo;
                cmd.Parameters["@IdCentro"].Value = idCentro;
                cmd.Parameters["@IdLoginInput"].Value = idLoginInput;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Returns true when a FarmaciDiabete row matches IdFarm, the description and the product
        /// code. Descr is trimmed on both ends in SQL, and = ignores trailing spaces, so the
        /// CHAR(40) padding of the parameter does not matter. Leading spaces in the argument,
        /// however, prevent a match.
        /// </summary>
        public bool CheckFarmacoDiabete(int idFarm, string descr, string codFarmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.IdFarm FROM FarmaciDiabete fd WHERE (fd.IdFarm = @IdFarm) AND (LTRIM(RTRIM(Descr)) = @Descr) AND (CodFarmaco = @CodFarmaco)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.Char, 40, "Descr"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));

                cmd.Parameters["@IdFarm"].Value = idFarm;
                cmd.Parameters["@Descr"].Value = descr;
                cmd.Parameters["@CodFarmaco"].Value = codFarmaco;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Runs the same test matching only IdFarm and the trimmed description.
        /// </summary>
        public bool CheckFarmacoDiabete(int idFarm, string descr)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.IdFarm FROM FarmaciDiabete fd WHERE (fd.IdFarm = @IdFarm) AND (LTRIM(RTRIM(Descr)) = @Descr)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;
                
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.Char, 40, "Descr"));
                
                cmd.Parameters["@IdFarm"].Value = idFarm;
                cmd.Parameters["@Descr"].Value = descr;
                
                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Tests only whether any FarmaciDiabete row has this IdFarm.
        /// </summary>
        public bool CheckFarmacoDiabete(int idFarm)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.IdFarm FROM FarmaciDiabete fd WHERE (fd.IdFarm = @IdFarm)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;
                
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters["@IdFarm"].Value = idFarm;
                
                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Moves every FarmaciDiabeteDati row from idFarmErrato to idFarmCorretto in one UPDATE. If
        /// that would duplicate a primary key, the whole statement fails, no row moves, and 1 is
        /// returned. The overload below moves rows one at a time.
        /// </summary>
        public int CorreggiIdFarmFarmaciDiabeteDati(int idFarmCorretto, int idFarmErrato)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "UPDATE FarmaciDiabeteDati " +
                             "SET IdFarm = @IdFarmCorretto " +
                             "WHERE (IdFarm = @IdFarmErrato)";

                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@IdFarmCorretto", SqlDbType.Int, 4, "IdFarm"));
                    cmd.Parameters.Add(new SqlParameter("@IdFarmErrato", SqlDbType.Int, 4, "IdFarm"));

                    cmd.Parameters["@IdFarmCorretto"].Value = idFarmCorretto;
                    cmd.Parameters["@IdFarmErrato"].Value = idFarmErrato;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Moves one FarmaciDiabeteDati row to idFarmCorretto. The row is identified by IdAna,
        /// IdPrescr, IdPasto and its current IdFarm, the same fields
        /// GetRecordFarmacoErratoPrescritto returns. A key collision returns 1 and leaves that row
        /// unchanged.
        /// </summary>
        public int CorreggiIdFarmFarmaciDiabeteDati(int idFarmCorretto, FarmaciDiabeteDati recordErrato)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "UPDATE FarmaciDiabeteDati " +
                             "SET IdFarm = @IdFarmCorretto " +
                             "WHERE (IdAna = @IdAna) AND (IdPrescr = @IdPrescr) AND (IdPasto = @IdPasto) AND (IdFarm = @IdFarmErrato)";
                    
                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;

                    cmd.Parameters.Add(new SqlParameter("@IdFarmCorretto", SqlDbType.Int, 4, "IdFarm"));
                    cmd.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                    cmd.Parameters.Add(new SqlParameter("@IdPrescr", SqlDbType.Int, 4, "IdPrescr"));
                    cmd.Parameters.Add(new SqlParameter("@IdPasto", SqlDbType.SmallInt, 2, "IdPasto"));
                    cmd.Parameters.Add(new SqlParameter("@IdFarmErrato", SqlDbType.Int, 4, "IdFarm"));
                    
                    cmd.Parameters["@IdFarmCorretto"].Value = idFarmCorretto;
                    cmd.Parameters["@IdAna"].Value = recordErrato.IdAna;
                    cmd.Parameters["@IdPrescr"].Value = recordErrato.IdPrescr;
                    cmd.Parameters["@IdPasto"].Value = recordErrato.IdPasto;
                    cmd.Parameters["@IdFarmErrato"].Value = recordErrato.IdFarm;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Deletes the FarmaciDiabete row. When a constraint such as a foreign key from referencing
        /// rows blocks the delete, SQL Server raises 547 and -1000 is returned. No row count can
        /// take that value, so callers can tell the refusal apart from 0 or 1 rows deleted.
        /// </summary>
        public int CancellaFarmaciDiabete(int idFarmErrato)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    string strSql = string.Empty;
                    strSql = "DELETE FROM FarmaciDiabete WHERE (IdFarm = @IdFarm)";
                    
                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = strSql;
               
                    cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));

                    cmd.Parameters["@IdFarm"].Value = idFarmErrato;
               
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_FOREIGNKEY)
                {
                    return -1000;
                }
                else
                {
                    throw e;
                }
            }
        }


        /// <summary>
        /// Streams IdAna, IdPrescr and IdPasto of every FarmaciDiabeteDati row still pointing at
        /// idFarmErrato, ordered by IdAna.
        /// </summary>
        public DbDataReader GetRecordFarmacoErratoPrescritto(int idFarmErrato)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fdd.IdAna, fdd.IdPrescr, fdd.IdPasto FROM FarmaciDiabeteDati fdd WHERE (fdd.IdFarm = @IdFarm) ORDER BY fdd.IdAna";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters["@IdFarm"].Value = idFarmErrato;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Changes a FarmaciDiabete row's IdFarm and sets Visibile to 0 in the same statement. It
        /// returns 0 when no row has idFarmErrato.
        /// </summary>
        public int CorreggiIdFarmFarmaciDiabete(int idFarmModificato, int idFarmErrato) 
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET IdFarm = @IdFarmModificato, Visibile = 0 " +
                         "WHERE (IdFarm = @IdFarmErrato)";
                                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarmModificato", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@IdFarmErrato", SqlDbType.Int, 4, "IdFarm"));

                cmd.Parameters["@IdFarmModificato"].Value = idFarmModificato;
                cmd.Parameters["@IdFarmErrato"].Value = idFarmErrato;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Overwrites CodFarmaco by IdFarm with no condition on the current value.
        /// </summary>
        public int CorreggiCodFarmacoFarmaciDiabete(int idFarm, string codFarmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET CodFarmaco = @CodFarmaco " +
                         "WHERE (IdFarm = @IdFarm)";
                        
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                
                cmd.Parameters["@CodFarmaco"].Value = codFarmaco;
                cmd.Parameters["@IdFarm"].Value = idFarm;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Sets TipoIns on the row with this IdFarm, whatever type it had before.
        /// </summary>
        public int CorreggiTipoInsFarmaciDiabete(int idFarm, short tipoIns)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET TipoIns = @TipoIns " +
                         "WHERE (IdFarm = @IdFarm)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                
                cmd.Parameters["@TipoIns"].Value = tipoIns;
                cmd.Parameters["@IdFarm"].Value = idFarm;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Sets Commercio to 'N' on every Farmaci row whose CodiceATC starts with 8, cancelled rows
        /// included. AggiornaInsulineNonInCommercio hides FarmaciDiabete rows linked to Commercio
        /// 'N', so running this first widens what that method hides.
        /// </summary>
        public int AnnullaFarmaciVeterinaria()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE Farmaci SET Commercio = 'N' WHERE (CodiceATC LIKE '8%')";
    
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteNonQuery();
            }
        }


        public int CorreggiTipoInsInFarmaciDiabete(string codFarmaco, short tipoIns)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "UPDATE FarmaciDiabete " +
                         "SET TipoIns = @TipoIns " +
                         "WHERE (CodFarmaco = @CodFarmaco) " +
                           "AND ((TipoIns <> @TipoIns) OR (TipoIns IS NULL))";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));

                cmd.Parameters["@TipoIns"].Value = tipoIns;
                cmd.Parameters["@CodFarmaco"].Value = codFarmaco;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Creates the header row of one update and returns its new IdAggiornamento. SCOPE_IDENTITY
        /// runs in the same batch and scope as the INSERT, so it returns this row's identity even
        /// if a trigger inserts elsewhere. The value travels back through the output parameter.
        /// InserisciAggFarmaciDati and InserisciAggFarmaciDiabeteDati need this id, and their
        /// foreign keys reject any other.
        /// </summary>
        public int InserisciAggFarmaci(AggFarmaci af)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "INSERT INTO AggFarmaci (DataUscitaAggiornamento, VersioneAggiornamento, IdCentro, IdLoginInput, DataInput) VALUES (@DataUscitaAggiornamento, @VersioneAggiornamento, @IdCentro, @IdLoginInput, CURRENT_TIMESTAMP);SET @newIdAggiornamento = SCOPE_IDENTITY();";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataUscitaAggiornamento", SqlDbType.DateTime, 8, "DataUscitaAggiornamento"));
                cmd.Parameters.Add(new SqlParameter("@VersioneAggiornamento", SqlDbType.VarChar, 50, "VersioneAggiornamento"));
                cmd.Parameters.Add(new SqlParameter("@IdCentro", SqlDbType.Int, 4, "IdCentro"));
                cmd.Parameters.Add(new SqlParameter("@IdLoginInput", SqlDbType.Int, 4, "IdLoginInput"));

                // Direction Output makes SqlClient read @newIdAggiornamento back after execution;
                // the SET at the end of the batch is what fills it.
                SqlParameter outputIdParam = new SqlParameter("@newIdAggiornamento", System.Data.SqlDbType.Int, 4) { Direction = System.Data.ParameterDirection.Output };
                cmd.Parameters.Add(outputIdParam);

                cmd.Parameters["@DataUscitaAggiornamento"].Value = af.DataUscitaAggiornamento;
                cmd.Parameters["@VersioneAggiornamento"].Value = af.VersioneAggiornamento;
                cmd.Parameters["@IdCentro"].Value = af.IdCentro;
                cmd.Parameters["@IdLoginInput"].Value = af.IdLoginInput;

                cmd.ExecuteNonQuery();
                
                // The output value is available only after ExecuteNonQuery has finished, which is
                // why it is read here rather than earlier.
                return Convert.ToInt32(outputIdParam.Value);
            }
        }


        /// <summary>
        /// Writes the detail copy of a Farmaci row for one update. IdAggiornamento must come from
        /// InserisciAggFarmaci, because the foreign key from CreaTabelleLogAggiornamento refuses
        /// unknown ids. ExtraInfo is written as given, so the column must already exist through
        /// CreaCampoExtraInfo.
        /// </summary>
        public int InserisciAggFarmaciDati(Farmaci farmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "INSERT INTO AggFarmaciDati (IdAggiornamento, IsNew, TipoMov, Codice, Descrizione, Prezzo, CodDittaProd, CodiceATC, Commercio, Classe, CodNote, CodPA, IdFarm, InEsaurimento, Annullato, DataAgg, CodGE, CodGruppoEquivalenza, ExtraInfo) VALUES (@IdAggiornamento, @IsNew, @TipoMov, @Codice, @Descrizione, @Prezzo, @CodDittaProd, @CodiceATC, @Commercio, @Classe, @CodNote, @CodPA, @IdFarm, @InEsaurimento, @Annullato, @DataAgg, @CodGE, @CodGruppoEquivalenza, @ExtraInfo)";
               
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdAggiornamento", SqlDbType.Int, 4, "IdAggiornamento"));
                cmd.Parameters.Add(new SqlParameter("@IsNew", SqlDbType.Int, 4, "IsNew"));
                cmd.Parameters.Add(new SqlParameter("@TipoMov", SqlDbType.Char, 1, "TipoMov"));
                cmd.Parameters.Add(new SqlParameter("@Codice", SqlDbType.Char, 13, "Codice"));
                cmd.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 50, "Descrizione"));
                cmd.Parameters.Add(new SqlParameter("@Prezzo", SqlDbType.Money, 8, "Prezzo"));
                cmd.Parameters.Add(new SqlParameter("@CodDittaProd", SqlDbType.Char, 4, "CodDittaProd"));
                cmd.Parameters.Add(new SqlParameter("@CodiceATC", SqlDbType.Char, 7, "CodiceATC"));
                cmd.Parameters.Add(new SqlParameter("@Commercio", SqlDbType.Char, 1, "Commercio"));
                cmd.Parameters.Add(new SqlParameter("@Classe", SqlDbType.Char, 2, "Classe"));
                cmd.Parameters.Add(new SqlParameter("@CodNote", SqlDbType.Char, 3, "CodNote"));
                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 6, "CodPA"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@InEsaurimento", SqlDbType.SmallInt, 2, "InEsaurimento"));
                cmd.Parameters.Add(new SqlParameter("@Annullato", SqlDbType.SmallInt, 2, "Annullato"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                cmd.Parameters.Add(new SqlParameter("@CodGruppoEquivalenza", SqlDbType.VarChar, 10, "CodGruppoEquivalenza"));
                cmd.Parameters.Add(new SqlParameter("@ExtraInfo", SqlDbType.Int, 4, "ExtraInfo"));

                cmd.Parameters["@IdAggiornamento"].Value = farmaco.IdAggiornamento;
                cmd.Parameters["@IsNew"].Value = farmaco.IsNew;
                // TipoMov and IsNew are NOT NULL columns in AggFarmaciDati, so they are passed
                // without a DBNull fallback.
                cmd.Parameters["@TipoMov"].Value = farmaco.TipoMov;
                cmd.Parameters["@Codice"].Value = farmaco.Codice;
                cmd.Parameters["@Descrizione"].Value = (farmaco.Descrizione == null) ? DBNull.Value : (object)farmaco.Descrizione;
                cmd.Parameters["@Prezzo"].Value = (farmaco.Prezzo == null) ? DBNull.Value : (object)farmaco.Prezzo;
                cmd.Parameters["@CodDittaProd"].Value = (farmaco.CodDittaProd == null) ? DBNull.Value : (object)farmaco.CodDittaProd;
                cmd.Parameters["@CodiceATC"].Value = (farmaco.CodiceATC == null) ? DBNull.Value : (object)farmaco.CodiceATC;
                cmd.Parameters["@Commercio"].Value = (farmaco.Commercio == null) ? DBNull.Value : (object)farmaco.Commercio;
                cmd.Parameters["@Classe"].Value = (farmaco.Classe == null) ? DBNull.Value : (object)farmaco.Classe;
                cmd.Parameters["@CodNote"].Value = (farmaco.CodNote == null) ? DBNull.Value : (object)farmaco.CodNote;
                cmd.Parameters["@CodPA"].Value = (farmaco.CodPA == null) ? DBNull.Value : (object)farmaco.CodPA;
                cmd.Parameters["@IdFarm"].Value = farmaco.IdFarm;
                cmd.Parameters["@InEsaurimento"].Value = (farmaco.InEsaurimento == null) ? DBNull.Value : (object)farmaco.InEsaurimento;
                cmd.Parameters["@Annullato"].Value = farmaco.Annullato;
                cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                cmd.Parameters["@CodGE"].Value = (farmaco.CodGE == null) ? DBNull.Value : (object)farmaco.CodGE;
                cmd.Parameters["@CodGruppoEquivalenza"].Value = (farmaco.CodGruppoEquivalenza == null) ? DBNull.Value : (object)farmaco.CodGruppoEquivalenza;
                cmd.Parameters["@ExtraInfo"].Value = farmaco.ExtraInfo;

                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Writes the detail copy of a FarmaciDiabete row for one update. The same foreign-key and
        /// ExtraInfo rules apply as in InserisciAggFarmaciDati, plus the dosage columns from
        /// CreaCampiDosaggioFisso_MultiDosaggio.
        /// </summary>
        public int InserisciAggFarmaciDiabeteDati(FarmaciDiabete farmaco)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "INSERT INTO AggFarmaciDiabeteDati (IdAggiornamento, IsNew, TipoMov, IdFarm, Descr, TipoIns, Visibile, Ordine, DescrAbbrev, CodFarmaco, PrincAttivo, VisPer, DataAgg, InEsaurimento, UM, CodPA, CodGE, ValMin, ValMax, ValQuantum, ExtraInfo) VALUES (@IdAggiornamento, @IsNew, @TipoMov, @IdFarm, @Descr, @TipoIns, @Visibile, @Ordine, @DescrAbbrev, @CodFarmaco, @PrincAttivo, @VisPer, @DataAgg, @InEsaurimento, @UM, @CodPA, @CodGE, @ValMin, @ValMax, @ValQuantum, @ExtraInfo)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdAggiornamento", SqlDbType.Int, 4, "IdAggiornamento"));
                cmd.Parameters.Add(new SqlParameter("@IsNew", SqlDbType.Int, 4, "IsNew"));
                cmd.Parameters.Add(new SqlParameter("@TipoMov", SqlDbType.Char, 1, "TipoMov"));
                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters.Add(new SqlParameter("@Descr", SqlDbType.Char, 40, "Descr"));
                cmd.Parameters.Add(new SqlParameter("@TipoIns", SqlDbType.SmallInt, 2, "TipoIns"));
                cmd.Parameters.Add(new SqlParameter("@Visibile", SqlDbType.SmallInt, 2, "Visibile"));
                cmd.Parameters.Add(new SqlParameter("@Ordine", SqlDbType.SmallInt, 2, "Ordine"));
                cmd.Parameters.Add(new SqlParameter("@DescrAbbrev", SqlDbType.VarChar, 30, "DescrAbbrev"));
                cmd.Parameters.Add(new SqlParameter("@CodFarmaco", SqlDbType.Char, 13, "CodFarmaco"));
                cmd.Parameters.Add(new SqlParameter("@PrincAttivo", SqlDbType.VarChar, 200, "PrincAttivo"));
                cmd.Parameters.Add(new SqlParameter("@VisPer", SqlDbType.Int, 4, "VisPer"));
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters.Add(new SqlParameter("@InEsaurimento", SqlDbType.SmallInt, 2, "InEsaurimento"));
                cmd.Parameters.Add(new SqlParameter("@UM", SqlDbType.VarChar, 5, "UM"));
                cmd.Parameters.Add(new SqlParameter("@CodPA", SqlDbType.Char, 7, "CodPA"));
                cmd.Parameters.Add(new SqlParameter("@CodGE", SqlDbType.VarChar, 10, "CodGE"));
                cmd.Parameters.Add(new SqlParameter("@ValMin", SqlDbType.Real, 4, "ValMin"));
                cmd.Parameters.Add(new SqlParameter("@ValMax", SqlDbType.Real, 4, "ValMax"));
                cmd.Parameters.Add(new SqlParameter("@ValQuantum", SqlDbType.Real, 4, "ValQuantum"));
                cmd.Parameters.Add(new SqlParameter("@ExtraInfo", SqlDbType.Int, 4, "ExtraInfo"));

                cmd.Parameters["@IdAggiornamento"].Value = farmaco.IdAggiornamento;
                cmd.Parameters["@IsNew"].Value = farmaco.IsNew;
                cmd.Parameters["@TipoMov"].Value = farmaco.TipoMov;
                cmd.Parameters["@IdFarm"].Value = farmaco.IdFarm;
                // Descr is NOT NULL in AggFarmaciDiabeteDati, so it has no null mapping.
                cmd.Parameters["@Descr"].Value = farmaco.Descr;
                cmd.Parameters["@TipoIns"].Value = (farmaco.TipoIns == null) ? DBNull.Value : (object)farmaco.TipoIns;
                cmd.Parameters["@Visibile"].Value = (farmaco.Visibile == null) ? DBNull.Value : (object)farmaco.Visibile;
                cmd.Parameters["@Ordine"].Value = (farmaco.Ordine == null) ? DBNull.Value : (object)farmaco.Ordine;
                cmd.Parameters["@DescrAbbrev"].Value = (farmaco.DescrAbbrev == null) ? DBNull.Value : (object)farmaco.DescrAbbrev;
                cmd.Parameters["@CodFarmaco"].Value = (farmaco.CodFarmaco == null) ? DBNull.Value : (object)farmaco.CodFarmaco;
                cmd.Parameters["@PrincAttivo"].Value = (farmaco.PrincAttivo == null) ? DBNull.Value : (object)farmaco.PrincAttivo;
                cmd.Parameters["@VisPer"].Value = (farmaco.VisPer == null) ? DBNull.Value : (object)farmaco.VisPer;
                cmd.Parameters["@DataAgg"].Value = (farmaco.DataAgg == null) ? DBNull.Value : (object)farmaco.DataAgg;
                cmd.Parameters["@InEsaurimento"].Value = (farmaco.InEsaurimento == null) ? DBNull.Value : (object)farmaco.InEsaurimento;
                cmd.Parameters["@UM"].Value = (farmaco.UM == null) ? DBNull.Value : (object)farmaco.UM;
                cmd.Parameters["@CodPA"].Value = (farmaco.CodPA == null) ? DBNull.Value : (object)farmaco.CodPA;
                cmd.Parameters["@CodGE"].Value = (farmaco.CodGE == null) ? DBNull.Value : (object)farmaco.CodGE;
                cmd.Parameters["@ValMin"].Value = (farmaco.ValMin == null) ? DBNull.Value : (object)farmaco.ValMin;
                cmd.Parameters["@ValMax"].Value = (farmaco.ValMax == null) ? DBNull.Value : (object)farmaco.ValMax;
                cmd.Parameters["@ValQuantum"].Value = (farmaco.ValQuantum == null) ? DBNull.Value : (object)farmaco.ValQuantum;
                cmd.Parameters["@ExtraInfo"].Value = farmaco.ExtraInfo;
               
                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Reads one Farmaci row by IdFarm. CodGruppoEquivalenza joins the select list only when
        /// demaAttivo is true, because naming a missing column fails the whole query;
        /// CheckModuloDema reports whether the column exists. The leading comma and trailing spaces
        /// keep the concatenated pieces valid SQL in both cases.
        /// </summary>
        public DbDataReader GetFarmaco(int idFarm, bool demaAttivo)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT f.Codice, f.Descrizione, f.Prezzo, f.CodDittaProd, f.CodiceATC, f.Commercio, f.Classe, f.CodNote, f.CodPA, f.IdFarm, f.InEsaurimento, f.Annullato, f.DataAgg, f.CodGE ";
                
                if(demaAttivo)
                {
                    strSql += ", f.CodGruppoEquivalenza ";
                }

                strSql += "FROM Farmaci f WHERE (f.IdFarm = @IdFarm)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters["@IdFarm"].Value = idFarm;
                
                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Reads one FarmaciDiabete row by IdFarm, with the same columns GetInsulineNonInCommercio
        /// returns; the dosage columns are not selected.
        /// </summary>
        public DbDataReader GetFarmacoDiabete(int idFarm)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fd.IdFarm, fd.Descr, fd.TipoIns, fd.Visibile, fd.Ordine, fd.DescrAbbrev, fd.CodFarmaco, fd.PrincAttivo, fd.VisPer, fd.DataAgg, fd.InEsaurimento, fd.UM, fd.CodPA, fd.CodGE " + 
                         "FROM FarmaciDiabete fd WHERE (fd.IdFarm = @IdFarm)";
     
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdFarm", SqlDbType.Int, 4, "IdFarm"));
                cmd.Parameters["@IdFarm"].Value = idFarm;
                
                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Returns the latest DataAgg in the named table, or a fixed fallback date when the table
        /// is empty or every DataAgg is NULL, so the result is never null. tabella is spliced in as
        /// an identifier and must name a table with a DataAgg column.
        /// </summary>
        public DateTime GetMaxDataAgg(string tabella)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = string.Format("SELECT MAX(DataAgg) AS MaxDataAgg FROM {0}", tabella);

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    // The direct cast works because SqlClient returns both datetime and
                    // smalldatetime values as System.DateTime.
                    return (DateTime)result;
                }

                return new DateTime(2010, 1, 1);
            }
        }


        /// <summary>
        /// Considers only Farmaci rows with a negative IdFarm when taking the latest DataAgg. It
        /// falls back to the same fixed date as GetMaxDataAgg.
        /// </summary>
        public DateTime GetMaxDataAggFarmaci()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT MAX(DataAgg) AS MaxDataAgg FROM Farmaci WHERE (IdFarm < 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return (DateTime)result;
                }

                return new DateTime(2010, 1, 1);
            }
        }


        /// <summary>
        /// Takes the latest DataAgg among FarmaciDiabete rows with a positive IdFarm, the opposite
        /// sign from GetMaxDataAggFarmaci.
        /// </summary>
        public DateTime GetMaxDataAggFarmaciDiabete()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT MAX(DataAgg) AS MaxDataAgg FROM FarmaciDiabete WHERE (IdFarm > 0)";
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return (DateTime)result;
                }

                return new DateTime(2010, 1, 1);
            }
        }


        /// <summary>
        /// Returns the largest negative IdFarm among Farmaci rows stamped with exactly this
        /// DataAgg, which is the one closest to zero. For example, rows -5 and -3 give -3. ISNULL
        /// maps no match to 0.
        /// </summary>
        public int GetMaxIdFarmaco(DateTime dataAgg)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT ISNULL(MAX(IdFarm), 0) AS Num FROM Farmaci WHERE (DataAgg = @DataAgg) AND (IdFarm < 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                // smalldatetime keeps whole minutes, so the argument is rounded to the nearest
                // minute before the comparison. Seconds in dataAgg therefore do not prevent a
                // match with the stored minute.
                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters["@DataAgg"].Value = dataAgg;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return Convert.ToInt32(result);
                }

                return 0;
            }
        }


        /// <summary>
        /// Returns the largest positive IdFarm in FarmaciDiabete for exactly this DataAgg, or 0
        /// when none matches. For example, rows 4 and 9 give 9.
        /// </summary>
        public int GetMaxIdFarmacoDiabete(DateTime dataAgg)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT ISNULL(MAX(IdFarm), 0) AS Num FROM FarmaciDiabete WHERE (DataAgg = @DataAgg) AND (IdFarm > 0)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters["@DataAgg"].Value = dataAgg;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return Convert.ToInt32(result);
                }

                return 0;
            }
        }


        /// <summary>
        /// Returns the highest value of column campo among rows of tabella with this DataAgg,
        /// trimmed, or null when none matches. Ordering follows the column's type; for a character
        /// column it is textual, so '9' sorts above '10'. Both names are spliced in as identifiers.
        /// </summary>
        public string GetMaxCodiceString(string campo, string tabella, DateTime dataAgg)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = string.Format("SELECT TOP 1 {0} FROM {1} WHERE (DataAgg = @DataAgg) ORDER BY {0} DESC", campo, tabella);
                
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters["@DataAgg"].Value = dataAgg;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return result.ToString().Trim();
                }

                return null;
            }
        }


        /// <summary>
        /// Runs the same query but converts the result to int, returning 0 when no row matches. The
        /// column must hold values that Convert.ToInt32 accepts.
        /// </summary>
        public int GetMaxCodiceInt32(string campo, string tabella, DateTime dataAgg)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = string.Format("SELECT TOP 1 {0} FROM {1} WHERE (DataAgg = @DataAgg) ORDER BY {0} DESC", campo, tabella);

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@DataAgg", SqlDbType.SmallDateTime, 4, "DataAgg"));
                cmd.Parameters["@DataAgg"].Value = dataAgg;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return Convert.ToInt32(result);
                }

                return 0;
            }
        }


        /// <summary>
        /// Returns the AggFarmaci row with the highest IdAggiornamento across the whole table. On
        /// an empty table MAX gives NULL, the comparison matches nothing, and the reader is empty.
        /// </summary>
        public DbDataReader GetLastAggiornamento(int idCentro)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT agg.IdAggiornamento, agg.DataUscitaAggiornamento, agg.DataInput " +
                         "FROM AggFarmaci agg " +
                         "WHERE (agg.IdAggiornamento = ( " +
                         "     SELECT MAX(IdAggiornamento) AS MaxId " +
                         "     FROM AggFarmaci " +
                         "))";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Lists the new detail rows of one update whose ExtraInfo is 1 or 2, with the matching
        /// FarmaciDitte description as Azienda. The LEFT JOIN keeps rows whose CodDittaProd has no
        /// FarmaciDitte match; Azienda is then NULL.
        /// </summary>
        public DbDataReader GetFarmaciPerLogAggiornamento(int idAggiornamento)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT afd.Descrizione AS Descrizione, afd.Codice AS CodiceMinsan, afd.CodiceATC, afd.Classe, afd.ExtraInfo, afd.Prezzo, aziende.Descrizione AS Azienda " +
                         "FROM AggFarmaciDati afd " +
                         "LEFT JOIN FarmaciDitte aziende ON afd.CodDittaProd = aziende.CodDitta " +
                         "WHERE (afd.IdAggiornamento = @IdAggiornamento) AND (afd.IsNew = 1) AND (afd.ExtraInfo = 1 OR afd.ExtraInfo = 2)";
               
                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdAggiornamento", SqlDbType.Int, 4, "IdAggiornamento"));
                cmd.Parameters["@IdAggiornamento"].Value = idAggiornamento;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Produces the same listing for AggFarmaciDiabeteDati, taking CodiceATC, Classe and Prezzo
        /// from the Farmaci row joined on CodFarmaco. The INNER JOIN drops detail rows whose code
        /// has no Farmaci row. Rows marked 2 by AggiornaInsulinaNonInCommercio appear here.
        /// </summary>
        public DbDataReader GetFarmaciDiabetePerLogAggiornamento(int idAggiornamento)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT fdd.Descr AS Descrizione, fdd.CodFarmaco AS CodiceMinsan, fdd.ExtraInfo, f.CodiceATC, f.Classe, f.Prezzo, aziende.Descrizione AS Azienda " +
                         "FROM AggFarmaciDiabeteDati fdd " +
                         "INNER JOIN Farmaci f ON fdd.CodFarmaco = f.Codice " +
                         "LEFT JOIN FarmaciDitte aziende ON f.CodDittaProd = aziende.CodDitta " +
                         "WHERE (fdd.IdAggiornamento = @IdAggiornamento) AND (fdd.IsNew = 1) AND (fdd.ExtraInfo = 1 OR fdd.ExtraInfo = 2)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdAggiornamento", SqlDbType.Int, 4, "IdAggiornamento"));
                cmd.Parameters["@IdAggiornamento"].Value = idAggiornamento;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Returns true when a table named ISAF exists. GetInfoSbloccoAggiornamentoFarmaci fails on
        /// a database without it.
        /// </summary>
        public bool CheckTabellaInfoSbloccoAggiornamentoFarmaci()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_NAME = 'ISAF')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Streams columns D1, D2 and C of every ISAF row, in no set order. Check that the table
        /// exists first with CheckTabellaInfoSbloccoAggiornamentoFarmaci.
        /// </summary>
        public DbDataReader GetInfoSbloccoAggiornamentoFarmaci()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT t.D1, t.D2, t.C FROM ISAF t";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                return cmd.ExecuteReader();
            }
        }


        /// <summary>
        /// Returns true when InfoInstallazione exists, which GetIdInstallazione needs.
        /// </summary>
        public bool CheckTabellaInfoInstallazione()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE (TABLE_NAME = 'InfoInstallazione')";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return true;
                }

                return false;
            }
        }


        /// <summary>
        /// Returns the first IdInstallazione value, trimmed, or null when the table is empty or the
        /// value is NULL. With several rows, the first one the server returns is used.
        /// </summary>
        public string GetIdInstallazione()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;
                strSql = "SELECT i.IdInstallazione FROM InfoInstallazione i";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return result.ToString().Trim();
                }

                return null;
            }
        }


        /// <summary>
        /// Reads the Testo value of ImpostazioniModuli for IdFunzione 229 and this IdCentro,
        /// trimmed. It returns null when there is no row or no value.
        /// </summary>
        public string GetIdInstallazioneDaImpostazioniModuli(int idCentro)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                string strSql = string.Empty;  
                strSql = "SELECT im.Testo FROM ImpostazioniModuli im WHERE (im.IdFunzione = 229) AND (im.IdCentro = @IdCentro)";

                cmd.Connection = cn;
                cmd.Transaction = transaction;

                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSql;

                cmd.Parameters.Add(new SqlParameter("@IdCentro", SqlDbType.Int, 4, "IdCentro"));
                cmd.Parameters["@IdCentro"].Value = idCentro;

                Object result = cmd.ExecuteScalar();
                if (result != null && (result != DBNull.Value))
                {
                    return result.ToString().Trim();
                }

                return null;
            }
        }


        /// <summary>
        /// Runs caller-supplied SQL text unchanged on the shared connection and transaction and
        /// returns ExecuteNonQuery's result. DDL such as CREATE or ALTER reports -1. A primary-key
        /// violation returns 1, as in the Inserisci methods.
        /// </summary>
        public int ExecuteCommand(string query)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = cn;
                    cmd.Transaction = transaction;

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = query;
                
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException e)
            {
                if (e.Number == VIOLAZIONE_PRIMARYKEY)
                {
                    return 1;
                }
                else
                {
                    throw e;
                }
            }
        }

            
        #endregion


        #region IServerManagerDb Members

        /// <summary>
        /// Opens the shared connection only when its state is Closed; any other state is left as it
        /// is. This has to run before any command and before BeginTransaction.
        /// </summary>
        public void OpenConnection() {
            if (cn.State == ConnectionState.Closed) {
                this.cn.Open();
            }
        }


        /// <summary>
        /// Closes only an Open connection. Closing with a pending local transaction rolls that
        /// transaction back on the server. The transaction field still keeps its reference, so
        /// CommitTransaction or RollbackTransaction belongs before this call.
        /// </summary>
        public void CloseConnection() {
            if (this.cn.State == ConnectionState.Open) {
                this.cn.Close();
            }
        }

		
		/// <summary>
		/// Starts a local transaction on the open connection and stores it, so every later command
		/// is bound to it. SqlClient refuses a second transaction while one is pending on the
		/// connection, so each call needs a matching commit or rollback before the next.
		/// </summary>
		public void BeginTransaction() {
			this.transaction = this.cn.BeginTransaction();
		}
		
        /// <summary>
        /// Does nothing when no transaction is pending. After Commit the object is disposed and the
        /// field cleared, so later commands run in autocommit mode again. If Commit throws, the
        /// field stays set and RollbackTransaction can still be called.
        /// </summary>
        public void CommitTransaction() {
            if (this.transaction == null) { return; }
            this.transaction.Commit();
            this.transaction.Dispose();
            this.transaction = null;
        }


        /// <summary>
        /// Undoes the pending work, disposes the transaction and clears the field. Any exception is
        /// absorbed, for example when the transaction can no longer be used. In that case the lines
        /// after Rollback are skipped and the field keeps the old object.
        /// </summary>
        public void RollbackTransaction() {
            if (this.transaction == null) { return; }
            try {
                this.transaction.Rollback();
                this.transaction.Dispose();
                this.transaction = null;

            } catch (Exception) {
                // do not care about the exception
            }
        }

        #endregion

        #region Attributi

        /// <summary>
        /// The single connection every command in this class uses. It is created in the constructor
        /// and opened and closed only through OpenConnection and CloseConnection.
        /// </summary>
        private SqlConnection cn;
        /// <summary>
        /// Null outside a transaction. Each command copies it into SqlCommand.Transaction.
        /// </summary>
        private SqlTransaction transaction;

        /// <summary>
        /// These are SQL Server error numbers to compare with SqlException.Number. The catch blocks
        /// above test VIOLAZIONE_PRIMARYKEY and VIOLAZIONE_FOREIGNKEY.
        /// </summary>
        private const int CAMPO_NON_ESISTENTE = 207;
        private const int TABELLA_NON_ESISTENTE = 208;
        private const int CAMPO_ESISTENTE = 2705;
        private const int TABELLA_ESISTENTE = 2714;
        /// <summary>
        /// 2627 is raised for a duplicate in a primary-key or unique constraint. A duplicate
        /// rejected by a unique index raises 2601 instead, which the VIOLAZIONE_PRIMARYKEY checks
        /// do not match.
        /// </summary>
        private const int VIOLAZIONE_PRIMARYKEY = 2627;
        private const int PRIMARYKEY_GIA_ESISTENTE = 1779;
        /// <summary>
        /// This holds the same number as TABELLA_ESISTENTE, so both names identify one error.
        /// </summary>
        private const int REFERENCEKEY_GIA_ESISTENTE = 2714;
        /// <summary>
        /// 547 covers any constraint conflict the server reports for a statement, foreign keys as
        /// well as check constraints.
        /// </summary>
        private const int VIOLAZIONE_FOREIGNKEY = 547;
        private const int VIOLAZIONE_DUPLICATEKEY = 2601;

        #endregion
	}
}
