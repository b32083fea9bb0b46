/*
 * Implements DbInterface over SqlClient with one SqlConnection and a current SqlTransaction, both
 * held in fields and shared by every method. A caller opens the connection, optionally begins a
 * transaction, runs any number of read or write methods, then commits or rolls back and closes.
 * Each method builds a fresh SqlCommand bound to that connection and transaction, runs
 * parameterised SQL, and maps rows to shared entities. When nothing matches, a method returns
 * null, 0, false or an empty list. Several reads use the same pattern: find a patient's latest
 * date for a value, then join back to the rows at that date. A few methods return open readers
 * that the caller then owns.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

using SymeNix.OneClick.ServerManager.Componenti;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;

namespace SymeNix.OneClick.ServerManager.ADOModels
{
    /// <summary>
    /// Both fields change as the transaction and connection methods run, and SqlConnection itself
    /// is not thread-safe, so one instance serves one caller at a time.
    /// </summary>
    public class SqlServer : DbInterface
    {
        /// <summary>
        /// The only connection every command in this class uses. It is created closed in the
        /// constructor and opened only by OpenConnection.
        /// </summary>
        private SqlConnection dbConnection;
        /// <summary>
        /// Null until BeginTransaction runs. Every command copies it into its Transaction property,
        /// so before that point commands run without a transaction.
        /// </summary>
        private SqlTransaction dbTransaction;

        /// <summary>
        /// Only stores the connection string in a new connection; no query runs until
        /// OpenConnection and a later method.
        /// </summary>
        public SqlServer(string connectionString)
        {
            // Building the SqlConnection does not contact the server. An unreachable server only
            // surfaces at OpenConnection, although a malformed string can already throw here.
            this.dbConnection = new SqlConnection(connectionString);
        }

        /// <summary>
        /// Apre la connessione al database
        /// </summary>
        public void OpenConnection()
        {
            // Checking for Closed makes repeated calls harmless: an already open connection is
            // left as is instead of making Open throw.
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }
        }

        /// <summary>
        /// Chiude la connessione al database
        /// </summary>
        public void CloseConnection()
        {
            // Only an Open connection is closed, so calling this twice, or before OpenConnection,
            // does nothing. Closing a connection with a pending transaction makes the server roll
            // that transaction back.
            if (dbConnection.State == ConnectionState.Open)
            {
                dbConnection.Close();
            }
        }

        /// <summary>
        /// Apre la transazione
        /// </summary>
        public void BeginTransaction()
        {
            // Requires an open connection. Once a transaction is active, SqlClient rejects any
            // command on this connection whose Transaction is not set to it, which is why every
            // method below assigns dbTransaction to its command.
            dbTransaction = dbConnection.BeginTransaction();
        }

        /// <summary>
        /// Conferma la transazione
        /// </summary>
        public void CommitTransaction()
        {
            // Returns quietly when BeginTransaction was never called, so a caller can commit
            // unconditionally after work done outside a transaction.
            if (dbTransaction == null) return;
            dbTransaction.Commit();
        }

        /// <summary>
        /// Annulla la transazione
        /// </summary>
        public void RollbackTransaction()
        {
            // Same guard as CommitTransaction: without a begun transaction there is nothing to
            // undo, and the call does nothing.
            if (dbTransaction == null) return;
            dbTransaction.Rollback();
        }

        #region AnagCampiDinamici

        /// <summary>
        /// Restituisce il capo del protocollo dell'anagrafica
        /// </summary>
        public AnagCampiDinamici GetCampoProtocollo()
        {
            // Stays null when no AnagCampiDinamici row is named ProtocolliDesc, so callers must
            // handle a null result.
            AnagCampiDinamici c = null;

            using (SqlCommand dbCommand = new SqlCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = dbConnection;
                // Null before BeginTransaction, in which case the query simply runs outside any
                // transaction.
                dbCommand.Transaction = dbTransaction;
                // Nome is compared exactly here, unlike GetImpostazioniAnagrafica, which trims and
                // upper-cases the column before comparing.
                dbCommand.CommandText = "SELECT IdCampo, Posizione FROM AnagCampiDinamici WHERE Nome = 'ProtocolliDesc'";

                using (SqlDataReader dbReader = dbCommand.ExecuteReader())
                {
                    // Only the first row is read. Any further rows with the same name are ignored,
                    // and their order is not fixed by the query.
                    if (dbReader.Read())
                    {
                        // Convert.ToInt32 accepts any numeric column type, and throws if IdCampo
                        // or Posizione is NULL.
                        c = new AnagCampiDinamici
                        {
                            IdCampo = Convert.ToInt32(dbReader["IdCampo"]),
                            Posizione = Convert.ToInt32(dbReader["Posizione"])
                        };
                    }
                }
            }

            return c;
        }

        /// <summary>
        /// Returns the settings rows of six fixed registry fields, one object per row, or an empty
        /// list when none exist.
        /// </summary>
        public List<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.ImpostazioniAnagrafica> GetImpostazioniAnagrafica()
        {
            List<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.ImpostazioniAnagrafica> lista = new List<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.ImpostazioniAnagrafica>();
            // Declared outside the loop but replaced by a new instance on every row, so each list
            // element is a separate object.
            SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.ImpostazioniAnagrafica obj = null;

            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = dbConnection;
                cmd.Transaction = dbTransaction;
                // RTRIM and UPPER on the column let stored names with trailing spaces or a
                // different letter case still match. For example, a stored 'Cognome  ' matches
                // 'COGNOME'.
                cmd.CommandText = "SELECT IdCampo, Nome, Tipo, Grandezza, Criptato, QueryRicerca FROM AnagCampiDinamici WHERE UPPER(RTRIM(Nome)) in ('IDANA', 'IDCENTRO', 'SESSO', 'DDN', 'COGNOME', 'NOME')";

                using (SqlDataReader dbReader = cmd.ExecuteReader())
                {
                    while (dbReader.Read())
                    {
                        // A fresh object per row, so adding it to the list never aliases an
                        // earlier element.
                        obj = new FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.ImpostazioniAnagrafica();

                        obj.IdCampo = Convert.ToInt32(dbReader["IdCampo"]);
                        // Text columns are trimmed on read, so fixed-width padding stored in the
                        // database never reaches callers.
                        obj.Nome = dbReader["Nome"].ToString().Trim();
                        obj.Tipo = dbReader["Tipo"].ToString().Trim();
                        obj.Grandezza = Convert.ToInt32(dbReader["Grandezza"]);

                        // A NULL Criptato leaves the property at its default. Any non-zero integer
                        // gives true, so stored values of 1 and 2 both give true.
                        if (dbReader["Criptato"] != DBNull.Value)
                        {
                            obj.Criptato = (Convert.ToInt32(dbReader["Criptato"]) != 0);
                        }

                        // A NULL QueryRicerca leaves the property unset. Otherwise the stored
                        // integer is cast straight to the enum, with no check that it names a
                        // defined member.
                        if (dbReader["QueryRicerca"] != DBNull.Value)
                        {
                            obj.QueryRicerca = (SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.QueryRicercaPazienti)Convert.ToInt32(dbReader["QueryRicerca"]);
                        }

                        lista.Add(obj);
                    }
                }
            }

            return lista;
        }

        #endregion AnagCampiDinamici

        /// <summary>
        /// Lists the patients of one centre that have at least one AnamnesiDiabetologica row with
        /// TipoDiabete = 5. Each patient carries the latest such date as DataDiabete.
        /// </summary>
        public List<AnagraficaOneClick> GetListaAnagraficaArruolabili(int idCentro)
        {
            // Returned empty, never null, when no patient qualifies.
            List<AnagraficaOneClick> lista = new List<AnagraficaOneClick>();

            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = dbConnection;
                cmd.Transaction = dbTransaction;

                // The inner join drops patients with no qualifying anamnesis row, and the grouped
                // subquery gives one row per patient, so each patient appears once. ISNULL treats
                // a missing Deleted or StatoCart as 0, so only patients with both columns 0 or
                // NULL are kept. Results are ordered by surname, then first name.
                cmd.CommandText = @"
                                    SELECT a.IdAna, a.Cognome, a.Nome, a.Sesso, a.DDN,
                                    t.MaxData AS DataDiabete

                                    FROM AnagDati a 
    
                                    INNER JOIN (
                                        SELECT IdAna, MAX(Data) MaxData 
                                        FROM AnamnesiDiabetologica 
                                        WHERE TipoDiabete = 5 
                                        GROUP BY IdAna
                                    ) t ON a.IdAna = t.IdAna 

                                    WHERE a.IdCentro = @IdCentro AND ISNULL(a.Deleted, 0) = 0 AND ISNULL(a.StatoCart, 0) = 0

                                    ORDER BY a.Cognome, a.Nome
                                ";

                // The centre id is bound as a typed Int parameter rather than written into the SQL
                // text.
                cmd.Parameters.Add("@IdCentro", SqlDbType.Int).Value = idCentro;

                using (SqlDataReader dtr = cmd.ExecuteReader())
                {
                    while (dtr.Read())
                    {
                        // NULL names and sex become empty strings, while NULL dates stay null
                        // through the nullable casts. This keeps string properties non-null for
                        // callers.
                        lista.Add(new AnagraficaOneClick()
                        {
                            IdAna = Convert.ToInt32(dtr["IdAna"]),
                            Cognome = dtr["Cognome"] != DBNull.Value ? dtr["Cognome"].ToString().Trim() : string.Empty,
                            Nome = dtr["Nome"] != DBNull.Value ? dtr["Nome"].ToString().Trim() : string.Empty,
                            Sesso = dtr["Sesso"] != DBNull.Value ? dtr["Sesso"].ToString().Trim() : string.Empty,
                            DDN = dtr["DDN"] == DBNull.Value ? (DateTime?)null : (DateTime)dtr["DDN"],
                            DataDiabete = dtr["DataDiabete"] == DBNull.Value ? (DateTime?)null : (DateTime)dtr["DataDiabete"]
                        });
                    }
                }
            }

            // An empty list means no patient of the centre passed the join and filters.
            return lista;
        }

        /// <summary>
        /// Same selection as GetListaAnagraficaArruolabili, but only IdAna and DataDiabete are
        /// returned. StatoCart is not part of the filter, so patients with a non-zero StatoCart are
        /// kept here.
        /// </summary>
        public List<AnagraficaOneClick> GetListaAnagraficaArruolabiliAnonym(int idCentro)
        {
            List<AnagraficaOneClick> lista = new List<AnagraficaOneClick>();

            // Bound to the shared connection and transaction like every other command in this
            // class.
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = dbConnection;
                cmd.Transaction = dbTransaction;

                // Cognome and Nome are not selected but still drive ORDER BY, so this list keeps
                // the alphabetical order of the named one without exposing the names.
                cmd.CommandText = @"
                                    SELECT a.IdAna,
                                    t.MaxData AS DataDiabete

                                    FROM AnagDati a 
    
                                    INNER JOIN (
                                        SELECT IdAna, MAX(Data) MaxData 
                                        FROM AnamnesiDiabetologica 
                                        WHERE TipoDiabete = 5 
                                        GROUP BY IdAna
                                    ) t ON a.IdAna = t.IdAna 

                                    WHERE a.IdCentro = @IdCentro AND ISNULL(a.Deleted, 0) = 0 

                                    ORDER BY a.Cognome, a.Nome
                                ";

                // The only parameter; the TipoDiabete value is a literal inside the SQL.
                cmd.Parameters.Add("@IdCentro", SqlDbType.Int).Value = idCentro;

                using (SqlDataReader dtr = cmd.ExecuteReader())
                {
                    while (dtr.Read())
                    {
                        // Indice is set explicitly to null. Name, sex and birth date are left at
                        // their defaults because they were not read.
                        lista.Add(new AnagraficaOneClick()
                        {
                            IdAna = Convert.ToInt32(dtr["IdAna"]),
                            DataDiabete = dtr["DataDiabete"] == DBNull.Value ? (DateTime?)null : (DateTime)dtr["DataDiabete"],
                            Indice = null
                        });
                    }
                }
            }

            // Empty when the centre has no qualifying patient.
            return lista;
        }

        /// <summary>
        /// Its IdPrescr is the kind of key that GetListaUltimaTerapiaDiab, GetFarmacoIpertensione
        /// and GetFarmacoDislipidemia take as idPrescr.
        /// </summary>
        public int? GetIdPrescrUltimiMesi(int idAna, int mesi)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = dbConnection;
                cmd.Transaction = dbTransaction;

                // TOP 1 with ORDER BY Data DESC keeps only the newest row in the window. Rows
                // dated after today also pass the Data >= @Data test.
                cmd.CommandText = @"
                                    SELECT TOP 1 IdPrescr
                                    FROM FarmaciDatiDescr 
                                    WHERE IdAna = @IdAna AND Data >= @Data
                                    ORDER BY Data DESC
                                    ";

                // Typed Int binding of the patient key.
                cmd.Parameters.Add("@IdAna", SqlDbType.Int).Value = idAna;
                // The cutoff is Today minus mesi months. Only the single most recent prescription
                // at or after that date is returned, or null if there is none.
                cmd.Parameters.Add("@Data", SqlDbType.DateTime).Value = DateTime.Today.AddMonths(-1 * mesi);

                using (SqlDataReader dtr = cmd.ExecuteReader())
                {
                    // DateTime.Today has no time part, so mesi = 0 makes the cutoff today at
                    // midnight: only rows from today onward qualify.
                    if (dtr.Read())
                    {
                        return Convert.ToInt32(dtr["IdPrescr"]);
                    }
                }
            }

            // Reached when the reader has no row, meaning no prescription in the window.
            return null;
        }

        /// <summary>
        /// Uses IdValore -673 and the bounds 10 &lt; Valore &lt; 350. A stored 5 or 400 is skipped
        /// and an older in-range reading is returned instead.
        /// </summary>
        public ValoriNumDati GetUltimoPeso(int idAna)
        {
            return GetUltimoEsame(idAna, "AND IdValore = -673 AND Valore > 10 AND Valore < 350");
        }

        /// <summary>
        /// Uses IdValore -674 and the bounds 40 &lt; Valore &lt; 250. With readings of 180
        /// yesterday and 300 today, 180 is returned because 300 falls outside the bounds.
        /// </summary>
        public ValoriNumDati GetUltimaAltezza(int idAna)
        {
            return GetUltimoEsame(idAna, "AND IdValore = -674 AND Valore > 40 AND Valore < 250");
        }

        /// <summary>
        /// Accepts any of five IdValore codes with no bounds. The extra ordering breaks ties on the
        /// same date: with rows for -1651 and -231 on one day, -231 is returned because IdValore
        /// DESC puts the larger value first.
        /// </summary>
        public ValoriNumDati GetUltimoHbA1c(int idAna)
        {
            return GetUltimoEsame(idAna, "AND IdValore IN (-1651, -1344, -1343, -1342, -231)", ", IdValore DESC");
        }

        /// <summary>
        /// Lists each drug line of one prescription together with its FarmaciDiabete description,
        /// ordered by IdFarm and then IdPasto.
        /// </summary>
        public DbDataReader GetListaUltimaTerapiaDiab(int idAna, int idPrescr)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = dbConnection;
                cmd.Transaction = dbTransaction;

                // The inner join drops lines whose IdFarm has no FarmaciDiabete row.
                cmd.CommandText = @"
                                SELECT fdd.IdFarm, fdd.IdPasto, fdd.Valore, fdd.PosologiaFarmaco, fdd.Orario, fd.Descr Farmaco, fd.TipoIns, fd.CodFarmaco 
                                FROM FarmaciDiabeteDati fdd 
                                INNER JOIN FarmaciDiabete fd ON fd.IdFarm = fdd.IdFarm 
                                WHERE fdd.IdAna = @IdAna AND fdd.IdPrescr = @IdPrescr 
                                ORDER BY fdd.IdFarm, fdd.IdPasto
                                ";

                // Both keys must match, so a prescription id belonging to another patient yields
                // no rows.
                cmd.Parameters.Add("@IdAna", SqlDbType.Int).Value = idAna;
                cmd.Parameters.Add("@IdPrescr", SqlDbType.Int).Value = idPrescr;

                // The reader is returned open and outlives the using block, which disposes only
                // the command. The caller must close the reader. Until then this connection cannot
                // run another command unless the connection string enables multiple active result
                // sets.
                return cmd.ExecuteReader();
            }
        }

        #region Funzioni generiche

        /// <summary>
        /// Returns the single newest non-null row for the patient after the caller's filter, or
        /// null when none matches (TOP 1 of the rows ordered by date). where and orderBy are
        /// formatted into the SQL text rather than bound, so they must be fixed fragments written
        /// in code.
        /// </summary>
        private ValoriNumDati GetUltimoEsame(int idAna, string where, string orderBy = "")
        {
            // Stays null when no row passes the filter.
            ValoriNumDati valore = null;

            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.Connection = dbConnection;
                cmd.Transaction = dbTransaction;

                // string.Format inserts where at {0} and orderBy at {1}. where must start with
                // AND, and orderBy with a comma or be empty, as the callers' fragments do;
                // otherwise the SQL is invalid.
                cmd.CommandText = string.Format(
                    @"
        SELECT TOP 1 IdValore, Data, Valore 
        FROM ValoriNumDati  
        WHERE IdAna = @IdAna AND Valore IS NOT NULL {0} 
        ORDER BY Data DESC {1}
        ", where, orderBy);

                // Only the patient key is bound; every other condition arrives through the
                // formatted fragments.
                cmd.Parameters.Add("@IdAna", SqlDbType.Int).Value = idAna;

                using (SqlDataReader dtr = cmd.ExecuteReader())
                {
                    if (dtr.Read())
                    {
                        // IdValore is read back so that callers accepting several codes, such as
                        // GetUltimoHbA1c, learn which code matched.
                        valore = new ValoriNumDati()
                        {
                            IdValore = Convert.ToInt32(dtr["IdValore"]),
                            Data = Convert.ToDateTime(dtr["Data"]),
                            Valore = Convert.ToDouble(dtr["Valore"])
                        };
                    }
                }
            }

            // Either the single newest matching reading or null.
            return valore;
        }

        #endregion Funzioni generiche

        #region GestioneProtocolli

        /// <summary>
        /// Restituisce l'id del protocollo.
        /// </summary>
        /// <param name="codice"></param>
        /// <returns></returns>
        public int GetIdProtocolloOneClick(string codice)
        {
            // Looks up a protocol by its CodiceSYMENIX code and returns its id, or 0 when the code
            // is unknown.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Compared as given, with no trimming or case folding on either side.
                string commandText = "SELECT p.IdProtocollo FROM AnagProtocolli p WHERE (p.CodiceSYMENIX = @CodiceSYMENIX)";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // The sourceColumn argument only matters for DataAdapter updates. Here the value
                // is assigned directly on the next statement.
                dbCommand.Parameters.Add(new SqlParameter("@CodiceSYMENIX", SqlDbType.VarChar, 100, "CodiceSYMENIX"));

                dbCommand.Parameters["@CodiceSYMENIX"].Value = codice;

                // ExecuteScalar gives the first column of the first row, or null when no row
                // matches. If several protocols share the code, one of them is returned.
                object obj = dbCommand.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    return Convert.ToInt32(obj);
                }
                else
                {
                    // 0 stands for an unknown code. Ids created by CreaProtocolloOneClick are at
                    // least 1, so they never collide with it.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Creazione protocollo OneClick.
        /// </summary>
        /// <param name="protocollo"></param>
        /// <returns></returns>
        public int CreaProtocolloOneClick(FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.AnagProtocolli protocollo)
        {
            // Inserts a protocol row with an id computed here rather than by the database, and
            // returns that id.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // DataInput is stamped with the server clock through GETDATE(), not with a client
                // value.
                string commandText = "INSERT INTO AnagProtocolli (IdProtocollo, CodiceSYMENIX, Descrizione, Visibile, IdLoginInput, DataInput)VALUES (@IdProtocollo, @CodiceSYMENIX, @Descrizione, @Visibile, @IdLoginInput, GETDATE())";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // Parameters are declared with type and size first, then given values once the new
                // id is known.
                dbCommand.Parameters.Add(new SqlParameter("@IdProtocollo", SqlDbType.Int, 4, "IdProtocollo"));
                dbCommand.Parameters.Add(new SqlParameter("@CodiceSYMENIX", SqlDbType.VarChar, 100, "CodiceSYMENIX"));
                dbCommand.Parameters.Add(new SqlParameter("@Descrizione", SqlDbType.VarChar, 100, "Descrizione"));
                dbCommand.Parameters.Add(new SqlParameter("@Visibile", SqlDbType.Int, 4, "Visibile"));
                dbCommand.Parameters.Add(new SqlParameter("@IdLoginInput", SqlDbType.Int, 4, "IdLoginInput"));

                // Reads the current maximum on the same connection and transaction. With ids 3 and
                // 7 present the maximum is 7, so the new row gets 8; on an empty table it gets 1.
                int newIdProtocolliMax = GetMaxIdProtocollo();
                newIdProtocolliMax++;

                // The computed id is bound before execution, so the returned value is the id
                // actually written.
                dbCommand.Parameters["@IdProtocollo"].Value = newIdProtocolliMax;
                dbCommand.Parameters["@CodiceSYMENIX"].Value = protocollo.CodiceSYMENIX;
                dbCommand.Parameters["@Descrizione"].Value = protocollo.Descrizione;
                // Visibile is bound as an Int from the entity, as is IdLoginInput on the next
                // line.
                dbCommand.Parameters["@Visibile"].Value = protocollo.Visibile;
                dbCommand.Parameters["@IdLoginInput"].Value = protocollo.IdLoginInput;

                dbCommand.ExecuteNonQuery();

                // The returned id is the key that AnagProtocolliDati rows refer to through
                // IdProtocollo.
                return newIdProtocolliMax;
            }
        }

        /// <summary>
        /// Restituisce il valore massimo dell'idprotocollo.
        /// </summary>
        private int GetMaxIdProtocollo()
        {
            using (SqlCommand dbCommand = new SqlCommand())
            {
                string commandText = string.Empty;
                // ISNULL turns the NULL that MAX gives on an empty table into 0, so the caller's
                // increment yields 1.
                commandText = "SELECT ISNULL(MAX(IdProtocollo), 0) AS Num FROM AnagProtocolli";
                // Runs in the caller's transaction when one is open, so the maximum reflects rows
                // the caller has already inserted in it.
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // With ISNULL in the query a row always comes back, so this null check only guards
                // ExecuteScalar's general contract.
                object obj = dbCommand.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    return Convert.ToInt32(obj);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Restituisce i pazienti associati ad un protocollo.
        /// </summary>
        /// <param name="idProtocollo"></param>
        /// <returns></returns>
        public DbDataReader GetPazientiConProtocolloOneClick(int idProtocollo)
        {
            // Returns an open reader of the IdAna values linked to the protocol. The caller owns
            // the reader and must dispose it.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // There is no ORDER BY, so patients arrive in an order the server chooses. An
                // unknown protocol id yields a reader with no rows.
                string commandText = "SELECT p.IdAna FROM AnagProtocolliDati p WHERE (p.IdProtocollo = @IdProtocollo)";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // Typed Int binding of the protocol id.
                dbCommand.Parameters.Add(new SqlParameter("@IdProtocollo", SqlDbType.Int, 4, "IdProtocollo"));

                dbCommand.Parameters["@IdProtocollo"].Value = idProtocollo;

                return dbCommand.ExecuteReader();
            }
        }

        /// <summary>
        /// Annulla il protocollo per tutti i pazienti associati.
        /// </summary>
        /// <param name="idProtocollo"></param>
        /// <returns></returns>
        public int AnnullaProtocolloOneClick(int idProtocollo)
        {
            // Removes every patient link of the protocol while keeping the AnagProtocolli row
            // itself. The return value is the number of links removed, 0 when there were none.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                string commandText = "DELETE FROM AnagProtocolliDati WHERE (IdProtocollo = @IdProtocollo)";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // The same protocol id parameter as the reader method above; only links of this id
                // are deleted.
                dbCommand.Parameters.Add(new SqlParameter("@IdProtocollo", SqlDbType.Int, 4, "IdProtocollo"));

                dbCommand.Parameters["@IdProtocollo"].Value = idProtocollo;

                return dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Restituisce i protocolli attivi.
        /// </summary>
        /// <param name="idAna"></param>
        /// <returns></returns>
        public DbDataReader GetDescrizioneProtocolliAttivi(int idAna)
        {
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // The inner join keeps only protocols linked to the patient, newest DataInizio
                // first, so the first row read is the most recently started protocol.
                string commandText = "SELECT p.Descrizione FROM AnagProtocolli p INNER JOIN AnagProtocolliDati pd ON p.IdProtocollo = pd.IdProtocollo WHERE (pd.IdAna = @IdAna) ORDER BY pd.DataInizio DESC";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // An unknown patient yields a reader with no rows rather than an error.
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));

                dbCommand.Parameters["@IdAna"].Value = idAna;

                // Returned open like the other reader methods. The caller must close it before
                // this connection runs another command.
                return dbCommand.ExecuteReader();
            }
        }

        /// <summary>
        /// Aggiorna il campo descrizione protocollo in Anagrafica paziente.
        /// </summary>
        /// <param name="idAna"></param>
        /// <param name="descrizione"></param>
        /// <param name="idLogin"></param>
        public int AggiornaProtocolliDesc(int idAna, string descrizione, int idLogin)
        {
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Also stamps DataModif with the server clock and overwrites IdLoginInput with the
                // login passed in.
                string commandText = "UPDATE AnagDati SET ProtocolliDesc = @ProtocolliDesc, DataModif = GETDATE(), IdLoginInput = @IdLoginInput WHERE (IdAna = @IdAna)";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // ProtocolliDesc is typed VarChar with size 255.
                dbCommand.Parameters.Add(new SqlParameter("@ProtocolliDesc", SqlDbType.VarChar, 255, "ProtocolliDesc"));
                dbCommand.Parameters.Add(new SqlParameter("@IdLoginInput", SqlDbType.Int, 4, "IdLoginInput"));
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                
                // A null descrizione leaves the parameter without a value, and SqlClient then
                // rejects the command. Storing NULL needs DBNull.Value.
                dbCommand.Parameters["@ProtocolliDesc"].Value = descrizione;
                dbCommand.Parameters["@IdLoginInput"].Value = idLogin;
                dbCommand.Parameters["@IdAna"].Value = idAna;

                // Returns the number of rows updated, which is 0 when IdAna matches nothing.
                return dbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Associa un paziente ad un protocollo.
        /// </summary>
        /// <param name="protocollo"></param>
        /// <returns></returns>
        public int InserisciAnagProtocolliDati(FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.AnagProtocolliDati protocollo)
        {
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // DataInput is set by the server, while DataInizio comes from the entity, so the
                // two dates can differ.
                string commandText = "INSERT INTO AnagProtocolliDati (IdProtocollo, IdAna, DataInizio, IdLoginInput, DataInput, IdCentro)VALUES (@IdProtocollo, @IdAna, @DataInizio, @IdLoginInput, GETDATE(), @IdCentro)";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // Parameters are declared first, then filled from the entity below in the same
                // order.
                dbCommand.Parameters.Add(new SqlParameter("@IdProtocollo", SqlDbType.Int, 4, "IdProtocollo"));
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                dbCommand.Parameters.Add(new SqlParameter("@DataInizio", SqlDbType.DateTime, 8, "DataInizio"));
                dbCommand.Parameters.Add(new SqlParameter("@IdLoginInput", SqlDbType.Int, 4, "IdLoginInput"));
                dbCommand.Parameters.Add(new SqlParameter("@IdCentro", SqlDbType.Int, 4, "IdCentro"));
                
                dbCommand.Parameters["@IdProtocollo"].Value = protocollo.IdProtocollo;
                dbCommand.Parameters["@IdAna"].Value = protocollo.IdAna;
                // DataInizio is bound as DateTime, so its time part is stored as given.
                dbCommand.Parameters["@DataInizio"].Value = protocollo.DataInizio;
                dbCommand.Parameters["@IdLoginInput"].Value = protocollo.IdLoginInput;
                dbCommand.Parameters["@IdCentro"].Value = protocollo.IdCentro;
                
                // Returns the number of rows inserted, 1 on success. A failed insert raises a
                // SqlException instead of returning 0.
                return dbCommand.ExecuteNonQuery();
            }
        }

        #endregion GestioneProtocolli

        #region FumatoreRischioCoronarico

        /// <summary>
        /// Ultimo valore del campo fumatore
        /// </summary>
        /// <param name="idAna"></param>
        /// <returns></returns>
        public short? GetUltimoValoreFumatore(int idAna)
        {
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Reads smoking status only from the IdScheda 99 row at the patient's latest date
                // of such rows. The result is null when there is no row or Fumatore is null.
                string commandText = @"
                            SELECT svd.Fumatore
                            FROM StiliDiVitaDati svd
                            INNER JOIN
                            (
                                SELECT IdAna, MAX(Data) MaxData 
                                FROM StiliDiVitaDati 
                                WHERE IdAna = @IdAna AND IdScheda = 99
                                GROUP BY IdAna
                            ) qry
                            ON svd.IdAna = qry.IdAna AND svd.Data = qry.MaxData AND svd.IdScheda = 99
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));

                // The patient key is the only parameter; IdScheda 99 is a literal in the SQL.
                dbCommand.Parameters["@IdAna"].Value = idAna;

                // ExecuteScalar reads Fumatore from the first joined row. Convert.ToInt16 accepts
                // any numeric column type whose value fits in a short.
                Object value = dbCommand.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    return Convert.ToInt16(value);
                else
                    return null;
            }
        }

        /// <summary>
        /// Ultimo valore di un esame
        /// </summary>
        /// <param name="idAna"></param>
        /// <param name="idValore"></param>
        /// <returns></returns>
        public ValoriNumDati GetUltimoValoreEsame(int idAna, int idValore)
        {
            // Stays null when the patient has no non-null reading for that IdValore.
            ValoriNumDati valore = null;

            using (SqlCommand dbCommand = new SqlCommand())
            {
                // The subquery finds the latest date with a non-null value for this patient and
                // IdValore, and the outer join returns the rows at that date. For example,
                // readings of 5.2 on one day and 6.1 on a later day return 6.1 with the later
                // date.
                string commandText = @"
                            SELECT vnd.Valore, vnd.Data
                            FROM ValoriNumDati vnd
                            INNER JOIN
                            (
                                SELECT IdAna, IdValore, MAX(Data) MaxData 
                                FROM ValoriNumDati 
                                WHERE IdAna = @IdAna AND IdValore = @IdValore AND Valore IS NOT NULL 
                                GROUP BY IdAna, IdValore
                            ) qry
                            ON vnd.IdAna = qry.IdAna AND vnd.IdValore = qry.IdValore AND vnd.Data = qry.MaxData
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                dbCommand.Parameters.Add(new SqlParameter("@IdValore", SqlDbType.Int, 4, "IdValore"));

                dbCommand.Parameters["@IdAna"].Value = idAna;
                dbCommand.Parameters["@IdValore"].Value = idValore;

                // Opened and disposed within the method, so the connection is free again on
                // return.
                using (SqlDataReader dtr = dbCommand.ExecuteReader())
                {
                    // Only the first joined row is used. The result carries Data and Valore, while
                    // IdValore keeps its default.
                    if (dtr.Read())
                    {
                        valore = new ValoriNumDati()
                        {
                            Data = Convert.ToDateTime(dtr["Data"]),
                            Valore = Convert.ToDouble(dtr["Valore"])
                        };
                    }
                }

                // Either the latest reading or null.
                return valore;
            }

        }

        /// <summary>
        /// Ultimo valore di un esame
        /// </summary>
        /// <param name="idAna"></param>
        /// <param name="idValore"></param>
        /// <param name="dataLimite"></param>
        /// <returns></returns>
        public ValoriNumDati GetUltimoValoreEsame(int idAna, int idValore, DateTime dataLimite)
        {
            ValoriNumDati valore = null;

            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Same as the two-argument overload, but readings dated before dataLimite are
                // ignored and the limit itself is inclusive. If every reading is older, the result
                // is null even though older data exist.
                string commandText = @"
                            SELECT vnd.Valore, vnd.Data
                            FROM ValoriNumDati vnd
                            INNER JOIN
                            (
                                SELECT IdAna, IdValore, MAX(Data) MaxData 
                                FROM ValoriNumDati 
                                WHERE IdAna = @IdAna AND IdValore = @IdValore AND Data >= @Data AND Valore IS NOT NULL 
                                GROUP BY IdAna, IdValore
                            ) qry
                            ON vnd.IdAna = qry.IdAna AND vnd.IdValore = qry.IdValore AND vnd.Data = qry.MaxData
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // Three typed parameters: patient key, value code and lower date limit.
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                dbCommand.Parameters.Add(new SqlParameter("@IdValore", SqlDbType.Int, 4, "IdValore"));
                dbCommand.Parameters.Add(new SqlParameter("@Data", SqlDbType.DateTime, 4, "Data"));

                dbCommand.Parameters["@IdAna"].Value = idAna;
                dbCommand.Parameters["@IdValore"].Value = idValore;
                // The full DateTime is bound, so a limit with a time of day excludes earlier
                // readings on the same day.
                dbCommand.Parameters["@Data"].Value = dataLimite;

                using (SqlDataReader dtr = dbCommand.ExecuteReader())
                {
                    if (dtr.Read())
                    {
                        // As in the other overload, only Data and Valore are filled.
                        valore = new ValoriNumDati()
                        {
                            Data = Convert.ToDateTime(dtr["Data"]),
                            Valore = Convert.ToDouble(dtr["Valore"])
                        };
                    }
                }

                return valore;
            }

        }

        /// <summary>
        /// Ultimo valore del PAS
        /// </summary>
        /// <param name="idAna"></param>
        /// <param name="dataLimite"></param>
        /// <returns></returns>
        public ValoriNumDati GetUltimoValorePAS(int idAna, DateTime dataLimite)
        {
            ValoriNumDati valore = null;

            using (SqlCommand dbCommand = new SqlCommand())
            {
                // IdValore -685 and the bounds 20 < Valore < 350 are fixed in the subquery. A
                // reading of 400 is skipped, and the latest in-range reading at or after
                // dataLimite is chosen.
                string commandText = @"
                            SELECT vnd.Valore, vnd.Data
                            FROM ValoriNumDati vnd
                            INNER JOIN
                            (
                                SELECT IdAna, IdValore, MAX(Data) MaxData 
                                FROM ValoriNumDati 
                                WHERE IdAna = @IdAna AND IdValore = -685 AND Data >= @Data AND Valore IS NOT NULL AND Valore > 20 AND Valore < 350
                                GROUP BY IdAna, IdValore
                            ) qry
                            ON vnd.IdAna = qry.IdAna AND vnd.IdValore = qry.IdValore AND vnd.Data = qry.MaxData
                            ";
                // Shares the connection and transaction like every command here.
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                dbCommand.Parameters.Add(new SqlParameter("@Data", SqlDbType.DateTime, 4, "Data"));
                
                dbCommand.Parameters["@IdAna"].Value = idAna;
                // dataLimite is inclusive, as in GetUltimoValoreEsame.
                dbCommand.Parameters["@Data"].Value = dataLimite;

                using (SqlDataReader dtr = dbCommand.ExecuteReader())
                {
                    if (dtr.Read())
                    {
                        valore = new ValoriNumDati()
                        {
                            Data = Convert.ToDateTime(dtr["Data"]),
                            Valore = Convert.ToDouble(dtr["Valore"])
                        };
                    }
                }

                return valore;
            }

        }

        /// <summary>
        /// Ultimo valore del PAD
        /// </summary>
        /// <param name="idAna"></param>
        /// <param name="dataLimite"></param>
        /// <returns></returns>
        public ValoriNumDati GetUltimoValorePAD(int idAna, DateTime dataLimite)
        {
            ValoriNumDati valore = null;

            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Identical to GetUltimoValorePAS except for IdValore -686. The bounds are the
                // same 20 and 350, both exclusive.
                string commandText = @"
                            SELECT vnd.Valore, vnd.Data
                            FROM ValoriNumDati vnd
                            INNER JOIN
                            (
                                SELECT IdAna, IdValore, MAX(Data) MaxData 
                                FROM ValoriNumDati 
                                WHERE IdAna = @IdAna AND IdValore = -686 AND Data >= @Data AND Valore IS NOT NULL AND Valore > 20 AND Valore < 350
                                GROUP BY IdAna, IdValore
                            ) qry
                            ON vnd.IdAna = qry.IdAna AND vnd.IdValore = qry.IdValore AND vnd.Data = qry.MaxData
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                dbCommand.Parameters.Add(new SqlParameter("@Data", SqlDbType.DateTime, 4, "Data"));

                dbCommand.Parameters["@IdAna"].Value = idAna;
                // The same inclusive date limit as the PAS query.
                dbCommand.Parameters["@Data"].Value = dataLimite;

                using (SqlDataReader dtr = dbCommand.ExecuteReader())
                {
                    if (dtr.Read())
                    {
                        valore = new ValoriNumDati()
                        {
                            Data = Convert.ToDateTime(dtr["Data"]),
                            Valore = Convert.ToDouble(dtr["Valore"])
                        };
                    }
                }

                return valore;
            }

        }

        /// <summary>
        /// Ultimo valore della Creatinina
        /// </summary>
        /// <param name="idAna"></param>
        /// <returns></returns>
        public ValoriNumDati GetUltimoValoreCreatinina(int idAna)
        {
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Uses IdValore -204 with 0.01 < Valore < 15 and no date limit. With readings of
                // 0.005 today and 1.1 last month, 1.1 is returned.
                string commandText = @"
                            SELECT vnd.Valore, vnd.Data
                            FROM ValoriNumDati vnd
                            INNER JOIN
                            (
                                SELECT IdAna, IdValore, MAX(Data) MaxData 
                                FROM ValoriNumDati 
                                WHERE IdAna = @IdAna AND IdValore = -204 AND Valore IS NOT NULL AND Valore > 0.01 AND Valore < 15
                                GROUP BY IdAna, IdValore
                            ) qry
                            ON vnd.IdAna = qry.IdAna AND vnd.IdValore = qry.IdValore AND vnd.Data = qry.MaxData
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // Only the patient key is bound; the code and bounds are literals.
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));

                dbCommand.Parameters["@IdAna"].Value = idAna;

                using (SqlDataReader dtr = dbCommand.ExecuteReader())
                {
                    if (dtr.Read())
                    {
                        // Returns from inside the reader block rather than through a local, with
                        // the same null-when-empty result as the other reads.
                        return new ValoriNumDati()
                        {
                            Data = Convert.ToDateTime(dtr["Data"]),
                            Valore = Convert.ToDouble(dtr["Valore"])
                        };
                    }
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Ultimo valore della eGFR
        /// </summary>
        /// <param name="idAna"></param>
        /// <returns></returns>
        public ValoriNumDati GetUltimoValoreeGFR(int idAna)
        {
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Uses IdValore -1971 with no range check and no date limit, so any non-null
                // value, including 0 or a negative one, can be returned.
                string commandText = @"
                            SELECT vnd.Valore, vnd.Data
                            FROM ValoriNumDati vnd
                            INNER JOIN
                            (
                                SELECT IdAna, IdValore, MAX(Data) MaxData 
                                FROM ValoriNumDati 
                                WHERE IdAna = @IdAna AND IdValore = -1971 AND Valore IS NOT NULL
                                GROUP BY IdAna, IdValore
                            ) qry
                            ON vnd.IdAna = qry.IdAna AND vnd.IdValore = qry.IdValore AND vnd.Data = qry.MaxData
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));

                dbCommand.Parameters["@IdAna"].Value = idAna;

                // The reader is disposed on both return paths by the using block.
                using (SqlDataReader dtr = dbCommand.ExecuteReader())
                {
                    if (dtr.Read())
                    {
                        return new ValoriNumDati()
                        {
                            Data = Convert.ToDateTime(dtr["Data"]),
                            Valore = Convert.ToDouble(dtr["Valore"])
                        };
                    }
                    else
                        return null;
                }
            }
        }

        // ipertensione

        /// <summary>
        /// Funzione che restituisce se un paziente impostato nell'ultima prescrizione in anamnesi ha farmaco ipertensione
        /// </summary>
        /// <param name="idAna"></param>
        /// <param name="idPrescr"></param>
        /// <returns></returns>
        public int? GetFarmacoIpertensione(int idAna, int idPrescr)
        {
            // Returns the IdFarm of a drug in the given prescription whose CodiceATC starts with
            // any listed prefix, or null when none does. A non-null result therefore answers yes.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // LIKE with a trailing % makes each entry a prefix test. Broader prefixes such as
                // C07 already cover narrower ones like C07B, so removing a narrow entry changes
                // nothing, while removing a broad one can.
                string commandText = @"
                            SELECT fd.IdFarm, f.CodiceATC 

                            FROM FarmaciDati fd 

                            INNER JOIN Farmaci f 
                            ON fd.IdFarm = f.IdFarm 

                            WHERE (fd.IdAna = @IdAna) AND (fd.IdPrescr = @IdPrescr)  
                            AND (
                                f.CodiceATC LIKE 'C02A%' 
                                OR f.CodiceATC LIKE 'C02L%' 
                                OR f.CodiceATC LIKE 'C03%' 
                                OR f.CodiceATC LIKE 'C07B%' 
                                OR f.CodiceATC LIKE 'C07C%' 
                                OR f.CodiceATC LIKE 'C08G%' 
                                OR f.CodiceATC LIKE 'C09BA%' 
                                OR f.CodiceATC LIKE 'C09DA%' 
                                OR f.CodiceATC LIKE 'C04%' 
                                OR f.CodiceATC LIKE 'C07%' 
                                OR f.CodiceATC LIKE 'C08C%'
                                OR f.CodiceATC LIKE 'C09BB%' 
                                OR f.CodiceATC LIKE 'C09DB%' 
                                OR f.CodiceATC LIKE 'C10BX03%' 
                                OR f.CodiceATC LIKE 'C10BX09%' 
                                OR f.CodiceATC LIKE 'C09A%' 
                                OR f.CodiceATC LIKE 'C09B%' 
                                OR f.CodiceATC LIKE 'C09C%'
                                OR f.CodiceATC LIKE 'C10BX10%' 
                                OR f.CodiceATC LIKE 'C09XA%'
                                )
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // Both the patient and the prescription must match; idPrescr usually comes from
                // GetIdPrescrUltimiMesi.
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                dbCommand.Parameters.Add(new SqlParameter("@IdPrescr", SqlDbType.Int, 4, "IdPrescr"));

                dbCommand.Parameters["@IdAna"].Value = idAna;
                dbCommand.Parameters["@IdPrescr"].Value = idPrescr;

                // ExecuteScalar takes the first column, IdFarm, of the first matching row, and
                // CodiceATC is selected but not read. With no ORDER BY, which drug is reported
                // when several match is not fixed.
                Object value = dbCommand.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    return Convert.ToInt32(value);
                else
                    return null;
            }
        }

        /// <summary>
        /// Funzione che restituisce se un paziente impostato nell'ultima prescrizione in anamnesi ha farmaco dislipidemia
        /// </summary>
        /// <param name="idAna"></param>
        /// <param name="idPrescr"></param>
        /// <returns></returns>
        public int? GetFarmacoDislipidemia(int idAna, int idPrescr)
        {
            // Same shape as GetFarmacoIpertensione, with the single prefix C10.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // The prefix C10 matches every C10 code, including C10BX03 listed in
                // GetFarmacoIpertensione, so one drug can make both methods non-null.
                string commandText = @"
                            SELECT fd.IdFarm, f.CodiceATC 

                            FROM FarmaciDati fd 

                            INNER JOIN Farmaci f 
                            ON fd.IdFarm = f.IdFarm 

                            WHERE (fd.IdAna = @IdAna) AND (fd.IdPrescr = @IdPrescr) AND (f.CodiceATC LIKE 'C10%')
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // Typed Int binding of the patient and prescription keys.
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));
                dbCommand.Parameters.Add(new SqlParameter("@IdPrescr", SqlDbType.Int, 4, "IdPrescr"));

                dbCommand.Parameters["@IdAna"].Value = idAna;
                dbCommand.Parameters["@IdPrescr"].Value = idPrescr;

                Object value = dbCommand.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    return Convert.ToInt32(value);
                else
                    return null;
            }
        }

        /// <summary>
        /// Controlla se c'è ASCVD per un paziente
        /// </summary>
        /// <param name="idAna"></param>
        /// <returns></returns>
        public bool CheckASCVD(int idAna)
        {
            // True when the patient has at least one SchedeCodificheDati row whose IdCodice is in
            // the fixed list, false otherwise.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // The codes are literals in the SQL, so changing the set means editing this list.
                // It partly overlaps the list in CheckEventiCardioCerebroVascolari; -3029, for
                // example, is in both.
                string commandText = @"
                            SELECT scd.IdCodice

                            FROM SchedeCodificheDati scd

                            WHERE (scd.IdAna = @IdAna)
                            AND (scd.IdCodice IN 
                            (
                            -3029,
                            -3031,
                            -3032,
                            -3034,
                            -3053,
                            -3054,
                            -3093,
                            -3094,
                            -3095,
                            -3227,
                            -3228,
                            -3229,
                            -3230,
                            -3326,
                            -3337,
                            -3338,
                            -3339,
                            -3340,
                            -3341,
                            -3342,
                            -3343,
                            -3344,
                            -3345,
                            -3346,
                            -3347,
                            -3348,
                            -3349,
                            -3350,
                            -3351,
                            -3352,
                            -3353,
                            -3354,
                            -3355,
                            -3356,
                            -3357,
                            -3367,
                            -3370,
                            -20002,
                            -20006,
                            -20007,
                            -20008,
                            -20009,
                            -20010,
                            -20011,
                            -20012,
                            -20013,
                            -20014,
                            -20015,
                            -20016,
                            -20017,
                            -20018,
                            -20019,
                            -20020,
                            -20021,
                            -20022,
                            -20023,
                            -20024,
                            -20025,
                            -20026,
                            -20027,
                            -20028,
                            -20029,
                            -20030,
                            -20031,
                            -20032,
                            -20033,
                            -20034,
                            -20035,
                            -20036,
                            -20037,
                            -20038,
                            -20039,
                            -20040,
                            -20041,
                            -20042,
                            -20043,
                            -20044,
                            -20045,
                            -20046,
                            -20053,
                            -87391,
                            -87395,
                            -87397,
                            -87399,
                            -87401,
                            -87403,
                            -87405,
                            -87407,
                            -87465,
                            -87466,
                            -87467,
                            -87468,
                            -87469,
                            -87470,
                            -87471,
                            -87472,
                            -87473,
                            -87474,
                            -87475,
                            -87476,
                            -87477,
                            -87478,
                            -87479,
                            -87480,
                            -87481,
                            -87482,
                            -87483,
                            -87484,
                            -87485,
                            -87486,
                            -87487,
                            -87488,
                            -87489,
                            -87490,
                            -87491,
                            -87492,
                            -87493,
                            -87494,
                            -87495,
                            -87496,
                            -87497,
                            -87498,
                            -87499,
                            -87500,
                            -87501,
                            -87502,
                            -87503,
                            -87504,
                            -97391,
                            -97404,
                            -97405,
                            -97406,
                            -97407,
                            -97408,
                            -97409,
                            -97500,
                            -97502,
                            -128674,
                            -128693,
                            -128704,
                            -128707,
                            -128708,
                            -128782,
                            -128792,
                            -128865,
                            -128866,
                            -128867,
                            -128868,
                            -128869,
                            -128870,
                            -128871,
                            -128872,
                            -128873,
                            -128874,
                            -128875,
                            -128876,
                            -128877,
                            -128878,
                            -128879,
                            -128880,
                            -128881,
                            -128882,
                            -128883,
                            -128884
                            ))
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                // The patient key is the only bound value.
                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));

                dbCommand.Parameters["@IdAna"].Value = idAna;

                // Only the existence of a row matters; the IdCodice value read is discarded.
                Object value = dbCommand.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Controlla se ci sono eventi cardio-cerebrovascolari per un paziente
        /// </summary>
        /// <param name="idAna"></param>
        /// <returns></returns>
        public bool CheckEventiCardioCerebroVascolari(int idAna)
        {
            // Same existence test as CheckASCVD over a different code list.
            using (SqlCommand dbCommand = new SqlCommand())
            {
                // Codes such as -3092 or -20047 appear only here, while -3031 appears only in
                // CheckASCVD, so the two checks can disagree for the same patient.
                string commandText = @"
                            SELECT scd.IdCodice

                            FROM SchedeCodificheDati scd

                            WHERE (scd.IdAna = @IdAna) 
                            AND (scd.IdCodice IN 
                            (
                            -3029,
                            -3092,
                            -3093,
                            -3094,
                            -3095,
                            -3227,
                            -3228,
                            -3229,
                            -3230,
                            -3326,
                            -3373,
                            -3374,
                            -3375,
                            -3376,
                            -20002,
                            -20004,
                            -20006,
                            -20007,
                            -20008,
                            -20009,
                            -20010,
                            -20011,
                            -20012,
                            -20013,
                            -20014,
                            -20015,
                            -20016,
                            -20017,
                            -20018,
                            -20019,
                            -20020,
                            -20021,
                            -20022,
                            -20023,
                            -20024,
                            -20025,
                            -20026,
                            -20027,
                            -20028,
                            -20029,
                            -20030,
                            -20031,
                            -20032,
                            -20033,
                            -20034,
                            -20035,
                            -20036,
                            -20037,
                            -20038,
                            -20039,
                            -20040,
                            -20041,
                            -20042,
                            -20043,
                            -20044,
                            -20045,
                            -20046,
                            -20047,
                            -20048,
                            -20050,
                            -20051,
                            -20052,
                            -20053,
                            -20058,
                            -20059,
                            -20060,
                            -20061,
                            -20062,
                            -20063,
                            -20064,
                            -20065,
                            -20066,
                            -20069,
                            -20070,
                            -20071,
                            -87385,
                            -87386,
                            -87387,
                            -87388,
                            -87389,
                            -87390,
                            -87391,
                            -87395,
                            -87397,
                            -87399,
                            -87401,
                            -87403,
                            -87405,
                            -87407,
                            -87448,
                            -87451,
                            -87452,
                            -87453,
                            -87454,
                            -87455,
                            -87456,
                            -87460,
                            -87461,
                            -87462,
                            -87464,
                            -87465,
                            -87466,
                            -87467,
                            -87468,
                            -87469,
                            -87470,
                            -87471,
                            -87472,
                            -87473,
                            -87474,
                            -87475,
                            -87476,
                            -87477,
                            -87478,
                            -87479,
                            -87480,
                            -87481,
                            -87482,
                            -87483,
                            -87484,
                            -87485,
                            -87486,
                            -87487,
                            -87488,
                            -87489,
                            -87490,
                            -87491,
                            -87492,
                            -87493,
                            -87494,
                            -87495,
                            -87496,
                            -87497,
                            -87498,
                            -87499,
                            -87500,
                            -87501,
                            -87502,
                            -87503,
                            -87504,
                            -97391,
                            -97392,
                            -97404,
                            -97405,
                            -97406,
                            -97407,
                            -97408,
                            -97409,
                            -97494,
                            -97495,
                            -97496,
                            -97497,
                            -97498,
                            -97500,
                            -97501,
                            -97502
                            ))
                            ";
                dbCommand.CommandType = CommandType.Text;
                dbCommand.Connection = this.dbConnection;
                dbCommand.Transaction = this.dbTransaction;
                dbCommand.CommandText = commandText;

                dbCommand.Parameters.Add(new SqlParameter("@IdAna", SqlDbType.Int, 4, "IdAna"));

                dbCommand.Parameters["@IdAna"].Value = idAna;

                // ExecuteScalar returns null when no row matches, giving false; any matching row
                // gives true.
                Object value = dbCommand.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    return true;
                else
                    return false;
            }
        }

        #endregion FumatoreRischioCoronarico
    }
}
