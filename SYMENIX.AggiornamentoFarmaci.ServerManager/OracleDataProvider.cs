/*
 * Reads and writes a drug catalogue and its update history in an Oracle database through
 * System.Data.OracleClient, with one method per SQL statement or schema change. Every
 * command-running method builds a fresh OracleCommand bound to the shared connection cn and the
 * shared transaction field, binds named parameters (turning C# null into DBNull), and returns a
 * row count, a scalar, a DbDataReader or a flag. The calls go in this order: constructor,
 * OpenConnection, optionally BeginTransaction, any number of data calls, then CommitTransaction or
 * RollbackTransaction, and CloseConnection. Reference rows are soft-deleted by setting Annullato
 * to -1, and several inserts report a duplicate primary key as one affected row instead of
 * throwing. Check methods query USER_TABLES or USER_TAB_COLUMNS so that the matching Crea methods
 * can add missing tables, sequences, triggers and columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Data.Common;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
	/// <summary>
	/// Oracle implementation of IServerManagerDb. It holds no cache and does no retries. Every
	/// public data method runs one statement, or a short fixed series of DDL statements, and
	/// reports the raw result to the caller.
	/// </summary>
	internal class OracleDataProvider : IServerManagerDb
	{
		/// <summary>
		/// The single connection that all commands use. It is created in the constructor but not
		/// opened there, so OpenConnection must run before any query or BeginTransaction, or the
		/// provider rejects the command.
		/// </summary>
		private OracleConnection cn;

		/// <summary>
		/// The transaction that every command attaches to. It is null until BeginTransaction and
		/// again after a commit or a successful rollback. With null, each statement runs on its
		/// own.
		/// </summary>
		private OracleTransaction transaction;


		//error numbers come from Oracle
		const int CAMPO_NON_ESISTENTE = 904;
		const int TABELLA_NON_ESISTENTE = 942;
		/// <summary>
		/// Matched against OracleException.Code by the insert methods that have a catch block, by
		/// both CorreggiIdFarmFarmaciDiabeteDati overloads and by ExecuteCommand. Each of them
		/// returns 1 instead of rethrowing, so a duplicate key looks the same as one inserted or
		/// updated row.
		/// </summary>
		const int VIOLAZIONE_PRIMARYKEY = 1;
		/// <summary>
		/// This value and the next two are matched only by CancellaFarmaciDiabete, which turns any
		/// of them into the sentinel -1000.
		/// </summary>
		const int VIOLAZIONE_CHECK_CONSTRAINT = 2290;
		const int VIOLAZIONE_INTEGRITY_CONSTRAINT_PARTENT_KEY_NOT_FOUND = 2291;
		const int VIOLAZIONE_INTEGRITY_CONSTRAINT_CHILD_RECORD_NOT_FOUND = 2292;

		/// <summary>
		/// Builds the connection object from the given string without opening it. A malformed
		/// connection string is reported by the OracleConnection constructor here, while an
		/// unreachable server shows up only in OpenConnection.
		/// </summary>
		public OracleDataProvider(string connectionString)
		{
			cn = new OracleConnection(connectionString);
		}

		/// <summary>
		/// Deletes every FarmaciAggLog row written for one login and returns how many were removed.
		/// It returns 0 when that login has no rows.
		/// </summary>
		public int PulisciLog(int idLogin)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "DELETE FROM FarmaciAggLog WHERE (IdLogin = :IdLogin)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdLogin", OracleType.Int32, 4, "IdLogin"));
				cmm.Parameters[":IdLogin"].Value = idLogin;
				
				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Appends one log row and returns the affected-row count, 1 on success. The Id column is
		/// not supplied: the BEFORE INSERT trigger created in CreaTabellaFarmaciAggLog fills it
		/// from the FarmaciAggLog_Id sequence.
		/// </summary>
		public int ScriviLog(FarmaciAggLog log)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// IdLogin appears in the column list, so this insert fails with an invalid-column
				// error on a table created before CreaCampoIdLogin added that column.
				strSql = "INSERT INTO FarmaciAggLog (Tipo, Data, NVersione, NomeTabella, Testo, RawData, IdLogin) VALUES (:Tipo, :Data, :NVersione, :NomeTabella, :Testo, :RawData, :IdLogin)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Tipo", OracleType.Int16, 2, "Tipo"));
				cmm.Parameters.Add(new OracleParameter(":Data", OracleType.DateTime, 8, "Data"));
				cmm.Parameters.Add(new OracleParameter(":NVersione", OracleType.Int16, 2, "NVersione"));
				cmm.Parameters.Add(new OracleParameter(":NomeTabella", OracleType.VarChar, 50, "NomeTabella"));
				cmm.Parameters.Add(new OracleParameter(":Testo", OracleType.VarChar, 1024, "Testo"));
				// RawData is bound as a CLOB with no size, so text longer than a VARCHAR2 can be
				// stored.
				cmm.Parameters.Add(new OracleParameter(":RawData", OracleType.Clob));
				cmm.Parameters.Add(new OracleParameter(":IdLogin", OracleType.Int32, 4, "IdLogin"));

				cmm.Parameters[":Tipo"].Value = log.Tipo;
				cmm.Parameters[":Data"].Value = log.Data;
				cmm.Parameters[":NVersione"].Value = log.NVersione;
				// The optional text fields go through ?? to DBNull.Value, because a parameter
				// whose Value is plain null is not sent as SQL NULL.
				cmm.Parameters[":NomeTabella"].Value = log.NomeTabella ?? (object)DBNull.Value;
				cmm.Parameters[":Testo"].Value = log.Testo ?? (object)DBNull.Value;
				cmm.Parameters[":RawData"].Value = log.RawData ?? (object)DBNull.Value;
				cmm.Parameters[":IdLogin"].Value = log.IdLogin;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Empties FarmaciNote2 completely, with no WHERE clause, and returns the number of rows
		/// deleted. Inside a transaction, the rows come back on rollback.
		/// </summary>
		public int PulisciFarmaciNote2()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "DELETE FROM FarmaciNote2";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts one FarmaciNote2 row. There is no catch block, so a repeated IdFN2 raises the
		/// primary-key error that CreaTabellaFarmaciNote2 defines, and it reaches the caller.
		/// </summary>
		public int InserisciFarmaciNote2(FarmaciNote2 nota)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "INSERT INTO FarmaciNote2 (IdFN2, CodFarmaco, CodNote, Descrizione, Annullato, DataAgg) VALUES (:IdFN2, :CodFarmaco, :CodNote, :Descrizione, :Annullato, :DataAgg)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFN2", OracleType.Int32, 4, "IdFN2"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters.Add(new OracleParameter(":CodNote", OracleType.Char, 3, "CodNote"));
				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 300, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));

				cmm.Parameters[":IdFN2"].Value = nota.IdFN2;
				cmm.Parameters[":CodFarmaco"].Value = nota.CodFarmaco;
				cmm.Parameters[":CodNote"].Value = nota.CodNote;
				cmm.Parameters[":Descrizione"].Value = nota.Descrizione;
				cmm.Parameters[":Annullato"].Value = nota.Annullato;
				// Casting the nullable DataAgg to object gives null when it has no value, so ??
				// substitutes DBNull. For example, DataAgg = null stores NULL, while a set date is
				// stored as is.
				cmm.Parameters[":DataAgg"].Value = (object)nota.DataAgg ?? DBNull.Value;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Soft-deletes one ATC code by setting Annullato to -1 and stamping DataAgg. It returns 1
		/// when an active row was flagged and 0 when the code is missing or already flagged.
		/// </summary>
		public int AnnullaFarmaciATC(FarmaciATC atc)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// The Annullato = 0 filter makes a second call for the same code a no-op returning
				// 0, and it leaves the DataAgg of an already-annulled row unchanged.
				strSql = "UPDATE FarmaciATC SET Annullato = -1 , DataAgg = :DataAgg WHERE (CodiceATC = :CodiceATC) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
				cmm.Parameters[":DataAgg"].Value = (object)atc.DataAgg ?? DBNull.Value;
				cmm.Parameters[":CodiceATC"].Value = atc.CodiceATC;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts an ATC code. If the code already exists, the primary-key violation is caught and
		/// 1 is returned, so the caller cannot tell a new row from an existing one. Any other
		/// Oracle error is rethrown.
		/// </summary>
		public int InserisciFarmaciATC(FarmaciATC atc)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO FarmaciATC (CodiceATC, Descrizione, DataAgg, Annullato) VALUES (:CodiceATC, :Descrizione, :DataAgg, :Annullato)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 60, "Descrizione"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
					cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));

					cmm.Parameters[":CodiceATC"].Value = atc.CodiceATC;
					cmm.Parameters[":Descrizione"].Value = atc.Descrizione;
					cmm.Parameters[":DataAgg"].Value = (object)atc.DataAgg ?? DBNull.Value;
					cmm.Parameters[":Annullato"].Value = atc.Annullato;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				// Only the duplicate-key code is absorbed. Other errors, such as a value too long
				// for CHAR(7), still propagate.
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Overwrites the description, date and Annullato of one ATC code whatever its current
		/// state. Passing Annullato = 0 for a row that was flagged -1 therefore makes it active
		/// again. It returns 0 when the code does not exist.
		/// </summary>
		public int AggiornaFarmaciATC(FarmaciATC atc)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciATC SET Descrizione = :Descrizione, DataAgg = :DataAgg, Annullato = :Annullato WHERE (CodiceATC = :CodiceATC)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 60, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));

				cmm.Parameters[":Descrizione"].Value = atc.Descrizione;
				cmm.Parameters[":DataAgg"].Value = (object)atc.DataAgg ?? DBNull.Value;
				cmm.Parameters[":Annullato"].Value = atc.Annullato;
				cmm.Parameters[":CodiceATC"].Value = atc.CodiceATC;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Physically deletes an ATC code only if it is already flagged Annullato = -1. An active
		/// code is left in place and 0 is returned, so AnnullaFarmaciATC (or an update setting -1)
		/// has to come first.
		/// </summary>
		public int EliminaFarmaciATC(string codiceATC)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "DELETE FROM FarmaciATC WHERE (CodiceATC = :CodiceATC) AND (Annullato = -1)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
				cmm.Parameters[":CodiceATC"].Value = codiceATC;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Soft-deletes one company code the same way as AnnullaFarmaciATC: only an active row is
		/// flagged, and a repeat call returns 0.
		/// </summary>
		public int AnnullaFarmaciDitte(FarmaciDitte ditta)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDitte SET Annullato = -1 , DataAgg = :DataAgg WHERE (CodDitta = :CodDitta) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":CodDitta", OracleType.Char, 4, "CodDitta"));
				// Here the ?? is applied to the nullable directly before boxing. That has the same
				// effect: no value becomes DBNull.
				cmm.Parameters[":DataAgg"].Value = ditta.DataAgg ?? (object)DBNull.Value;
				cmm.Parameters[":CodDitta"].Value = ditta.CodDitta;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts a company row with an IdDitta chosen by the caller, for which GetMaxIdDitta
		/// gives the current highest value. Unlike the ATC, note and PA inserts, no OracleException
		/// is caught here, so a duplicate key reaches the caller.
		/// </summary>
		public int InserisciFarmaciDitte(FarmaciDitte ditta)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "INSERT INTO FarmaciDitte (IdDitta, CodDitta, Descrizione, DataAgg, Annullato) VALUES (:IdDitta, :CodDitta, :Descrizione, :DataAgg, :Annullato)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdDitta", OracleType.Int32, 3, "IdDitta"));
				cmm.Parameters.Add(new OracleParameter(":CodDitta", OracleType.Char, 4, "CodDitta"));
				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 30, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));

				cmm.Parameters[":IdDitta"].Value = ditta.IdDitta;
				cmm.Parameters[":CodDitta"].Value = ditta.CodDitta;
				cmm.Parameters[":Descrizione"].Value = ditta.Descrizione;
				cmm.Parameters[":DataAgg"].Value = ditta.DataAgg ?? (object)DBNull.Value;
				cmm.Parameters[":Annullato"].Value = ditta.Annullato;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Overwrites the description, date and Annullato of one company code regardless of its
		/// current Annullato value, and returns 0 when the code is absent.
		/// </summary>
		public int AggiornaFarmaciDitte(FarmaciDitte ditta)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDitte SET Descrizione = :Descrizione, DataAgg = :DataAgg, Annullato = :Annullato WHERE (CodDitta = :CodDitta)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 30, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":CodDitta", OracleType.Char, 4, "CodDitta"));

				cmm.Parameters[":Descrizione"].Value = ditta.Descrizione;
				cmm.Parameters[":DataAgg"].Value = (object)ditta.DataAgg ?? (object)DBNull.Value;
				cmm.Parameters[":Annullato"].Value = ditta.Annullato;
				cmm.Parameters[":CodDitta"].Value = ditta.CodDitta;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns the highest IdDitta in FarmaciDitte, counting annulled rows too. For an empty
		/// table it returns 0. For example, with ids 5 and 12 present, it returns 12.
		/// </summary>
		public int GetMaxIdDitta()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// NVL turns the NULL that MAX yields on an empty table into 0, so the fallback
				// branch below is reached only if the scalar itself is missing.
				strSql = "SELECT NVL(MAX(IdDitta), 0) AS Num FROM FarmaciDitte";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object result = cmm.ExecuteScalar();

				if (result != null && result != DBNull.Value)
					return Convert.ToInt32(result);
				else
					return 0;
			}
		}

		/// <summary>
		/// Looks up the IdDitta of an active company code. It returns 0 when the code is absent or
		/// only annulled rows exist. If several active rows share the code, ExecuteScalar returns
		/// the id from whichever row Oracle returns first.
		/// </summary>
		public int CheckFarmaciDitte(string codDitta)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdDitta FROM FarmaciDitte fd WHERE (fd.CodDitta = :CodDitta) AND (fd.Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodDitta", OracleType.Char, 4, "CodDitta"));
				cmm.Parameters[":CodDitta"].Value = codDitta;

				object result = cmm.ExecuteScalar();

				if (result != null && result != DBNull.Value)
					return Convert.ToInt32(result);
				else
					return 0;
			}
		}

		/// <summary>
		/// Soft-deletes one note code. Only an active row is flagged, and a second call returns 0.
		/// </summary>
		public int AnnullaFarmaciNote(FarmaciNote nota)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciNote SET Annullato = -1 , DataAgg = :DataAgg WHERE (CodNota = :CodNota) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":CodNota", OracleType.Char, 2, "CodNota"));
				cmm.Parameters[":DataAgg"].Value = (object)nota.DataAgg ?? DBNull.Value;
				cmm.Parameters[":CodNota"].Value = nota.CodNota;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts a note code, treating a duplicate primary key as success with a return value of
		/// 1. Other Oracle errors are rethrown.
		/// </summary>
		public int InserisciFarmaciNote(FarmaciNote nota)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO FarmaciNote (CodNota, Descrizione, DataAgg, Annullato) VALUES (:CodNota, :Descrizione, :DataAgg, :Annullato)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":CodNota", OracleType.Char, 2, "CodNota"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 300, "Descrizione"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
					cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));

					cmm.Parameters[":CodNota"].Value = nota.CodNota;
					cmm.Parameters[":Descrizione"].Value = nota.Descrizione;
					cmm.Parameters[":DataAgg"].Value = (object)nota.DataAgg ?? DBNull.Value;
					cmm.Parameters[":Annullato"].Value = nota.Annullato;


					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Unlike the ATC, company and PA updates, this one also requires Annullato = 0. A note
		/// already flagged -1 is never changed or reactivated here, and the call returns 0 for it.
		/// </summary>
		public int AggiornaFarmaciNote(FarmaciNote nota)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciNote SET Descrizione = :Descrizione, DataAgg = :DataAgg, Annullato = :Annullato WHERE (CodNota = :CodNota) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 300, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":CodNota", OracleType.Char, 2, "CodNota"));

				cmm.Parameters[":Descrizione"].Value = nota.Descrizione;
				cmm.Parameters[":DataAgg"].Value = (object)nota.DataAgg ?? DBNull.Value;
				cmm.Parameters[":Annullato"].Value = nota.Annullato;
				cmm.Parameters[":CodNota"].Value = nota.CodNota;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Soft-deletes one PA code by flagging Annullato = -1 on its active row. The return value
		/// is 1 or 0.
		/// </summary>
		public int AnnullaFarmaciPA(FarmaciPA fpa)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciPA SET Annullato = -1 , DataAgg = :DataAgg WHERE (CodPA = :CodPA) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));
				cmm.Parameters[":DataAgg"].Value = (object)fpa.DataAgg ?? DBNull.Value;
				cmm.Parameters[":CodPA"].Value = fpa.CodPA;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts a PA code, returning 1 on a duplicate primary key just as a normal single-row
		/// insert would.
		/// </summary>
		public int InserisciFarmaciPA(FarmaciPA fpa)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO FarmaciPA (CodPA, Descrizione, DataAgg, Annullato) VALUES (:CodPA, :Descrizione, :DataAgg, :Annullato)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 200, "Descrizione"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
					cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));

					cmm.Parameters[":CodPA"].Value = fpa.CodPA;
					cmm.Parameters[":Descrizione"].Value = fpa.Descrizione;
					cmm.Parameters[":DataAgg"].Value = (object)fpa.DataAgg ?? DBNull.Value;
					cmm.Parameters[":Annullato"].Value = fpa.Annullato;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Overwrites the description, date and Annullato of one PA code in any state. Passing 0
		/// reactivates a flagged row.
		/// </summary>
		public int AggiornaFarmaciPA(FarmaciPA fpa)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciPA SET Descrizione = :Descrizione, DataAgg = :DataAgg, Annullato = :Annullato WHERE (CodPA = :CodPA)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 200, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));

				cmm.Parameters[":Descrizione"].Value = fpa.Descrizione;
				cmm.Parameters[":DataAgg"].Value = (object)fpa.DataAgg ?? DBNull.Value;
				cmm.Parameters[":Annullato"].Value = fpa.Annullato;
				cmm.Parameters[":CodPA"].Value = fpa.CodPA;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Soft-deletes one drug by flagging its active row and also stamps DataInputAgg with the
		/// server time. That column must already exist, since CreaCampoDataInputAgg adds it.
		/// </summary>
		public int AnnullaFarmaci(Farmaci farmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// SYSTIMESTAMP is evaluated by the database, so DataInputAgg records server time
				// rather than the client clock, while DataAgg carries the caller's value.
				strSql = "UPDATE Farmaci SET Annullato = -1 , DataAgg = :DataAgg, DataInputAgg = SYSTIMESTAMP WHERE (Codice = :Codice) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.Char, 13, "Codice"));
				cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
				cmm.Parameters[":Codice"].Value = farmaco.Codice;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts one drug row, with DataInputAgg set to server time. A duplicate Codice returns 1
		/// instead of throwing. The optional fields map null to SQL NULL, while Codice,
		/// Descrizione, IdFarm and Annullato are bound as given.
		/// </summary>
		public int InserisciFarmaci(Farmaci farmaco)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO Farmaci (Codice, Descrizione, Prezzo, Commercio, Classe, CodPA, CodDittaProd, CodNote, CodiceATC, IdFarm, Annullato, DataAgg, CodGE, DataInputAgg) VALUES (:Codice, :Descrizione, :Prezzo, :Commercio, :Classe, :CodPA, :CodDittaProd, :CodNote, :CodiceATC, :IdFarm, :Annullato, :DataAgg, :CodGE, SYSTIMESTAMP)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.Char, 13, "Codice"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 50, "Descrizione"));
					cmm.Parameters.Add(new OracleParameter(":Prezzo", OracleType.Float, 8, "Prezzo"));
					cmm.Parameters.Add(new OracleParameter(":Commercio", OracleType.Char, 1, "Commercio"));
					cmm.Parameters.Add(new OracleParameter(":Classe", OracleType.Char, 2, "Classe"));
					cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));
					cmm.Parameters.Add(new OracleParameter(":CodDittaProd", OracleType.Char, 4, "CodDittaProd"));
					cmm.Parameters.Add(new OracleParameter(":CodNote", OracleType.Char, 3, "CodNote"));
					cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
					cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
					cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
					cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));

					cmm.Parameters[":Codice"].Value = farmaco.Codice;
					cmm.Parameters[":Descrizione"].Value = farmaco.Descrizione;
					// Prezzo is a nullable number, so a missing price is stored as NULL rather
					// than 0.
					cmm.Parameters[":Prezzo"].Value = farmaco.Prezzo ?? (object)DBNull.Value;
					cmm.Parameters[":Commercio"].Value = farmaco.Commercio ?? (object)DBNull.Value;
					cmm.Parameters[":Classe"].Value = farmaco.Classe ?? (object)DBNull.Value;
					cmm.Parameters[":CodPA"].Value = farmaco.CodPA ?? (object)DBNull.Value;
					cmm.Parameters[":CodDittaProd"].Value = farmaco.CodDittaProd ?? (object)DBNull.Value;
					cmm.Parameters[":CodNote"].Value = farmaco.CodNote ?? (object)DBNull.Value;
					cmm.Parameters[":CodiceATC"].Value = farmaco.CodiceATC ?? (object)DBNull.Value;
					cmm.Parameters[":IdFarm"].Value = farmaco.IdFarm;
					cmm.Parameters[":Annullato"].Value = farmaco.Annullato;
					cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
					cmm.Parameters[":CodGE"].Value = farmaco.CodGE ?? (object)DBNull.Value;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Rewrites every catalogue field of an active drug and stamps DataInputAgg. The row is
		/// matched by Codice and Annullato = 0, so an annulled drug returns 0 and stays untouched.
		/// </summary>
		public int AggiornaFarmaci(Farmaci farmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// CodGE is not in the SET list, so a value written by AggiornaFarmaciConCodGE
				// survives this update. CodGE is written only at insert time.
				strSql = "UPDATE Farmaci SET Descrizione = :Descrizione, Prezzo = :Prezzo, Commercio = :Commercio, Classe = :Classe, CodPA = :CodPA, CodDittaProd = :CodDittaProd, CodNote = :CodNote, CodiceATC = :CodiceATC, IdFarm = :IdFarm, Annullato = :Annullato, DataAgg = :DataAgg, DataInputAgg = SYSTIMESTAMP WHERE (Codice = :Codice) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 50, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":Prezzo", OracleType.Float, 8, "Prezzo"));
				cmm.Parameters.Add(new OracleParameter(":Commercio", OracleType.Char, 1, "Commercio"));
				cmm.Parameters.Add(new OracleParameter(":Classe", OracleType.Char, 2, "Classe"));
				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));
				cmm.Parameters.Add(new OracleParameter(":CodDittaProd", OracleType.Char, 4, "CodDittaProd"));
				cmm.Parameters.Add(new OracleParameter(":CodNote", OracleType.Char, 3, "CodNote"));
				cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.Char, 13, "Codice"));

				cmm.Parameters[":Descrizione"].Value = farmaco.Descrizione;
				cmm.Parameters[":Prezzo"].Value = farmaco.Prezzo ?? (object)DBNull.Value;
				cmm.Parameters[":Commercio"].Value = farmaco.Commercio ?? (object)DBNull.Value;
				cmm.Parameters[":Classe"].Value = farmaco.Classe ?? (object)DBNull.Value;
				cmm.Parameters[":CodPA"].Value = farmaco.CodPA ?? (object)DBNull.Value;
				cmm.Parameters[":CodDittaProd"].Value = farmaco.CodDittaProd ?? (object)DBNull.Value;
				cmm.Parameters[":CodNote"].Value = farmaco.CodNote ?? (object)DBNull.Value;
				cmm.Parameters[":CodiceATC"].Value = farmaco.CodiceATC ?? (object)DBNull.Value;
				cmm.Parameters[":IdFarm"].Value = farmaco.IdFarm;
				cmm.Parameters[":Annullato"].Value = farmaco.Annullato;
				cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
				cmm.Parameters[":Codice"].Value = farmaco.Codice;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts one FarmaciDiabete row keyed by IdFarm, with DataInputAgg set to server time. A
		/// duplicate IdFarm returns 1. ValMin, ValMax and ValQuantum must exist as columns, and
		/// CreaCampiDosaggioFisso_MultiDosaggio adds them.
		/// </summary>
		public int InserisciFarmaciDiabete(FarmaciDiabete farmaco)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO FarmaciDiabete (IdFarm, Descr, TipoIns, Visibile, Ordine, DescrAbbrev, CodFarmaco, PrincAttivo, VisPer, DataAgg, UM, CodPA, CodGE, ValMin, ValMax, ValQuantum, DataInputAgg) VALUES (:IdFarm, :Descr, :TipoIns, :Visibile, :Ordine, :DescrAbbrev, :CodFarmaco, :PrincAttivo, :VisPer, :DataAgg, :UM, :CodPA, :CodGE, :ValMin, :ValMax, :ValQuantum, SYSTIMESTAMP)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
					cmm.Parameters.Add(new OracleParameter(":Descr", OracleType.Char, 40, "Descr"));
					cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));
					cmm.Parameters.Add(new OracleParameter(":Visibile", OracleType.Int16, 2, "Visibile"));
					cmm.Parameters.Add(new OracleParameter(":Ordine", OracleType.Int16, 2, "Ordine"));
					cmm.Parameters.Add(new OracleParameter(":DescrAbbrev", OracleType.VarChar, 30, "DescrAbbrev"));
					cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
					cmm.Parameters.Add(new OracleParameter(":PrincAttivo", OracleType.VarChar, 200, "PrincAttivo"));
					cmm.Parameters.Add(new OracleParameter(":VisPer", OracleType.Int32, 4, "VisPer"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
					cmm.Parameters.Add(new OracleParameter(":UM", OracleType.VarChar, 5, "UM"));
					cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 7, "CodPA"));
					cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
					cmm.Parameters.Add(new OracleParameter(":ValMin", OracleType.Float, 4, "ValMin"));
					cmm.Parameters.Add(new OracleParameter(":ValMax", OracleType.Float, 4, "ValMax"));
					cmm.Parameters.Add(new OracleParameter(":ValQuantum", OracleType.Float, 4, "ValQuantum"));

					cmm.Parameters[":IdFarm"].Value = farmaco.IdFarm;
					cmm.Parameters[":Descr"].Value = farmaco.Descr;
					cmm.Parameters[":TipoIns"].Value = farmaco.TipoIns ?? (object)DBNull.Value;
					cmm.Parameters[":Visibile"].Value = farmaco.Visibile ?? (object)DBNull.Value;
					cmm.Parameters[":Ordine"].Value = farmaco.Ordine ?? (object)DBNull.Value;
					cmm.Parameters[":DescrAbbrev"].Value = farmaco.DescrAbbrev ?? (object)DBNull.Value;
					cmm.Parameters[":CodFarmaco"].Value = farmaco.CodFarmaco ?? (object)DBNull.Value;
					cmm.Parameters[":PrincAttivo"].Value = farmaco.PrincAttivo ?? (object)DBNull.Value;
					cmm.Parameters[":VisPer"].Value = farmaco.VisPer ?? (object)DBNull.Value;
					cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
					cmm.Parameters[":UM"].Value = farmaco.UM ?? (object)DBNull.Value;
					cmm.Parameters[":CodPA"].Value = farmaco.CodPA ?? (object)DBNull.Value;
					cmm.Parameters[":CodGE"].Value = farmaco.CodGE ?? (object)DBNull.Value;
					cmm.Parameters[":ValMin"].Value = farmaco.ValMin ?? (object)DBNull.Value;
					cmm.Parameters[":ValMax"].Value = farmaco.ValMax ?? (object)DBNull.Value;
					cmm.Parameters[":ValQuantum"].Value = farmaco.ValQuantum ?? (object)DBNull.Value;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Rewrites all fields of one FarmaciDiabete row by IdFarm except CodGE, and stamps
		/// DataInputAgg. There is no Annullato filter here, and 0 is returned when the id does not
		/// exist.
		/// </summary>
		public int AggiornaFarmaciDiabete(FarmaciDiabete farmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET Descr = :Descr, TipoIns = :TipoIns, Visibile = :Visibile, Ordine = :Ordine, DescrAbbrev = :DescrAbbrev, CodFarmaco = :CodFarmaco, PrincAttivo = :PrincAttivo, VisPer = :VisPer, DataAgg = :DataAgg, UM = :UM, CodPA = :CodPA, ValMin = :ValMin, ValMax = :ValMax, ValQuantum = :ValQuantum, DataInputAgg = SYSTIMESTAMP WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descr", OracleType.Char, 40, "Descr"));
				cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));
				cmm.Parameters.Add(new OracleParameter(":Visibile", OracleType.Int16, 2, "Visibile"));
				cmm.Parameters.Add(new OracleParameter(":Ordine", OracleType.Int16, 2, "Ordine"));
				cmm.Parameters.Add(new OracleParameter(":DescrAbbrev", OracleType.VarChar, 30, "DescrAbbrev"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters.Add(new OracleParameter(":PrincAttivo", OracleType.VarChar, 200, "PrincAttivo"));
				cmm.Parameters.Add(new OracleParameter(":VisPer", OracleType.Int32, 4, "VisPer"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":UM", OracleType.VarChar, 5, "UM"));
				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 7, "CodPA"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":ValMin", OracleType.Float, 4, "ValMin"));
				cmm.Parameters.Add(new OracleParameter(":ValMax", OracleType.Float, 4, "ValMax"));
				cmm.Parameters.Add(new OracleParameter(":ValQuantum", OracleType.Float, 4, "ValQuantum"));

				cmm.Parameters[":Descr"].Value = farmaco.Descr;
				cmm.Parameters[":TipoIns"].Value = farmaco.TipoIns ?? (object)DBNull.Value;
				cmm.Parameters[":Visibile"].Value = farmaco.Visibile ?? (object)DBNull.Value;
				cmm.Parameters[":Ordine"].Value = farmaco.Ordine ?? (object)DBNull.Value;
				cmm.Parameters[":DescrAbbrev"].Value = farmaco.DescrAbbrev ?? (object)DBNull.Value;
				cmm.Parameters[":CodFarmaco"].Value = farmaco.CodFarmaco ?? (object)DBNull.Value;
				cmm.Parameters[":PrincAttivo"].Value = farmaco.PrincAttivo ?? (object)DBNull.Value;
				cmm.Parameters[":VisPer"].Value = farmaco.VisPer ?? (object)DBNull.Value;
				cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
				cmm.Parameters[":UM"].Value = farmaco.UM ?? (object)DBNull.Value;
				cmm.Parameters[":CodPA"].Value = farmaco.CodPA ?? (object)DBNull.Value;
				cmm.Parameters[":IdFarm"].Value = farmaco.IdFarm;
				cmm.Parameters[":ValMin"].Value = farmaco.ValMin ?? (object)DBNull.Value;
				cmm.Parameters[":ValMax"].Value = farmaco.ValMax ?? (object)DBNull.Value;
				cmm.Parameters[":ValQuantum"].Value = farmaco.ValQuantum ?? (object)DBNull.Value;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Narrow overload: it changes only Descr and CodFarmaco of one row and stamps
		/// DataInputAgg, leaving every other column as it was.
		/// </summary>
		public int AggiornaFarmaciDiabete(int idFarm, string descr, string codFarmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET Descr = :Descr, CodFarmaco = :CodFarmaco, DataInputAgg = SYSTIMESTAMP WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descr", OracleType.Char, 40, "Descr"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));

				cmm.Parameters[":Descr"].Value = descr;
				cmm.Parameters[":CodFarmaco"].Value = codFarmaco;
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Narrow overload: it sets only DataAgg. DataInputAgg is not touched, so this change does
		/// not show up as a new input time.
		/// </summary>
		public int AggiornaFarmaciDiabete(int idFarm, DateTime? dataAgg)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET DataAgg = :DataAgg WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));

				cmm.Parameters[":DataAgg"].Value = (object)dataAgg ?? DBNull.Value;
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Unlike the other Annulla methods, this one deletes the type row outright instead of
		/// flagging it. It returns 1 or 0 depending on whether TipoIns existed.
		/// </summary>
		public int AnnullaFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "DELETE FROM FarmaciDiabeteTipi WHERE (TipoIns = :TipoIns)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));
				cmm.Parameters[":TipoIns"].Value = tipo.TipoIns;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts one insulin type, keyed by TipoIns. A duplicate returns 1, and the optional text
		/// and date fields map null to SQL NULL.
		/// </summary>
		public int InserisciFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO FarmaciDiabeteTipi (TipoIns, Descrizione, Condizione, codATC, DataAgg) VALUES (:TipoIns, :Descrizione, :Condizione, :codATC, :DataAgg)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.Char, 50, "Descrizione"));
					cmm.Parameters.Add(new OracleParameter(":Condizione", OracleType.Char, 50, "Condizione"));
					cmm.Parameters.Add(new OracleParameter(":codATC", OracleType.Char, 7, "codATC"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));

					cmm.Parameters[":TipoIns"].Value = tipo.TipoIns;
					cmm.Parameters[":Descrizione"].Value = tipo.Descrizione ?? (object)DBNull.Value;
					cmm.Parameters[":Condizione"].Value = tipo.Condizione ?? (object)DBNull.Value;
					cmm.Parameters[":codATC"].Value = tipo.codATC ?? (object)DBNull.Value;
					cmm.Parameters[":DataAgg"].Value = tipo.DataAgg ?? (object)DBNull.Value;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Overwrites the description, condition, ATC code and date of one type. It returns 0 when
		/// TipoIns is unknown, and it does not insert.
		/// </summary>
		public int AggiornaFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabeteTipi SET Descrizione = :Descrizione, Condizione = :Condizione, CodATC = :CodATC, DataAgg = :DataAgg WHERE (TipoIns = :TipoIns)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.Char, 50, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":Condizione", OracleType.Char, 50, "Condizione"));
				cmm.Parameters.Add(new OracleParameter(":codATC", OracleType.Char, 7, "codATC"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));

				cmm.Parameters[":Descrizione"].Value = (object)tipo.Descrizione ?? DBNull.Value;
				cmm.Parameters[":Condizione"].Value = (object)tipo.Condizione ?? DBNull.Value;
				cmm.Parameters[":codATC"].Value = (object)tipo.codATC ?? DBNull.Value;
				cmm.Parameters[":DataAgg"].Value = (object)tipo.DataAgg ?? DBNull.Value;
				cmm.Parameters[":TipoIns"].Value = tipo.TipoIns;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Soft-deletes a diabetes supply by IdProdotto. Only an active row is flagged.
		/// </summary>
		public int AnnullaPresidiDiabete(PresidiDiabete presidio)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE PresidiDiabete SET Annullato = -1, DataAgg = :DataAgg WHERE (IdProdotto = :IdProdotto) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":IdProdotto", OracleType.Int32, 4, "IdProdotto"));

				cmm.Parameters[":DataAgg"].Value = (object)presidio.DataAgg ?? DBNull.Value;
				cmm.Parameters[":IdProdotto"].Value = presidio.IdProdotto;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts a diabetes supply. A duplicate IdProdotto returns 1. Unlike most inserts,
		/// Annullato here is nullable and may be stored as NULL.
		/// </summary>
		public int InserisciPresidiDiabete(PresidiDiabete presidio)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO PresidiDiabete (IdProdotto, Descrizione, Visibile, Prezzo, Codice, Confezione, CodiceATC, Commercio, Annullato, DataAgg, CodFarmaco, CodDittaProd) VALUES (:IdProdotto, :Descrizione, :Visibile, :Prezzo, :Codice, :Confezione, :CodiceATC, :Commercio, :Annullato, :DataAgg, :CodFarmaco, :CodDittaProd)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":IdProdotto", OracleType.Int32, 4, "IdProdotto"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 50, "Descrizione"));
					cmm.Parameters.Add(new OracleParameter(":Visibile", OracleType.Int16, 2, "Visibile"));
					cmm.Parameters.Add(new OracleParameter(":Prezzo", OracleType.Float, 8, "Prezzo"));
					cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.VarChar, 20, "Codice"));
					cmm.Parameters.Add(new OracleParameter(":Confezione", OracleType.Int16, 2, "Confezione"));
					cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
					cmm.Parameters.Add(new OracleParameter(":Commercio", OracleType.Char, 1, "Commercio"));
					cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
					cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
					cmm.Parameters.Add(new OracleParameter(":CodDittaProd", OracleType.Char, 4, "CodDittaProd"));

					cmm.Parameters[":IdProdotto"].Value = presidio.IdProdotto;
					cmm.Parameters[":Descrizione"].Value = presidio.Descrizione;
					cmm.Parameters[":Visibile"].Value = presidio.Visibile ?? (object)DBNull.Value;
					cmm.Parameters[":Prezzo"].Value = presidio.Prezzo ?? (object)DBNull.Value;
					cmm.Parameters[":Codice"].Value = presidio.Codice ?? (object)DBNull.Value;
					cmm.Parameters[":Confezione"].Value = presidio.Confezione ?? (object)DBNull.Value;
					cmm.Parameters[":CodiceATC"].Value = presidio.CodiceATC ?? (object)DBNull.Value;
					cmm.Parameters[":Commercio"].Value = presidio.Commercio ?? (object)DBNull.Value;
					cmm.Parameters[":Annullato"].Value = presidio.Annullato ?? (object)DBNull.Value;
					cmm.Parameters[":DataAgg"].Value = (object)presidio.DataAgg ?? DBNull.Value;
					cmm.Parameters[":CodFarmaco"].Value = presidio.CodFarmaco ?? (object)DBNull.Value;
					cmm.Parameters[":CodDittaProd"].Value = presidio.CodDittaProd ?? (object)DBNull.Value;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Overwrites every field of one supply by IdProdotto in any Annullato state, so a flagged
		/// row can be reactivated by passing 0.
		/// </summary>
		public int AggiornaPresidiDiabete(PresidiDiabete presidio)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE PresidiDiabete SET Descrizione = :Descrizione, Visibile = :Visibile, Prezzo = :Prezzo, Codice = :Codice, Confezione = :Confezione, CodiceATC = :CodiceATC, Commercio = :Commercio, Annullato = :Annullato, DataAgg = :DataAgg, CodFarmaco = :CodFarmaco, CodDittaProd = :CodDittaProd WHERE (IdProdotto = :IdProdotto)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 50, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":Visibile", OracleType.Int16, 2, "Visibile"));
				cmm.Parameters.Add(new OracleParameter(":Prezzo", OracleType.Float, 8, "Prezzo"));
				cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.VarChar, 20, "Codice"));
				cmm.Parameters.Add(new OracleParameter(":Confezione", OracleType.Int16, 2, "Confezione"));
				cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
				cmm.Parameters.Add(new OracleParameter(":Commercio", OracleType.Char, 1, "Commercio"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters.Add(new OracleParameter(":CodDittaProd", OracleType.Char, 4, "CodDittaProd"));
				cmm.Parameters.Add(new OracleParameter(":IdProdotto", OracleType.Int32, 4, "IdProdotto"));

				cmm.Parameters[":Descrizione"].Value = presidio.Descrizione;
				cmm.Parameters[":Visibile"].Value = presidio.Visibile ?? (object)DBNull.Value;
				cmm.Parameters[":Prezzo"].Value = presidio.Prezzo ?? (object)DBNull.Value;
				cmm.Parameters[":Codice"].Value = presidio.Codice ?? (object)DBNull.Value;
				cmm.Parameters[":Confezione"].Value = presidio.Confezione ?? (object)DBNull.Value;
				cmm.Parameters[":CodiceATC"].Value = presidio.CodiceATC ?? (object)DBNull.Value;
				cmm.Parameters[":Commercio"].Value = presidio.Commercio ?? (object)DBNull.Value;
				cmm.Parameters[":Annullato"].Value = presidio.Annullato ?? (object)DBNull.Value;
				cmm.Parameters[":DataAgg"].Value = (object)presidio.DataAgg ?? DBNull.Value;
				cmm.Parameters[":CodFarmaco"].Value = presidio.CodFarmaco ?? (object)DBNull.Value;
				cmm.Parameters[":CodDittaProd"].Value = presidio.CodDittaProd ?? (object)DBNull.Value;
				cmm.Parameters[":IdProdotto"].Value = presidio.IdProdotto;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns a reader over the FarmaciDiabete rows whose drug code appears, as a new row of
		/// the given update, with Commercio 'N' in AggFarmaciDati. The caller owns the reader and
		/// must close it.
		/// </summary>
		public DbDataReader GetInsulineNonInCommercio(int idAggiornamento)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdFarm, fd.Descr, fd.TipoIns, fd.Visibile, fd.Ordine, fd.DescrAbbrev, fd.CodFarmaco, fd.PrincAttivo, fd.VisPer, fd.DataAgg, fd.InEsaurimento, fd.UM, fd.CodPA, fd.CodGE ";
				strSql += "FROM FarmaciDiabete fd ";
				// Both sides are RTRIMmed because the codes are CHAR columns that Oracle pads with
				// blanks, so '123' and '123' followed by ten spaces compare equal after trimming.
				strSql += "WHERE (RTRIM(fd.CodFarmaco) IN ";
				strSql += "    (SELECT DISTINCT(RTRIM(Codice)) ";
				strSql += "    FROM AggFarmaciDati ";
				// UPPER lets 'n' and 'N' match alike. IsNew = 1 restricts the match to rows marked
				// as new within this update.
				strSql += "    WHERE UPPER(Commercio) = 'N' AND IdAggiornamento = :IdAggiornamento AND IsNew = 1";
				strSql += ") )";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdAggiornamento", OracleType.Int32, 4, "IdAggiornamento"));
				cmm.Parameters[":IdAggiornamento"].Value = idAggiornamento;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Sets ExtraInfo to 2 on the AggFarmaciDiabeteDati rows of one drug within one update.
		/// GetFarmaciDiabetePerLogAggiornamento later selects rows whose ExtraInfo is 1 or 2.
		/// </summary>
		public int AggiornaInsulinaNonInCommercio(int idFarm, int idAggiornamento)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE AggFarmaciDiabeteDati SET ExtraInfo = 2 WHERE (IdFarm = :IdFarm) AND (IdAggiornamento = :IdAggiornamento)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":IdAggiornamento", OracleType.Int32, 4, "IdAggiornamento"));
				cmm.Parameters[":IdFarm"].Value = idFarm;
				cmm.Parameters[":IdAggiornamento"].Value = idAggiornamento;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Hides every FarmaciDiabete row whose code matches a Farmaci row with Commercio 'N',
		/// setting both Visibile and VisPer to 0. It works on the whole table, not on one update,
		/// and returns the number of rows changed.
		/// </summary>
		public int AggiornaInsulineNonInCommercio()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET Visibile = 0, VisPer = 0 WHERE (RTRIM(CodFarmaco) IN ";
				strSql += "    (SELECT RTRIM(Codice) ";
				strSql += "    FROM Farmaci ";
				strSql += "    WHERE UPPER(Commercio) = 'N'";
				strSql += ") )";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Soft-deletes one equivalence-group code by flagging its active row.
		/// </summary>
		public int AnnullaFarmaciGE(FarmaciGE farmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciGE SET Annullato = -1 , DataAgg = :DataAgg WHERE (CodGE = :CodGE) AND (Annullato = 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
				cmm.Parameters[":CodGE"].Value = farmaco.CodGE;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts one FarmaciGE row. A duplicate CodGE returns 1.
		/// </summary>
		public int InserisciFarmaciGE(FarmaciGE farmaco)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO FarmaciGE (CodGE, Descrizione, DescrizioneEstesa, DataAgg, Annullato, IdGE) VALUES (:CodGE, :Descrizione, :DescrizioneEstesa, :DataAgg, :Annullato, :IdGE)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 50, "Descrizione"));
					cmm.Parameters.Add(new OracleParameter(":DescrizioneEstesa", OracleType.VarChar, 200, "DescrizioneEstesa"));
					cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
					cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
					cmm.Parameters.Add(new OracleParameter(":IdGE", OracleType.Int32, 4, "IdGE"));

					cmm.Parameters[":CodGE"].Value = farmaco.CodGE;
					cmm.Parameters[":Descrizione"].Value = farmaco.Descrizione;
					cmm.Parameters[":DescrizioneEstesa"].Value = farmaco.DescrizioneEstesa;
					cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
					cmm.Parameters[":Annullato"].Value = farmaco.Annullato;
					cmm.Parameters[":IdGE"].Value = farmaco.IdGE;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Overwrites the descriptions, date, Annullato and IdGE of one group by CodGE, whatever
		/// its current state.
		/// </summary>
		public int AggiornaFarmaciGE(FarmaciGE farmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciGE SET Descrizione = :Descrizione, DescrizioneEstesa = :DescrizioneEstesa, DataAgg = :DataAgg, Annullato = :Annullato, IdGE = :IdGE WHERE (CodGE = :CodGE)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 50, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":DescrizioneEstesa", OracleType.VarChar, 200, "DescrizioneEstesa"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":IdGE", OracleType.Int32, 4, "IdGE"));
				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));

				cmm.Parameters[":Descrizione"].Value = farmaco.Descrizione;
				cmm.Parameters[":DescrizioneEstesa"].Value = farmaco.DescrizioneEstesa;
				cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
				cmm.Parameters[":Annullato"].Value = farmaco.Annullato;
				cmm.Parameters[":IdGE"].Value = farmaco.IdGE;
				cmm.Parameters[":CodGE"].Value = farmaco.CodGE;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Deletes a group row only if it is already flagged Annullato = -1. An active group
		/// returns 0 and stays.
		/// </summary>
		public int EliminaFarmaciGE(string codGE)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "DELETE FROM FarmaciGE WHERE (CodGE = :CodGE) AND (Annullato = -1)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters[":CodGE"].Value = codGE;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Writes CodGE onto one drug, matched exactly on the padded CHAR Codice. It is the only
		/// statement that changes CodGE on an existing Farmaci row.
		/// </summary>
		public int AggiornaFarmaciConCodGE(string codGe, string codice)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE Farmaci SET CodGE = :CodGE WHERE (Codice = :Codice)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.Char, 13, "Codice"));
				cmm.Parameters[":CodGE"].Value = codGe;
				cmm.Parameters[":Codice"].Value = codice;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Fills the ATC code of the drug whose code is "GE_" followed by codGe, and only when that
		/// drug has no ATC yet. An ATC already present is never overwritten.
		/// </summary>
		public int AggiornaATC_GE(string codGe, string codFarmaco, string codATC)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// RTRIM strips the CHAR padding from Codice, so it can be compared with the
				// unpadded parameter value built below.
				strSql = "UPDATE Farmaci SET CodiceATC = :CodATC WHERE (RTRIM(Codice) = :CodFarmaco) AND (CodiceATC IS NULL OR RTRIM(CodiceATC)='')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodATC", OracleType.VarChar, 7, "CodATC"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters[":CodATC"].Value = codATC;
				// The target code is built rather than taken from codFarmaco. For example, codGe
				// "123" matches the drug whose trimmed Codice is "GE_123".
				cmm.Parameters[":CodFarmaco"].Value = "GE_" + codGe;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Sets CodPA, CodNote and Classe together on the "GE_" plus codGe drug, but only while its
		/// CodPA is still empty. Once CodPA is filled, later calls change nothing, including the
		/// note and class.
		/// </summary>
		public int AggiornaPA_GE(string codGe, string codFarmaco, string codPA, string codNote, string Classe)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE Farmaci SET CodPA = :CodPA, CodNote=:CodNote, Classe=:Classe WHERE (RTRIM(Codice) = :CodFarmaco) AND (CodPA IS NULL OR RTRIM(CodPA)='')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.VarChar, 7, "CodPA"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters.Add(new OracleParameter(":CodNote", OracleType.Char, 3, "CodNote"));
				cmm.Parameters.Add(new OracleParameter(":Classe", OracleType.Char, 2, "Classe"));
				cmm.Parameters[":CodPA"].Value = codPA;
				cmm.Parameters[":CodFarmaco"].Value = "GE_" + codGe;
				cmm.Parameters[":CodNote"].Value = codNote;
				cmm.Parameters[":Classe"].Value = Classe;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Overwrites the ATC code of one drug by Codice unconditionally, even when one is already
		/// set. This differs from AggiornaATC_GE, which only fills empty values.
		/// </summary>
		public int AggiornaPA_Atc_Multipli(string codATC, string codice)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE Farmaci SET CodiceATC = :codATC WHERE (Codice = :Codice)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":codATC", OracleType.Char, 7, "codATC"));
				cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.Char, 13, "Codice"));
				cmm.Parameters[":codATC"].Value = codATC;
				cmm.Parameters[":Codice"].Value = codice;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Writes CodGE onto every FarmaciDiabete row carrying the given CodFarmaco. It may change
		/// several rows, and the return value is their count.
		/// </summary>
		public int AggiornaFarmaciDiabeteConCodGE(string codGe, string codFarmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET CodGE = :CodGE WHERE (CodFarmaco = :CodFarmaco)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters[":CodGE"].Value = codGe;
				cmm.Parameters[":CodFarmaco"].Value = codFarmaco;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Lists FarmaciGE groups that are referenced by CodGE from FarmaciDiabete but have no
		/// FarmaciDiabete row whose IdFarm equals the negated IdGE. The results are ordered by
		/// IdGE.
		/// </summary>
		public DbDataReader GetListaFarmaciGEMancantiInFarmaciDiabete()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fge.CodGE, fge.Descrizione, fge.DataAgg, fge.Annullato, fge.IdGE, fd.UM ";
				strSql += "FROM FarmaciGE fge INNER JOIN FarmaciDiabete fd ON fd.CodGE = fge.CodGE ";
				strSql += "WHERE fge.IdGE IN ";
				strSql += "(";
				strSql += "    SELECT IdGE FROM FarmaciGE ";
				strSql += "    WHERE CodGE IN ";
				strSql += "    ( ";
				strSql += "        SELECT DISTINCT CodGE ";
				strSql += "        FROM FarmaciDiabete ";
				strSql += "        WHERE (CodGE IS NOT NULL) OR (RTRIM(CodGE) <> '') " + '\t' + "   ";
				strSql += "    ) ";
				strSql += ") ";
				// The id convention compared here is a negative IdFarm. For example, group IdGE 42
				// counts as present only if a FarmaciDiabete row has IdFarm -42.
				strSql += "AND -fge.IdGE NOT IN ";
				strSql += "(";
				strSql += "     SELECT IdFarm ";
				strSql += "     FROM FarmaciDiabete ";
				strSql += ") ";
				// The join yields one row per matching FarmaciDiabete record. Grouping on every
				// selected column collapses these to one row per group and unit of measure.
				strSql += "GROUP BY fge.CodGE, fge.Descrizione, fge.DataAgg, fge.Annullato, fge.IdGE, fd.UM ";
				strSql += "ORDER BY fge.IdGE";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns IdFarm and CodPA of drugs coded with a PA prefix that lack an ATC code,
		/// excluding IdFarm 0.
		/// </summary>
		public DbDataReader GetListaFarmaciPASenzaCodiceATC()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT f.IdFarm, f.CodPA ";
				strSql += "FROM Farmaci f ";
				// In LIKE the underscore matches any single character, so 'PA_%' matches any code
				// of at least three characters starting with PA, not only those with a literal
				// underscore.
				strSql += "WHERE (f.Codice LIKE 'PA_%') AND (f.CodiceATC IS NULL OR RTRIM(f.CodiceATC) = '') AND (f.IdFarm <> 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Finds an ATC code for a PA code by looking at the ordinary drugs that share it and
		/// already have an ATC code. It returns null when none do.
		/// </summary>
		public string GetCodiceATCFarmaciDaCodPA(string codPA)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT f.CodiceATC ";
				strSql += "FROM Farmaci f ";
				strSql += "WHERE (f.CodPA = :CodPA) AND (f.Codice NOT LIKE 'PA_%') AND (f.CodiceATC IS NOT NULL AND RTRIM(f.CodiceATC) <> '') ";
				strSql += "ORDER BY f.CodiceATC";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));
				cmm.Parameters[":CodPA"].Value = codPA;

				// ExecuteScalar reads only the first row, and the ORDER BY makes that the
				// alphabetically smallest code. For example, with 'B02' and 'A01' present, it
				// returns 'A01'.
				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return obj.ToString();
				else
					return null;
			}
		}

		/// <summary>
		/// Returns IdFarm and CodGE of drugs with a GE prefix that lack an ATC code. The same LIKE
		/// wildcard rule as for 'PA_%' applies.
		/// </summary>
		public DbDataReader GetListaFarmaciGESenzaCodiceATC()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT f.IdFarm, f.CodGE ";
				strSql += "FROM Farmaci f ";
				strSql += "WHERE (f.Codice LIKE 'GE_%') AND (f.CodiceATC IS NULL OR RTRIM(f.CodiceATC) = '')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Finds an ATC code for a group by looking at the ordinary drugs carrying that CodGE. It
		/// returns the smallest such code, or null when none has one.
		/// </summary>
		public string GetCodiceATCFarmaciDaCodGE(string codGE)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT f.CodiceATC ";
				strSql += "FROM Farmaci f ";
				strSql += "WHERE (f.CodGE = :CodGE) AND (f.Codice NOT LIKE 'GE_%') AND (f.CodiceATC IS NOT NULL AND RTRIM(f.CodiceATC) <> '') ";
				strSql += "ORDER BY f.CodiceATC";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters[":CodGE"].Value = codGE;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return obj.ToString();
				else
					return null;
			}
		}

		/// <summary>
		/// Sets the ATC code of every Farmaci row with the given IdFarm, overwriting any value
		/// already there.
		/// </summary>
		public int AggiornaCodiceATCFarmaci(string codiceATC, int idFarm)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE Farmaci SET CodiceATC = :CodiceATC WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":CodiceATC"].Value = codiceATC;
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns IdFarm and CodGE of drugs with a GE prefix whose CodPA is still empty. These are
		/// the rows that GetCodPAFarmacoDaCodGE and AggiornaCodPAFarmaci can fill.
		/// </summary>
		public DbDataReader GetListaFarmaciGESenzaCodPA()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT f.IdFarm, f.CodGE ";
				strSql += "FROM Farmaci f ";
				strSql += "WHERE (f.Codice LIKE 'GE_%') AND (f.CodPA IS NULL OR RTRIM(f.CodPA) = '')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Reads CodPA, Classe and CodNote from the first ordinary drug in the group that has a
		/// CodPA, ordered by CodPA. All three outputs stay null when no such drug exists.
		/// </summary>
		public void GetCodPAFarmacoDaCodGE(string codGE, out string codPa, out string classe, out string codNote)
		{
			// The out parameters are set to null before any query, so a caller always receives
			// defined values even if the reader returns no rows.
			codPa = null;
			classe = null;
			codNote = null;

			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT f.CodPA, f.Classe, f.CodNote ";
				strSql += "FROM Farmaci f ";
				strSql += "WHERE (f.CodGE = :CodGE) AND (f.Codice NOT LIKE 'GE_%') AND (f.CodPA IS NOT NULL AND RTRIM(f.CodPA) <> '') ";
				strSql += "ORDER BY f.CodPA";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters[":CodGE"].Value = codGE;

				using (DbDataReader dr = cmm.ExecuteReader())
				{
					// Only the first row is read, so with several candidates the smallest CodPA
					// wins and Classe and CodNote come from that same row.
					if (dr.HasRows)
					{
						dr.Read();

						// Each value is trimmed because the CHAR columns come back blank-padded.
						// For example, a two-character Classe stored in CHAR(2) as 'A ' comes back
						// as 'A'.
						if (dr["CodPA"] != DBNull.Value)
							codPa = dr["CodPA"].ToString().Trim();
						if (dr["Classe"] != DBNull.Value)
							classe = dr["Classe"].ToString().Trim();
						if (dr["CodNote"] != DBNull.Value)
							codNote = dr["CodNote"].ToString().Trim();
					}
				}
			}
		}

		/// <summary>
		/// Builds an UPDATE that sets only the non-blank arguments on the drug with the given
		/// IdFarm. A null, empty or whitespace value leaves its column unchanged.
		/// </summary>
		public int AggiornaCodPAFarmaci(string codPa, string classe, string codNote, int idFarm)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = "UPDATE Farmaci SET ";

				// parametri collects the SET fragments in a fixed order. Callers must pass at
				// least one non-blank value; with none, the SET list is empty.
				List<string> parametri = new List<string>();
				if (!string.IsNullOrWhiteSpace(codPa))
				{
					parametri.Add("CodPA = :CodPA");
					cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));
					cmm.Parameters[":CodPA"].Value = codPa;
				}
				if (!string.IsNullOrWhiteSpace(classe))
				{
					parametri.Add("Classe = :Classe");
					cmm.Parameters.Add(new OracleParameter(":Classe", OracleType.Char, 2, "Classe"));
					cmm.Parameters[":Classe"].Value = classe;
				}
				if (!string.IsNullOrWhiteSpace(codNote))
				{
					parametri.Add("CodNote = :CodNote");
					cmm.Parameters.Add(new OracleParameter(":CodNote", OracleType.Char, 3, "CodNote"));
					cmm.Parameters[":CodNote"].Value = codNote;
				}
				// For example, codPa "ABC123", blank classe and codNote "N1" give "UPDATE Farmaci
				// SET CodPA = :CodPA, CodNote = :CodNote WHERE (IdFarm = :IdFarm)".
				strSql += String.Join(", ", parametri.ToArray());

				strSql += " WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				// The IdFarm parameter is added after the optional ones. OracleClient binds by
				// name, so the order does not matter.
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns FarmaciDiabete rows below the IdFarm threshold whose CodPA is still empty.
		/// GetCodPAFarmacoDiabeteDaCodGE and AggiornaCodPAFarmaciDiabete can fill them.
		/// </summary>
		public DbDataReader GetListaFarmaciDiabeteGESenzaCodPA()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdFarm, fd.CodGE ";
				strSql += "FROM FarmaciDiabete fd ";
				// The comparison is strict, so a row with IdFarm equal to -10000000 is not listed.
				strSql += "WHERE (fd.IdFarm < -10000000) AND (fd.CodPA IS NULL OR RTRIM(fd.CodPA) = '')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Reads CodPA and PrincAttivo from the first positive-IdFarm FarmaciDiabete row in the
		/// group that has a CodPA, ordered by CodPA. Both outputs stay null when there is none.
		/// </summary>
		public void GetCodPAFarmacoDiabeteDaCodGE(string codGE, out string codPa, out string princAttivo)
		{
			codPa = null;
			princAttivo = null;

			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.CodPA, fd.PrincAttivo ";
				strSql += "FROM FarmaciDiabete fd ";
				// IdFarm > 0 excludes the negative-id rows, so values are copied only from rows in
				// the positive range.
				strSql += "WHERE (fd.CodGE = :CodGE) AND (fd.IdFarm > 0) AND (fd.CodPA IS NOT NULL AND RTRIM(fd.CodPA) <> '') ";
				strSql += "ORDER BY fd.CodPA";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters[":CodGE"].Value = codGE;

				using (DbDataReader dr = cmm.ExecuteReader())
				{
					if (dr.HasRows)
					{
						dr.Read();

						if (dr["CodPA"] != DBNull.Value)
							codPa = dr["CodPA"].ToString().Trim();
						if (dr["PrincAttivo"] != DBNull.Value)
							princAttivo = dr["PrincAttivo"].ToString().Trim();
					}
				}
			}
		}

		/// <summary>
		/// Same dynamic-SET pattern as AggiornaCodPAFarmaci, on FarmaciDiabete. Blank arguments are
		/// left out, and at least one of the two must be non-blank for the SET list to be
		/// non-empty.
		/// </summary>
		public int AggiornaCodPAFarmaciDiabete(string codPa, string princAttivo, int idFarm)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = "UPDATE FarmaciDiabete SET ";

				List<string> parametri = new List<string>();
				if (!string.IsNullOrWhiteSpace(codPa))
				{
					parametri.Add("CodPA = :CodPA");
					cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 7, "CodPA"));
					cmm.Parameters[":CodPA"].Value = codPa;
				}
				if (!string.IsNullOrWhiteSpace(princAttivo))
				{
					parametri.Add("PrincAttivo = :PrincAttivo");
					cmm.Parameters.Add(new OracleParameter(":PrincAttivo", OracleType.VarChar, 200, "PrincAttivo"));
					cmm.Parameters[":PrincAttivo"].Value = princAttivo;
				}
				strSql += String.Join(", ", parametri.ToArray());

				strSql += " WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns true when Farmaci has a CodGruppoEquivalenza column. That column decides whether
		/// GetFarmaco may be asked for it and whether the group-equivalence methods below can run.
		/// </summary>
		public bool CheckModuloDema()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// The table and column names are upper case because Oracle stores unquoted
				// identifiers that way in its data dictionary. The query sees only tables owned by
				// the connected user.
				strSql = "SELECT COLUMN_ID FROM USER_TAB_COLUMNS WHERE (TABLE_NAME = 'FARMACI') AND (COLUMN_NAME = 'CODGRUPPOEQUIVALENZA')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Clears CodGruppoEquivalenza on every Farmaci row. This works as a reset before
		/// AggiornaCodGruppoEquivalenza writes fresh values, and it returns the number of rows in
		/// the table.
		/// </summary>
		public int AnnullaCodGruppoEquivalenza()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE Farmaci SET CodGruppoEquivalenza = NULL";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Writes the group code onto one drug, matched exactly on Codice.
		/// </summary>
		public int AggiornaCodGruppoEquivalenza(string codGE, string codProdotto)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE Farmaci SET CodGruppoEquivalenza = :CodGruppoEquivalenza WHERE (Codice = :Codice)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodGruppoEquivalenza", OracleType.VarChar, 10, "CodGruppoEquivalenza"));
				cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.Char, 13, "Codice"));
				cmm.Parameters[":CodGruppoEquivalenza"].Value = codGE;
				cmm.Parameters[":Codice"].Value = codProdotto;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Deletes every row of FarmaciGruppoEquivalenza and returns how many there were.
		/// </summary>
		public int CancellaFarmaciGruppoEquivalenza()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "DELETE FROM FarmaciGruppoEquivalenza";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Inserts one group-equivalence row. A duplicate code returns 1, so reloading after a
		/// partial failure does not stop on rows already present.
		/// </summary>
		public int InserisciFarmaciGruppoEquivalenza(FarmaciGruppoEquivalenza farmaco)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "INSERT INTO FarmaciGruppoEquivalenza (CodGruppoEquivalenza, DescrizioneBreve, Descrizione) VALUES (:CodGruppoEquivalenza, :DescrizioneBreve, :Descrizione)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":CodGruppoEquivalenza", OracleType.VarChar, 10, "CodGruppoEquivalenza"));
					cmm.Parameters.Add(new OracleParameter(":DescrizioneBreve", OracleType.VarChar, 50, "DescrizioneBreve"));
					cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 200, "Descrizione"));

					cmm.Parameters[":CodGruppoEquivalenza"].Value = farmaco.CodGruppoEquivalenza;
					cmm.Parameters[":DescrizioneBreve"].Value = farmaco.DescrizioneBreve;
					cmm.Parameters[":Descrizione"].Value = farmaco.Descrizione;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Reads the module setting stored under IdFunzione 218 and reports whether its IdScelta
		/// equals -1. It returns false when the setting is missing or NULL.
		/// </summary>
		public bool CheckImpostazioniModuliGE()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT im.IdScelta FROM ImpostazioniModuli im WHERE (im.IdFunzione = 218)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				// With several rows for that function, only the first one returned is checked. For
				// example, IdScelta 0 gives false and -1 gives true.
				if (obj != null && obj != DBNull.Value)
					return Convert.ToInt32(obj) == -1;
				else
					return false;
			}
		}

		/// <summary>
		/// Returns IdFarm and Codice of every drug, annulled ones included, ordered by IdFarm.
		/// </summary>
		public DbDataReader GetListaFarmaciPerCheck()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT f.IdFarm, f.Codice FROM Farmaci f ORDER BY f.IdFarm";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns IdFarm and CodFarmaco of every FarmaciDiabete row that has a drug code, ordered
		/// by IdFarm.
		/// </summary>
		public DbDataReader GetListaFarmaciDiabetePerCheck()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdFarm, fd.CodFarmaco FROM FarmaciDiabete fd WHERE (fd.CodFarmaco IS NOT NULL) ORDER BY fd.IdFarm";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns every insulin type with its description and ATC code, ordered by TipoIns.
		/// </summary>
		public DbDataReader GetListaTipiInsulinePerCheck()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fdt.TipoIns, fdt.Descrizione, fdt.codATC FROM FarmaciDiabeteTipi fdt ORDER BY fdt.TipoIns";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns true when the current user owns a table named FARMACINOTE2, which tells the
		/// caller whether CreaTabellaFarmaciNote2 still has to run.
		/// </summary>
		public bool CheckTabellaFarmaciNote2()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// USER_TABLES lists only the user's own tables, so a table of that name in another
				// schema does not count.
				strSql = "SELECT TABLE_NAME FROM SYS.USER_TABLES WHERE (TABLE_NAME = 'FARMACINOTE2')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Creates FarmaciNote2 with IdFN2 as primary key and returns 1. Oracle commits DDL
		/// implicitly, so the table persists even if the surrounding transaction is later rolled
		/// back. If the table already exists, the error propagates.
		/// </summary>
		public int CreaTabellaFarmaciNote2()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = string.Empty;

				strSql = "CREATE TABLE FarmaciNote2 ( ";
				strSql += "    IdFN2 NUMBER(10, 0) NOT NULL, ";
				strSql += "    CodFarmaco CHAR(13) NOT NULL, ";
				strSql += "    CodNote CHAR(3) NOT NULL, ";
				strSql += "    Descrizione VARCHAR2(300) NOT NULL, ";
				strSql += "    Annullato NUMBER(5, 0) NOT NULL, ";
				strSql += "    DataAgg DATE, ";
				strSql += "    CONSTRAINT PK_FarmaciNote2 PRIMARY KEY(IdFN2) ";
				strSql += ")";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			// The constant 1 is returned whatever ExecuteNonQuery reported, because DDL statements
			// have no affected-row count to pass on.
			return 1;
		}

		/// <summary>
		/// Returns true when the user owns FARMACIAGGLOG, the table that PulisciLog and ScriviLog
		/// work on.
		/// </summary>
		public bool CheckTabellaFarmaciAggLog()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT TABLE_NAME FROM SYS.USER_TABLES WHERE (TABLE_NAME = 'FARMACIAGGLOG')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Creates the log sequence, the log table and a trigger that takes Id from the sequence on
		/// each insert. The steps run in this order because the trigger refers to both the sequence
		/// and the table.
		/// </summary>
		public int CreaTabellaFarmaciAggLog()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = string.Empty;

				// If the sequence already exists, this first statement throws and nothing after it
				// runs. If a later statement fails, the sequence stays, because DDL commits
				// immediately.
				strSql = "CREATE SEQUENCE FarmaciAggLog_Id START WITH 1 INCREMENT BY 1";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();

				strSql = "CREATE TABLE FarmaciAggLog ( ";
				strSql += "    Id NUMBER(10,0) NOT NULL, ";
				strSql += "    Data DATE NOT NULL, ";
				strSql += "    Tipo NUMBER(5,0) NOT NULL, ";
				strSql += "    NVersione NUMBER(5,0) NOT NULL, ";
				strSql += "    NomeTabella VARCHAR2(50), ";
				strSql += "    Testo VARCHAR2(1024), ";
				strSql += "    RawData CLOB, ";
				strSql += "    IdLogin NUMBER(10,0), ";
				strSql += "    CONSTRAINT PK_FarmaciAggLog PRIMARY KEY( Id ) ";
				strSql += ")";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();

				// The trigger fills :NEW.Id before each insert, which is why ScriviLog can omit
				// Id. For example, the first log row gets Id 1 and the next gets Id 2.
				strSql = "CREATE OR REPLACE TRIGGER FarmaciAggLog_Id_TRG " +
					"   BEFORE INSERT " +
					"   ON FarmaciAggLog " +
					"   FOR EACH ROW " +
					"    BEGIN " +
					"   SELECT FarmaciAggLog_Id.NEXTVAL INTO :NEW.Id " +
					"       FROM DUAL;" +
					"  END";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when FARMACIAGGLOG already has the IdLogin column. Log tables created by
		/// CreaTabellaFarmaciAggLog include it from the start.
		/// </summary>
		public bool CheckCampoIdLogin()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT COLUMN_ID FROM USER_TAB_COLUMNS WHERE (TABLE_NAME = 'FARMACIAGGLOG') AND (COLUMN_NAME = 'IDLOGIN')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Adds the nullable IdLogin column to an older log table and returns 1. Existing rows get
		/// NULL.
		/// </summary>
		public int CreaCampoIdLogin()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = "ALTER TABLE FARMACIAGGLOG ADD IdLogin NUMBER(10,0)";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when the named table has a DATAINPUTAGG column. Several inserts and updates
		/// above write DataInputAgg with SYSTIMESTAMP and need it.
		/// </summary>
		public bool CheckCampoDataInputAgg(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// UPPER makes the check independent of how the caller spells the name. For
				// example, "farmaci" and "Farmaci" both match FARMACI.
				strSql = "SELECT COLUMN_ID FROM USER_TAB_COLUMNS WHERE (TABLE_NAME = UPPER(:Tabella)) AND (COLUMN_NAME = 'DATAINPUTAGG')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Tabella", OracleType.VarChar, 128, "Tabella"));
				// A null table name is bound as NULL, the comparison then matches nothing, and the
				// method returns false.
				cmm.Parameters[":Tabella"].Value = (object)tabella ?? DBNull.Value;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Adds a nullable DATE column DataInputAgg to the named table and returns 1. The name is
		/// put into the SQL text because DDL cannot bind identifiers as parameters.
		/// </summary>
		public int CreaCampoDataInputAgg(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				// For example, tabella "FarmaciDiabete" yields "ALTER TABLE FarmaciDiabete ADD
				// DataInputAgg DATE". If the column already exists, Oracle raises an error that is
				// not caught here.
				string strSql = string.Format("ALTER TABLE {0} ADD DataInputAgg DATE",tabella);

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when the named table has a CODGE column, using the same case-insensitive
		/// check as CheckCampoDataInputAgg.
		/// </summary>
		public bool CheckCampoCodGE(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql =string.Empty;

				strSql = "SELECT COLUMN_ID FROM USER_TAB_COLUMNS WHERE (TABLE_NAME = UPPER(:Tabella)) AND (COLUMN_NAME = 'CODGE')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Tabella", OracleType.VarChar, 128, "Tabella"));
				cmm.Parameters[":Tabella"].Value = (object)tabella ?? DBNull.Value;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Adds a nullable CodGE varchar(10) column to the named table and returns 1. Its width
		/// matches the VarChar 10 parameters bound for CodGE throughout this class.
		/// </summary>
		public int CreaCampoCodGE(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = string.Format("ALTER TABLE {0} ADD CodGE varchar(10)", tabella);

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when AGGFARMACI exists. That table is the head of the update-history tables
		/// made by CreaTabelleLogAggiornamento.
		/// </summary>
		public bool CheckTabellaAggFarmaci()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT TABLE_NAME FROM SYS.USER_TABLES WHERE (TABLE_NAME = 'AGGFARMACI')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Creates the update-history schema in dependency order: one sequence and the AggFarmaci
		/// head table, then a sequence, a detail table and a cascading foreign key for drugs, and
		/// the same three for diabetes drugs. It returns 1.
		/// </summary>
		public int CreaTabelleLogAggiornamento()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = string.Empty;

				// InserisciAggFarmaci reads this sequence with NEXTVAL. Oracle treats unquoted
				// names case-insensitively, so the upper-case spelling there refers to the same
				// object.
				strSql = "CREATE SEQUENCE Seq_AggFarm_IdAggiornamento START WITH 1 INCREMENT BY 1";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();

				strSql = "CREATE TABLE AggFarmaci ( ";
				strSql += "    IdAggiornamento NUMBER(10, 0) NOT NULL, ";
				strSql += "    DataUscitaAggiornamento DATE, ";
				strSql += "    VersioneAggiornamento VARCHAR2(50), ";
				strSql += "    IdCentro NUMBER(10, 0), ";
				strSql += "    IdLoginInput NUMBER(10, 0) NOT NULL, ";
				strSql += "    DataInput DATE NOT NULL, ";
				strSql += "    CONSTRAINT PK_AggFarmaci PRIMARY KEY(IdAggiornamento) ";
				strSql += ")";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();


				strSql = "CREATE SEQUENCE Seq_AggFarmDati_Id START WITH 1 INCREMENT BY 1";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();

				// Per-drug snapshot rows, one per drug per update, with ids taken from
				// Seq_AggFarmDati_Id in InserisciAggFarmaciDati. The ExtraInfo column written
				// there is not in this definition, and CreaCampoExtraInfo adds it.
				strSql = "CREATE TABLE AggFarmaciDati ( ";
				strSql += "    Id NUMBER(10, 0) NOT NULL, ";
				strSql += "    IdAggiornamento NUMBER(10, 0) NOT NULL, ";
				strSql += "    IsNew NUMBER(10, 0) NOT NULL, ";
				strSql += "    TipoMov CHAR(1) NOT NULL, ";
				strSql += "    Codice CHAR(13) NOT NULL, ";
				strSql += "    Descrizione VARCHAR2(50), ";
				strSql += "    Prezzo NUMBER(19, 2), ";
				strSql += "    CodDittaProd CHAR(4), ";
				strSql += "    CodiceATC CHAR(7), ";
				strSql += "    Commercio CHAR(1), ";
				strSql += "    Classe CHAR(2), ";
				strSql += "    CodNote CHAR(3), ";
				strSql += "    CodPA CHAR(6), ";
				strSql += "    IdFarm NUMBER(10, 0) NOT NULL, ";
				strSql += "    InEsaurimento NUMBER(5, 0), ";
				strSql += "    Annullato NUMBER(5, 0) NOT NULL, ";
				strSql += "    DataAgg DATE, ";
				strSql += "    CodGE VARCHAR2(10), ";
				// This line is indented with a tab instead of spaces. Oracle ignores whitespace
				// inside the statement, so the column definition is unaffected.
				strSql += "	   CodGruppoEquivalenza VARCHAR2(10), ";
				strSql += "    CONSTRAINT PK_AggFarmDati PRIMARY KEY(Id) ";
				strSql += ")";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();

				// ON DELETE CASCADE means that deleting one AggFarmaci row also removes all its
				// AggFarmaciDati rows. The constraint can only be added after both tables exist.
				strSql = "ALTER TABLE AggFarmaciDati " +
					"     ADD CONSTRAINT FK_AggFarmDati_AggFarm FOREIGN KEY(IdAggiornamento) REFERENCES AggFarmaci(IdAggiornamento) " +
					" ON DELETE CASCADE";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();


				strSql = "CREATE SEQUENCE Seq_AggFarmDiabeteDati_Id START WITH 1 INCREMENT BY 1";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();

				strSql = "CREATE TABLE AggFarmaciDiabeteDati ( ";
				strSql += "    Id NUMBER(10, 0) NOT NULL, ";
				strSql += "    IdAggiornamento NUMBER(10, 0) NOT NULL, ";
				strSql += "    IsNew NUMBER(10, 0) NOT NULL, ";
				strSql += "    TipoMov CHAR(1) NOT NULL, ";
				strSql += "    IdFarm NUMBER(10, 0) NOT NULL, ";
				strSql += "    Descr CHAR(40) NOT NULL, ";
				strSql += "    TipoIns NUMBER(5, 0), ";
				strSql += "    Visibile NUMBER(5, 0), ";
				strSql += "    Ordine NUMBER(5, 0), ";
				strSql += "    DescrAbbrev VARCHAR2(30), ";
				strSql += "    CodFarmaco CHAR(13), ";
				strSql += "    PrincAttivo VARCHAR2(200), ";
				strSql += "    VisPer NUMBER(10, 0), ";
				strSql += "    DataAgg DATE, ";
				strSql += "    InEsaurimento NUMBER(5, 0), ";
				strSql += "    UM VARCHAR2(5), ";
				strSql += "    CodPA CHAR(7), ";
				strSql += "    CodGE VARCHAR2(10), ";
				strSql += "    CONSTRAINT PK_AggFarmDiabeteDati PRIMARY KEY(Id) ";
				strSql += ")";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();

				strSql = "ALTER TABLE AggFarmaciDiabeteDati " +
					"     ADD CONSTRAINT FK_AggFarmDiabeteDati_AggFarm FOREIGN KEY(IdAggiornamento) REFERENCES AggFarmaci(IdAggiornamento) " +
					" ON DELETE CASCADE";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when the named table has a VALMIN column. Only that one column is checked,
		/// as a marker for the ValMin, ValMax and ValQuantum group that is added together.
		/// </summary>
		public bool CheckCampiDosaggioFisso_MultiDosaggio(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT COLUMN_ID FROM USER_TAB_COLUMNS WHERE (TABLE_NAME = UPPER(:Tabella)) AND (COLUMN_NAME = 'VALMIN')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Tabella", OracleType.VarChar, 128, "Tabella"));
				cmm.Parameters[":Tabella"].Value = (object)tabella ?? DBNull.Value;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Adds ValMin, ValMax and ValQuantum as FLOAT(24) columns in one ALTER and returns 1. If
		/// any of them already exists, the whole statement fails.
		/// </summary>
		public int CreaCampiDosaggioFisso_MultiDosaggio(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = string.Format("ALTER TABLE {0} ADD ( " +
							"    ValMin FLOAT(24), " +
							"    ValMax FLOAT(24), " +
							"    ValQuantum FLOAT(24))", tabella);

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when the named table has an EXTRAINFO column, which InserisciAggFarmaciDati
		/// and InserisciAggFarmaciDiabeteDati both write.
		/// </summary>
		public bool CheckCampoExtraInfo(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT COLUMN_ID FROM USER_TAB_COLUMNS WHERE (TABLE_NAME = UPPER(:Tabella)) AND (COLUMN_NAME = 'EXTRAINFO')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Tabella", OracleType.VarChar, 128, "Tabella"));
				cmm.Parameters[":Tabella"].Value = (object)tabella ?? DBNull.Value;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Adds a nullable ExtraInfo NUMBER(10,0) column to the named table and returns 1.
		/// </summary>
		public int CreaCampoExtraInfo(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = string.Format("ALTER TABLE {0} ADD ( " +
							"    ExtraInfo NUMBER(10,0))", tabella);

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when AGGFARMACIBONIFICA exists, the table recording which Tipo values have
		/// already been applied.
		/// </summary>
		public bool CheckTabellaAggFarmaciBonifica()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT TABLE_NAME FROM SYS.USER_TABLES WHERE (TABLE_NAME = 'AGGFARMACIBONIFICA')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Creates AggFarmaciBonifica with Tipo as primary key, so each Tipo can be recorded once.
		/// It returns 1.
		/// </summary>
		public int CreaTabellaAggFarmaciBonifica()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;

				string strSql = string.Empty;

				strSql = "CREATE TABLE AggFarmaciBonifica  ( " +
							"    Tipo NUMBER(5, 0) NOT NULL,  " +
							"    Data DATE NOT NULL,  " +
							"    IdCentro NUMBER(10, 0),  " +
							"    IdLoginInput NUMBER(10, 0) NOT NULL,  " +
							"    DataInput DATE NOT NULL,  " +
							"    CONSTRAINT PK_AggFarmaciBonifica PRIMARY KEY(Tipo)  " +
							")";

				cmm.CommandText = strSql;
				cmm.ExecuteNonQuery();
			}

			return 1;
		}

		/// <summary>
		/// Returns true when a row for the given Tipo already exists, which a caller can use to
		/// skip work already recorded.
		/// </summary>
		public bool CheckBonificaFarmaci(short tipo)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT afb.Tipo FROM AggFarmaciBonifica afb WHERE (afb.Tipo = :Tipo)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Tipo", OracleType.Int16, 2, "Tipo"));
				cmm.Parameters[":Tipo"].Value = tipo;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Records that a Tipo was applied, with both Data and DataInput set to server time.
		/// Because of the primary key and the absence of a catch block, recording the same Tipo
		/// twice throws.
		/// </summary>
		public int InserisciBonificaFarmaci(short tipo, int idCentro, int idLoginInput)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "INSERT INTO AggFarmaciBonifica (Tipo, Data, IdCentro, IdLoginInput, DataInput) VALUES (:Tipo, SYSTIMESTAMP, :IdCentro, :IdLoginInput, SYSTIMESTAMP)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":Tipo", OracleType.Int16, 2, "Tipo"));
				cmm.Parameters.Add(new OracleParameter(":IdCentro", OracleType.Int32, 4, "IdCentro"));
				cmm.Parameters.Add(new OracleParameter(":IdLoginInput", OracleType.Int32, 4, "IdLoginInput"));

				cmm.Parameters[":Tipo"].Value = tipo;
				cmm.Parameters[":IdCentro"].Value = idCentro;
				cmm.Parameters[":IdLoginInput"].Value = idLoginInput;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns true when FarmaciDiabete has a row with the given IdFarm, the same description
		/// compared trimmed and case-insensitively, and the same trimmed drug code.
		/// </summary>
		public bool CheckFarmacoDiabete(int idFarm, string descr, string codFarmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdFarm FROM FarmaciDiabete fd WHERE (fd.IdFarm = :IdFarm) AND (UPPER(LTRIM(RTRIM(Descr))) = :Descr) AND (LTRIM(RTRIM(CodFarmaco)) = :CodFarmaco)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":Descr", OracleType.Char, 40, "Descr"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters[":IdFarm"].Value = idFarm;
				// ToUpper is called on descr, so descr must not be null. The parameter is not
				// trimmed here, so callers pass an already trimmed value to match the trimmed
				// column.
				cmm.Parameters[":Descr"].Value = descr.ToUpper();
				cmm.Parameters[":CodFarmaco"].Value = codFarmaco;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Same as the three-argument overload but ignores CodFarmaco, matching on id and
		/// normalised description only.
		/// </summary>
		public bool CheckFarmacoDiabete(int idFarm, string descr)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdFarm FROM FarmaciDiabete fd WHERE (fd.IdFarm = :IdFarm) AND (UPPER(LTRIM(RTRIM(Descr))) = :Descr)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":Descr", OracleType.Char, 40, "Descr"));
				cmm.Parameters[":IdFarm"].Value = idFarm;
				cmm.Parameters[":Descr"].Value = descr.ToUpper();

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Returns true when any FarmaciDiabete row has this IdFarm, regardless of its other
		/// fields.
		/// </summary>
		public bool CheckFarmacoDiabete(int idFarm)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdFarm FROM FarmaciDiabete fd WHERE (fd.IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":IdFarm"].Value = idFarm;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Moves every FarmaciDiabeteDati reference from one IdFarm to another and returns the
		/// number of rows moved. If this collides with an existing key, Oracle rolls back just this
		/// statement and the method returns 1.
		/// </summary>
		public int CorreggiIdFarmFarmaciDiabeteDati(int idFarmCorretto, int idFarmErrato)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "UPDATE FarmaciDiabeteDati SET IdFarm = :IdFarmCorretto WHERE (IdFarm = :IdFarmErrato)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":IdFarmCorretto", OracleType.Int32, 4, "IdFarm"));
					cmm.Parameters.Add(new OracleParameter(":IdFarmErrato", OracleType.Int32, 4, "IdFarm"));
					cmm.Parameters[":IdFarmCorretto"].Value = idFarmCorretto;
					cmm.Parameters[":IdFarmErrato"].Value = idFarmErrato;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				// Returning 1 here makes a collision look like one moved row. Callers that need to
				// know which rows still point at the old id can query them with
				// GetRecordFarmacoErratoPrescritto.
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Row-by-row variant. It moves one FarmaciDiabeteDati record, identified by IdAna,
		/// IdPrescr, IdPasto and its current IdFarm, to the correct IdFarm. On a key collision it
		/// returns 1 and leaves that record unchanged.
		/// </summary>
		public int CorreggiIdFarmFarmaciDiabeteDati(int idFarmCorretto, FarmaciDiabeteDati recordErrato)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					// All four conditions are needed. Without the IdFarm check, a record already
					// moved could match again and be rewritten.
					strSql = "UPDATE FarmaciDiabeteDati SET IdFarm = :IdFarmCorretto WHERE (IdAna = :IdAna) AND (IdPrescr = :IdPrescr) AND (IdPasto = :IdPasto) AND (IdFarm = :IdFarmErrato)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":IdFarmCorretto", OracleType.Int32, 4, "IdFarm"));
					cmm.Parameters.Add(new OracleParameter(":IdAna", OracleType.Int32, 4, "IdAna"));
					cmm.Parameters.Add(new OracleParameter(":IdPrescr", OracleType.Int32, 4, "IdPrescr"));
					cmm.Parameters.Add(new OracleParameter(":IdPasto", OracleType.Int16, 2, "IdPasto"));
					cmm.Parameters.Add(new OracleParameter(":IdFarmErrato", OracleType.Int32, 4, "IdFarm"));

					cmm.Parameters[":IdFarmCorretto"].Value = idFarmCorretto;
					cmm.Parameters[":IdAna"].Value = recordErrato.IdAna;
					cmm.Parameters[":IdPrescr"].Value = recordErrato.IdPrescr;
					cmm.Parameters[":IdPasto"].Value = recordErrato.IdPasto;
					cmm.Parameters[":IdFarmErrato"].Value = recordErrato.IdFarm;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Deletes the FarmaciDiabete row with the given IdFarm. If a check or referential
		/// constraint blocks it, for example because prescriptions still refer to it, the method
		/// returns -1000 instead of throwing.
		/// </summary>
		public int CancellaFarmaciDiabete(int idFarmErrato)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					string strSql = string.Empty;

					strSql = "DELETE FROM FarmaciDiabete WHERE (IdFarm = :IdFarm)";

					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = strSql;

					cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
					cmm.Parameters[":IdFarm"].Value = idFarmErrato;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				// -1000 cannot be a row count, so callers can tell the blocked case apart from 0
				// (nothing matched) and 1 (deleted). Other Oracle errors are rethrown.
				if (oex.Code == VIOLAZIONE_CHECK_CONSTRAINT || oex.Code == VIOLAZIONE_INTEGRITY_CONSTRAINT_PARTENT_KEY_NOT_FOUND || oex.Code == VIOLAZIONE_INTEGRITY_CONSTRAINT_CHILD_RECORD_NOT_FOUND)
					return -1000;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Returns the key columns of every FarmaciDiabeteDati row that refers to the given IdFarm,
		/// ordered by IdAna. These fields are the ones the record overload of
		/// CorreggiIdFarmFarmaciDiabeteDati matches on.
		/// </summary>
		public DbDataReader GetRecordFarmacoErratoPrescritto(int idFarmErrato)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fdd.IdAna, fdd.IdPrescr, fdd.IdPasto FROM FarmaciDiabeteDati fdd WHERE (fdd.IdFarm = :IdFarm) ORDER BY fdd.IdAna";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":IdFarm"].Value = idFarmErrato;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Renumbers a FarmaciDiabete row from one IdFarm to another and hides it by setting
		/// Visibile to 0 in the same statement.
		/// </summary>
		public int CorreggiIdFarmFarmaciDiabete(int idFarmModificato, int idFarmErrato)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET IdFarm = :IdFarmModificato, Visibile = 0 WHERE (IdFarm = :IdFarmErrato)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarmModificato", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":IdFarmErrato", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":IdFarmModificato"].Value = idFarmModificato;
				cmm.Parameters[":IdFarmErrato"].Value = idFarmErrato;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Replaces the drug code of the FarmaciDiabete row with the given IdFarm.
		/// </summary>
		public int CorreggiCodFarmacoFarmaciDiabete(int idFarm, string codFarmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET CodFarmaco = :CodFarmaco WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":CodFarmaco"].Value = codFarmaco;
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Sets TipoIns on the FarmaciDiabete row with the given IdFarm, whatever its current
		/// value.
		/// </summary>
		public int CorreggiTipoInsFarmaciDiabete(int idFarm, short tipoIns)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE FarmaciDiabete SET TipoIns = :TipoIns WHERE (IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":TipoIns"].Value = tipoIns;
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Marks every drug whose ATC code starts with '8' as not in commerce ('N'). It changes no
		/// other column and returns the number of rows matched.
		/// </summary>
		public int AnnullaFarmaciVeterinaria()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "UPDATE Farmaci SET Commercio = 'N' WHERE (CodiceATC LIKE '8%')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Sets TipoIns on all FarmaciDiabete rows with the given drug code whose type differs, so
		/// the returned count covers only rows actually changed.
		/// </summary>
		public int CorreggiTipoInsInFarmaciDiabete(string codFarmaco, short tipoIns)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// NULL is tested separately because NULL <> 3 is unknown in SQL, not true. For
				// example, with tipoIns 3, rows holding NULL or 2 are updated, while a row holding
				// 3 is skipped.
				strSql = "UPDATE FarmaciDiabete SET TipoIns = :TipoIns WHERE (CodFarmaco = :CodFarmaco) AND ((TipoIns <> :TipoIns) OR (TipoIns IS NULL))";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters[":TipoIns"].Value = tipoIns;
				cmm.Parameters[":CodFarmaco"].Value = codFarmaco;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Opens a new update-history entry and returns its IdAggiornamento, which the detail
		/// inserts below then store in each row. IdLoginInput is required, and DataInput is server
		/// time.
		/// </summary>
		public int InserisciAggFarmaci(AggFarmaci af)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// RETURNING ... INTO sends the id that NEXTVAL just produced back through a bind
				// variable, so no second query is needed. For example, if the sequence last gave
				// 7, this row gets 8 and the method returns 8.
				strSql = "INSERT INTO AggFarmaci (IdAggiornamento, DataUscitaAggiornamento, VersioneAggiornamento, IdCentro, IdLoginInput, DataInput) VALUES (SEQ_AGGFARM_IDAGGIORNAMENTO.NEXTVAL, :DataUscitaAggiornamento, :VersioneAggiornamento, :IdCentro, :IdLoginInput, SYSTIMESTAMP) returning IdAggiornamento into :newIdAggiornamento";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataUscitaAggiornamento", OracleType.DateTime, 8, "DataUscitaAggiornamento"));
				cmm.Parameters.Add(new OracleParameter(":VersioneAggiornamento", OracleType.VarChar, 50, "VersioneAggiornamento"));
				cmm.Parameters.Add(new OracleParameter(":IdCentro", OracleType.Int32, 4, "IdCentro"));
				cmm.Parameters.Add(new OracleParameter(":IdLoginInput", OracleType.Int32, 4, "IdLoginInput"));

				// This parameter is marked Output, so the provider fills its Value after execution
				// instead of sending one.
				OracleParameter outParam = new OracleParameter(":newIdAggiornamento",OracleType.Int32,4);
				outParam.Direction = ParameterDirection.Output;
				cmm.Parameters.Add(outParam);

				cmm.Parameters[":DataUscitaAggiornamento"].Value = af.DataUscitaAggiornamento;
				cmm.Parameters[":VersioneAggiornamento"].Value = af.VersioneAggiornamento;
				cmm.Parameters[":IdCentro"].Value = af.IdCentro;
				cmm.Parameters[":IdLoginInput"].Value = af.IdLoginInput;

				cmm.ExecuteNonQuery();

				// The value is read only after ExecuteNonQuery has run, since before that the
				// output parameter holds no value.
				return Convert.ToInt32(outParam.Value);
			}
		}

		/// <summary>
		/// Writes one drug snapshot row into AggFarmaciDati for the update named by
		/// farmaco.IdAggiornamento, with Id from Seq_AggFarmDati_Id. A missing parent
		/// IdAggiornamento fails on the foreign key, and nothing is caught.
		/// </summary>
		public int InserisciAggFarmaciDati(Farmaci farmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "INSERT INTO AggFarmaciDati (Id, IdAggiornamento, IsNew, TipoMov, Codice, Descrizione, Prezzo, CodDittaProd, ";
				strSql += "CodiceATC, Commercio, Classe, CodNote, CodPA, IdFarm, InEsaurimento, Annullato, DataAgg, CodGE, CodGruppoEquivalenza, ";
				// ExtraInfo and CodGruppoEquivalenza must exist as columns. The first is added by
				// CreaCampoExtraInfo, and the second is part of the table created by
				// CreaTabelleLogAggiornamento.
				strSql += "ExtraInfo) ";
				strSql += "VALUES (Seq_AggFarmDati_Id.NEXTVAL, :IdAggiornamento, :IsNew, :TipoMov, :Codice, :Descrizione, :Prezzo, :CodDittaProd, ";
				strSql += ":CodiceATC, :Commercio, :Classe, :CodNote, :CodPA, :IdFarm, :InEsaurimento, :Annullato, :DataAgg, :CodGE, :CodGruppoEquivalenza, ";
				strSql += ":ExtraInfo)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdAggiornamento", OracleType.Int32, 4, "IdAggiornamento"));
				cmm.Parameters.Add(new OracleParameter(":IsNew", OracleType.Int32, 4, "IsNew"));
				cmm.Parameters.Add(new OracleParameter(":TipoMov", OracleType.Char, 1, "TipoMov"));
				cmm.Parameters.Add(new OracleParameter(":Codice", OracleType.Char, 13, "Codice"));
				cmm.Parameters.Add(new OracleParameter(":Descrizione", OracleType.VarChar, 50, "Descrizione"));
				cmm.Parameters.Add(new OracleParameter(":Prezzo", OracleType.Number));
				cmm.Parameters.Add(new OracleParameter(":CodDittaProd", OracleType.Char, 4, "CodDittaProd"));
				cmm.Parameters.Add(new OracleParameter(":CodiceATC", OracleType.Char, 7, "CodiceATC"));
				cmm.Parameters.Add(new OracleParameter(":Commercio", OracleType.Char, 1, "Commercio"));
				cmm.Parameters.Add(new OracleParameter(":Classe", OracleType.Char, 2, "Classe"));
				cmm.Parameters.Add(new OracleParameter(":CodNote", OracleType.Char, 3, "CodNote"));
				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 6, "CodPA"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":InEsaurimento", OracleType.Int16, 2, "InEsaurimento"));
				cmm.Parameters.Add(new OracleParameter(":Annullato", OracleType.Int16, 2, "Annullato"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters.Add(new OracleParameter(":CodGruppoEquivalenza", OracleType.VarChar, 10, "CodGruppoEquivalenza"));
				cmm.Parameters.Add(new OracleParameter(":ExtraInfo", OracleType.Int32, 4, "ExtraInfo"));

				cmm.Parameters[":IdAggiornamento"].Value = farmaco.IdAggiornamento;
				cmm.Parameters[":IsNew"].Value = farmaco.IsNew;
				cmm.Parameters[":TipoMov"].Value = farmaco.TipoMov;
				cmm.Parameters[":Codice"].Value = farmaco.Codice;
				cmm.Parameters[":Descrizione"].Value = farmaco.Descrizione ?? (object)DBNull.Value;
				cmm.Parameters[":Prezzo"].Value = farmaco.Prezzo ?? (object)DBNull.Value;
				cmm.Parameters[":CodDittaProd"].Value = farmaco.CodDittaProd ?? (object)DBNull.Value;
				cmm.Parameters[":CodiceATC"].Value = farmaco.CodiceATC ?? (object)DBNull.Value;
				cmm.Parameters[":Commercio"].Value = farmaco.Commercio ?? (object)DBNull.Value;
				cmm.Parameters[":Classe"].Value = farmaco.Classe ?? (object)DBNull.Value;
				cmm.Parameters[":CodNote"].Value = farmaco.CodNote ?? (object)DBNull.Value;
				cmm.Parameters[":CodPA"].Value = farmaco.CodPA ?? (object)DBNull.Value;
				cmm.Parameters[":IdFarm"].Value = farmaco.IdFarm;
				cmm.Parameters[":InEsaurimento"].Value = farmaco.InEsaurimento ?? (object)DBNull.Value;
				cmm.Parameters[":Annullato"].Value = farmaco.Annullato;
				cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
				cmm.Parameters[":CodGE"].Value = farmaco.CodGE ?? (object)DBNull.Value;
				cmm.Parameters[":CodGruppoEquivalenza"].Value = farmaco.CodGruppoEquivalenza ?? (object)DBNull.Value;
				// ExtraInfo is bound without a null check, unlike the optional fields above, so a
				// row always gets the value the object carries.
				cmm.Parameters[":ExtraInfo"].Value = farmaco.ExtraInfo;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Writes one diabetes-drug snapshot row into AggFarmaciDiabeteDati, with Id from
		/// Seq_AggFarmDiabeteDati_Id. ValMin, ValMax, ValQuantum and ExtraInfo need the columns
		/// added by the corresponding Crea methods.
		/// </summary>
		public int InserisciAggFarmaciDiabeteDati(FarmaciDiabete farmaco)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "INSERT INTO AggFarmaciDiabeteDati (Id, IdAggiornamento, IsNew, TipoMov, IdFarm, Descr, TipoIns, Visibile, Ordine, DescrAbbrev, ";
				strSql += "CodFarmaco, PrincAttivo, VisPer, DataAgg, InEsaurimento, UM, CodPA, CodGE, ValMin, ValMax, ValQuantum, ExtraInfo) ";
				strSql += "VALUES (Seq_AggFarmDiabeteDati_Id.NEXTVAL, :IdAggiornamento, :IsNew, :TipoMov, :IdFarm, :Descr, :TipoIns, :Visibile, ";
				strSql += ":Ordine, :DescrAbbrev, :CodFarmaco, :PrincAttivo, :VisPer, :DataAgg, :InEsaurimento, :UM, :CodPA, :CodGE, ";
				strSql += ":ValMin, :ValMax, :ValQuantum, :ExtraInfo)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdAggiornamento", OracleType.Int32, 4, "IdAggiornamento"));
				cmm.Parameters.Add(new OracleParameter(":IsNew", OracleType.Int32, 4, "IsNew"));
				cmm.Parameters.Add(new OracleParameter(":TipoMov", OracleType.Char, 1, "TipoMov"));
				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters.Add(new OracleParameter(":Descr", OracleType.Char, 40, "Descr"));
				cmm.Parameters.Add(new OracleParameter(":TipoIns", OracleType.Int16, 2, "TipoIns"));
				cmm.Parameters.Add(new OracleParameter(":Visibile", OracleType.Int16, 2, "Visibile"));
				cmm.Parameters.Add(new OracleParameter(":Ordine", OracleType.Int16, 2, "Ordine"));
				cmm.Parameters.Add(new OracleParameter(":DescrAbbrev", OracleType.VarChar, 30, "DescrAbbrev"));
				cmm.Parameters.Add(new OracleParameter(":CodFarmaco", OracleType.Char, 13, "CodFarmaco"));
				cmm.Parameters.Add(new OracleParameter(":PrincAttivo", OracleType.VarChar, 30, "PrincAttivo"));
				cmm.Parameters.Add(new OracleParameter(":VisPer", OracleType.Int32, 4, "VisPer"));
				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters.Add(new OracleParameter(":InEsaurimento", OracleType.Int16, 2, "InEsaurimento"));
				cmm.Parameters.Add(new OracleParameter(":UM", OracleType.VarChar, 5, "UM"));
				cmm.Parameters.Add(new OracleParameter(":CodPA", OracleType.Char, 7, "CodPA"));
				cmm.Parameters.Add(new OracleParameter(":CodGE", OracleType.VarChar, 10, "CodGE"));
				cmm.Parameters.Add(new OracleParameter(":ValMin", OracleType.Float, 4, "ValMin"));
				cmm.Parameters.Add(new OracleParameter(":ValMax", OracleType.Float, 4, "ValMax"));
				cmm.Parameters.Add(new OracleParameter(":ValQuantum", OracleType.Float, 4, "ValQuantum"));
				cmm.Parameters.Add(new OracleParameter(":ExtraInfo", OracleType.Int32, 4, "ExtraInfo"));

				cmm.Parameters[":IdAggiornamento"].Value = farmaco.IdAggiornamento;
				cmm.Parameters[":IsNew"].Value = farmaco.IsNew;
				cmm.Parameters[":TipoMov"].Value = farmaco.TipoMov;
				cmm.Parameters[":IdFarm"].Value = farmaco.IdFarm;
				cmm.Parameters[":Descr"].Value = farmaco.Descr;
				cmm.Parameters[":TipoIns"].Value = farmaco.TipoIns ?? (object)DBNull.Value;
				cmm.Parameters[":Visibile"].Value = farmaco.Visibile ?? (object)DBNull.Value;
				cmm.Parameters[":Ordine"].Value = farmaco.Ordine ?? (object)DBNull.Value;
				cmm.Parameters[":DescrAbbrev"].Value = farmaco.DescrAbbrev ?? (object)DBNull.Value;
				cmm.Parameters[":CodFarmaco"].Value = farmaco.CodFarmaco ?? (object)DBNull.Value;
				cmm.Parameters[":PrincAttivo"].Value = farmaco.PrincAttivo ?? (object)DBNull.Value;
				cmm.Parameters[":VisPer"].Value = farmaco.VisPer ?? (object)DBNull.Value;
				cmm.Parameters[":DataAgg"].Value = (object)farmaco.DataAgg ?? DBNull.Value;
				cmm.Parameters[":InEsaurimento"].Value = farmaco.InEsaurimento ?? (object)DBNull.Value;
				cmm.Parameters[":UM"].Value = farmaco.UM ?? (object)DBNull.Value;
				cmm.Parameters[":CodPA"].Value = farmaco.CodPA ?? (object)DBNull.Value;
				cmm.Parameters[":CodGE"].Value = farmaco.CodGE ?? (object)DBNull.Value;
				cmm.Parameters[":ValMin"].Value = farmaco.ValMin ?? (object)DBNull.Value;
				cmm.Parameters[":ValMax"].Value = farmaco.ValMax ?? (object)DBNull.Value;
				cmm.Parameters[":ValQuantum"].Value = farmaco.ValQuantum ?? (object)DBNull.Value;
				cmm.Parameters[":ExtraInfo"].Value = farmaco.ExtraInfo;

				return cmm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns a reader over the drug with the given IdFarm. When demaAttivo is true,
		/// CodGruppoEquivalenza is added to the select list, and that column exists only where
		/// CheckModuloDema returns true.
		/// </summary>
		public DbDataReader GetFarmaco(int idFarm, bool demaAttivo)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;


				strSql = "SELECT f.Codice, f.Descrizione, f.Prezzo, f.CodDittaProd, f.CodiceATC, f.Commercio, f.Classe, f.CodNote, ";
				strSql += "f.CodPA, f.IdFarm, f.InEsaurimento, f.Annullato, f.DataAgg, f.CodGE ";
				// The leading comma joins the extra column onto the list above, and the trailing
				// space keeps it apart from FROM.
				if(demaAttivo)
					strSql += ", f.CodGruppoEquivalenza ";
				strSql += "FROM Farmaci f WHERE (f.IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns a reader over the FarmaciDiabete row with the given IdFarm, with InEsaurimento
		/// included. The caller must close the reader.
		/// </summary>
		public DbDataReader GetFarmacoDiabete(int idFarm)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fd.IdFarm, fd.Descr, fd.TipoIns, fd.Visibile, fd.Ordine, fd.DescrAbbrev, fd.CodFarmaco, fd.PrincAttivo, ";
				strSql += "fd.VisPer, fd.DataAgg, fd.InEsaurimento, fd.UM, fd.CodPA, fd.CodGE FROM FarmaciDiabete fd WHERE (fd.IdFarm = :IdFarm)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdFarm", OracleType.Int32, 4, "IdFarm"));
				cmm.Parameters[":IdFarm"].Value = idFarm;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns the latest DataAgg in the named table, or a fixed fallback date when the table
		/// is empty or every DataAgg is NULL. The table name is formatted into the SQL text.
		/// </summary>
		public DateTime GetMaxDataAgg(string tabella)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = string.Format("SELECT MAX(DataAgg) AS MaxDataAgg FROM {0}", tabella);

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				// MAX over zero rows yields one row holding NULL, which arrives as DBNull and
				// selects the fallback. The cast assumes DataAgg is a DATE column.
				if (obj != null && obj != DBNull.Value)
					return (DateTime)obj;
				else
					return new DateTime(2010, 1, 1);
			}
		}

		/// <summary>
		/// Latest DataAgg among drugs with negative IdFarm only. Rows with zero or positive ids do
		/// not affect the result.
		/// </summary>
		public DateTime GetMaxDataAggFarmaci()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT MAX(DataAgg) AS MaxDataAgg FROM Farmaci WHERE (IdFarm < 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return (DateTime)obj;
				else
					return new DateTime(2010, 1, 1);
			}
		}

		/// <summary>
		/// Latest DataAgg among FarmaciDiabete rows with positive IdFarm only. This is the opposite
		/// sign from GetMaxDataAggFarmaci.
		/// </summary>
		public DateTime GetMaxDataAggFarmaciDiabete()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT MAX(DataAgg) AS MaxDataAgg FROM FarmaciDiabete WHERE (IdFarm > 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return (DateTime)obj;
				else
					return new DateTime(2010, 1, 1);
			}
		}

		/// <summary>
		/// Returns the largest negative IdFarm among drugs stamped with exactly this DataAgg, or 0
		/// when none exist.
		/// </summary>
		public int GetMaxIdFarmaco(DateTime dataAgg)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// Among negatives the maximum is the value closest to zero. For example, with -5
				// and -12 on that date, it returns -5. The equality match on DataAgg includes the
				// time part.
				strSql = "SELECT NVL(MAX(IdFarm), 0) AS Num FROM Farmaci WHERE (DataAgg = :DataAgg) AND (IdFarm < 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters[":DataAgg"].Value = dataAgg;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return Convert.ToInt32(obj);
				else
					return 0;
			}
		}

		/// <summary>
		/// Returns the largest positive IdFarm among FarmaciDiabete rows with exactly this DataAgg,
		/// or 0 when none match.
		/// </summary>
		public int GetMaxIdFarmacoDiabete(DateTime dataAgg)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT NVL(MAX(IdFarm), 0) AS Num FROM FarmaciDiabete WHERE (DataAgg = :DataAgg) AND (IdFarm > 0)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters[":DataAgg"].Value = dataAgg;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return Convert.ToInt32(obj);
				else
					return 0;
			}
		}

		/// <summary>
		/// Returns, trimmed, the largest value of column campo among rows of tabella with exactly
		/// this DataAgg, or null when no row matches. The comparison is on strings, so "9" ranks
		/// above "10".
		/// </summary>
		public string GetMaxCodiceString(string campo, string tabella, DateTime dataAgg)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				// The sort sits in a subquery because ROWNUM is assigned before ORDER BY at the
				// same level. Filtering ROWNUM <= 1 outside takes the top row after sorting.
				strSql = string.Format("SELECT {0}  FROM    (SELECT {0}    FROM {1}    WHERE (DataAgg = :DataAgg)    ORDER BY {0} DESC) WHERE ROWNUM <= 1", campo, tabella);

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters[":DataAgg"].Value = dataAgg;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return obj.ToString().Trim();
				else
					return null;
			}
		}

		/// <summary>
		/// Integer counterpart of GetMaxCodiceString, returning 0 when nothing matches. campo must
		/// hold values that Convert.ToInt32 accepts, or the conversion throws.
		/// </summary>
		public int GetMaxCodiceInt32(string campo, string tabella, DateTime dataAgg)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = string.Format("SELECT {0}  FROM    (SELECT {0}    FROM {1}    WHERE (DataAgg = :DataAgg)    ORDER BY {0} DESC) WHERE ROWNUM <= 1", campo, tabella);

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":DataAgg", OracleType.DateTime, 4, "DataAgg"));
				cmm.Parameters[":DataAgg"].Value = dataAgg;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return Convert.ToInt32(obj);
				else
					return 0;
			}
		}

		/// <summary>
		/// Returns a reader over the AggFarmaci row with the highest IdAggiornamento, which is the
		/// most recent update because ids come from an increasing sequence. With no updates, the
		/// reader is empty.
		/// </summary>
		public DbDataReader GetLastAggiornamento(int idCentro)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT agg.IdAggiornamento, agg.DataUscitaAggiornamento, agg.DataInput FROM AggFarmaci agg WHERE (agg.IdAggiornamento = ( ";
				strSql += "    SELECT MAX(IdAggiornamento) AS MaxId ";
				strSql += "    FROM AggFarmaci ";
				strSql += "))";


				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns, for one update, the new drug snapshot rows whose ExtraInfo is 1 or 2, with
		/// their company description. The LEFT JOIN keeps rows whose company code has no
		/// FarmaciDitte match, with Azienda NULL.
		/// </summary>
		public DbDataReader GetFarmaciPerLogAggiornamento(int idAggiornamento)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT afd.Descrizione AS Descrizione, afd.Codice AS CodiceMinsan, afd.CodiceATC, afd.Classe, afd.ExtraInfo, afd.Prezzo, aziende.Descrizione AS Azienda ";
				// Codice is aliased CodiceMinsan so that this reader and the diabetes one below
				// expose the same column names.
				strSql += "FROM AggFarmaciDati afd LEFT JOIN FarmaciDitte aziende ON afd.CodDittaProd = aziende.CodDitta ";
				strSql += "WHERE (afd.IdAggiornamento = :IdAggiornamento) AND "
					 + " (afd.IsNew = 1) AND (afd.ExtraInfo = 1 OR afd.ExtraInfo = 2)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdAggiornamento", OracleType.Int32, 4, "IdAggiornamento"));
				cmm.Parameters[":IdAggiornamento"].Value = idAggiornamento;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns, for one update, the new diabetes-drug rows whose ExtraInfo is 1 or 2, taking
		/// ATC, class, price and company from the current Farmaci row.
		/// </summary>
		public DbDataReader GetFarmaciDiabetePerLogAggiornamento(int idAggiornamento)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT fdd.Descr AS Descrizione, fdd.CodFarmaco AS CodiceMinsan, fdd.ExtraInfo, f.CodiceATC, f.Classe, f.Prezzo, aziende.Descrizione AS Azienda ";
				// The INNER JOIN to Farmaci drops rows whose CodFarmaco has no drug in Farmaci,
				// while the LEFT JOIN to FarmaciDitte keeps rows without a company.
				strSql += "FROM AggFarmaciDiabeteDati fdd INNER JOIN Farmaci f ON fdd.CodFarmaco = f.Codice LEFT JOIN FarmaciDitte aziende ON f.CodDittaProd = aziende.CodDitta ";
				strSql += "WHERE (fdd.IdAggiornamento = :IdAggiornamento) AND "
					 + "(fdd.IsNew = 1) AND (fdd.ExtraInfo = 1 OR fdd.ExtraInfo = 2)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdAggiornamento", OracleType.Int32, 4, "IdAggiornamento"));
				cmm.Parameters[":IdAggiornamento"].Value = idAggiornamento;

				return cmm.ExecuteReader();
			}
		}


		/// <summary>
		/// Returns true when the user owns a table named ISAF, so that
		/// GetInfoSbloccoAggiornamentoFarmaci can be called without a missing-table error.
		/// </summary>
		public bool CheckTabellaInfoSbloccoAggiornamentoFarmaci()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT TABLE_NAME FROM SYS.USER_TABLES WHERE (TABLE_NAME = 'ISAF')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Returns a reader over columns D1, D2 and C of every ISAF row. Interpreting them is left
		/// to the caller.
		/// </summary>
		public DbDataReader GetInfoSbloccoAggiornamentoFarmaci()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT t.D1, t.D2, t.C FROM ISAF t";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				return cmm.ExecuteReader();
			}
		}

		/// <summary>
		/// Returns true when the user owns INFOINSTALLAZIONE, which GetIdInstallazione reads.
		/// </summary>
		public bool CheckTabellaInfoInstallazione()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT TABLE_NAME FROM SYS.USER_TABLES WHERE (TABLE_NAME = 'INFOINSTALLAZIONE')";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Returns the trimmed IdInstallazione from the first row of InfoInstallazione, or null
		/// when the table is empty or the value is NULL.
		/// </summary>
		public string GetIdInstallazione()
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT i.IdInstallazione FROM InfoInstallazione i";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return obj.ToString().Trim();
				else
					return null;
			}
		}

		/// <summary>
		/// Returns the trimmed Testo of the module setting under IdFunzione 229 for one centre, or
		/// null when that centre has no such setting.
		/// </summary>
		public string GetIdInstallazioneDaImpostazioniModuli(int idCentro)
		{
			using (OracleCommand cmm = new OracleCommand())
			{
				string strSql = string.Empty;

				strSql = "SELECT im.Testo FROM ImpostazioniModuli im WHERE (im.IdFunzione = 229) AND (im.IdCentro = :IdCentro)";

				cmm.Connection = cn;
				cmm.Transaction = transaction;
				cmm.CommandType = CommandType.Text;
				cmm.CommandText = strSql;

				cmm.Parameters.Add(new OracleParameter(":IdCentro", OracleType.Int32, 4, "IdCentro"));
				cmm.Parameters[":IdCentro"].Value = idCentro;

				object obj = cmm.ExecuteScalar();

				if (obj != null && obj != DBNull.Value)
					return obj.ToString().Trim();
				else
					return null;
			}
		}

		/// <summary>
		/// Runs arbitrary SQL text on the shared connection and transaction and returns the
		/// affected-row count. As with the inserts, a duplicate primary key is reported as 1
		/// instead of throwing.
		/// </summary>
		public int ExecuteCommand(string query)
		{
			try
			{
				using (OracleCommand cmm = new OracleCommand())
				{
					cmm.Connection = cn;
					cmm.Transaction = transaction;
					cmm.CommandType = CommandType.Text;
					cmm.CommandText = query;

					return cmm.ExecuteNonQuery();
				}
			}
			catch (OracleException oex)
			{
				if (oex.Code == VIOLAZIONE_PRIMARYKEY)
					return 1;
				else
					throw oex;
			}
		}

		/// <summary>
		/// Opens the connection only when it is Closed, so repeat calls are harmless. A Broken
		/// connection is left as it is.
		/// </summary>
		public void OpenConnection()
		{
			if (cn.State == ConnectionState.Closed)
				cn.Open();
		}

		/// <summary>
		/// Closes only an Open connection, so calling it twice, or before OpenConnection, does
		/// nothing.
		/// </summary>
		public void CloseConnection()
		{
			if (cn.State == ConnectionState.Open)
				cn.Close();
		}

		/// <summary>
		/// Starts a transaction on the open connection and stores it, so every later command joins
		/// it until a commit or rollback. The connection must already be open.
		/// </summary>
		public void BeginTransaction()
		{
			transaction = cn.BeginTransaction();
		}

		/// <summary>
		/// Commits, disposes and clears the transaction. Later commands then run without one. It
		/// does nothing when no transaction is active.
		/// </summary>
		public void CommitTransaction()
		{
			if (transaction != null)
			{
				transaction.Commit();
				transaction.Dispose();
				transaction = null;
			}
		}

		/// <summary>
		/// Rolls back, disposes and clears the transaction, and does nothing without one. Any
		/// exception is swallowed, as the existing comment says, and DDL already run by a Crea
		/// method stays in place.
		/// </summary>
		public void RollbackTransaction()
		{
			if (transaction != null)
			{
				// The field is cleared only after Rollback and Dispose succeed, so if either
				// throws, transaction keeps its old reference.
				try
				{
					transaction.Rollback();
					transaction.Dispose();
					transaction = null;
				}
				catch (Exception)
				{
					//ok facciamo finta di niente se c'è un errore su una rollback...
				}
			}
		}
	}
}
