/*
 * Runs fixed SELECT queries against an OleDb database over one shared connection and returns each
 * result to the caller as a DbDataReader. The constructor only builds the connection, so
 * OpenConnection must be called before any query method and CloseConnection once reading is done.
 * Most list queries take a cut-off date, keep rows updated on or after it, and order them by that
 * date and then by a key, so changes come back in a stable, replayable order. The remaining
 * methods return whole tables, single rows or key lists that callers can use for consistency
 * checks.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    internal class AccessDataProvider
    {
        /// <summary>
        /// The one connection that every query method uses. It is created closed, and only
        /// OpenConnection and CloseConnection change its state, so readers returned by the Get
        /// methods depend on it staying open while they are read.
        /// </summary>
        private OleDbConnection cn;

        /// <summary>
        /// Builds the connection without opening it, so a malformed connection string or an
        /// unreachable database file is only reported by the first OpenConnection call.
        /// </summary>
        public AccessDataProvider(string connectionString)
        {
            cn = new OleDbConnection(connectionString);
        }

        /// <summary>
        /// Returns the row or rows carrying the highest NVersione. The subquery computes the
        /// maximum and the outer query matches it, so two rows sharing the top version both come
        /// back. An empty table makes MAX return NULL, nothing equals NULL, and the reader is
        /// empty.
        /// </summary>
        public DbDataReader GetInfoVersioneAggiornamento()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT NVersione, DataAgg FROM FarmaciVersioneAgg " +
                         @"WHERE NVersione = ( " +
                         @"    SELECT MAX(NVersione) AS MaxNVersione " +
                         @"    FROM FarmaciVersioneAGG)";

                // ExecuteReader needs this connection to be open already; on a closed connection
                // it throws instead of opening it.
                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Keeps notes whose Nota1 has visible text and whose Nota2 is NULL or blank. A row with
        /// Nota1 = ' ' fails the TRIM test and is dropped, while a row with Nota2 = '  ' passes
        /// because TRIM turns it into an empty string.
        /// </summary>
        public DbDataReader GetListaElencoNOTE()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT en.CodiceElemento, en.NotaEstesa, en.Nota1, en.Annullato " +
                         @"FROM ElencoNOTE en " +
                         @"WHERE (en.Nota1 IS NOT NULL AND TRIM(en.Nota1) <> '') AND (en.Nota2 IS NULL OR TRIM(en.Nota2) = '') " + 
                         @"ORDER BY en.Nota1";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// The INNER JOIN drops any TabFarmaciNote2 row whose CodNote has no matching
        /// CodiceElemento, and it repeats a row once for each matching note. No date filter is
        /// applied, so the whole table is read every time.
        /// </summary>
        public DbDataReader GetListaTabFarmaciNote2()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT fn2.CodProdotto, fn2.DataAgg, en.NotaEstesa, en.Nota1, en.Nota2 " +
                         @"FROM TabFarmaciNote2 fn2 INNER JOIN ElencoNote en ON fn2.CodNote = en.CodiceElemento " + 
                         @"ORDER BY fn2.CodProdotto";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Incremental read: the comparison is &gt;=, so rows stamped exactly at the cut-off are
        /// included again. OleDbType.Date keeps the time of day, so passing midnight of a day
        /// includes every row from that day onward.
        /// </summary>
        public DbDataReader GetListaTabAtcGmp(DateTime dataAggiornamento)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tag.CodAtcGmo, tag.Descrizione, tag.TipoMov, tag.DataAgg, tag.Annullato " +
                         @"FROM TabAtcGmp tag " +
                         @"WHERE (tag.DataAgg >= @DataAgg) " +
                         @"ORDER BY tag.DataAgg, tag.CodAtcGmo";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                // OleDb binds parameters by position, not by name. The single parameter added here
                // fills the single placeholder in the SQL, so when placeholders are added, the Add
                // calls must follow the order in which they appear in the text.
                cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAgg"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Same incremental pattern as the other dated lists: rows with DataAgg on or after the
        /// cut-off, in DataAgg order and then by CodDitta, so ties on the same timestamp come back
        /// in a fixed order.
        /// </summary>
        public DbDataReader GetListaTabDitte(DateTime dataAggiornamento)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT td.CodDitta, td.Descrizione, td.TipoMov, td.DataAgg, td.Annullato " +
                         @"FROM TabDitte td " +
                         @"WHERE (td.DataAgg >= @DataAgg) " +
                         @"ORDER BY td.DataAgg, td.CodDitta";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAgg"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Besides the usual code, description, movement type, date and cancelled flag, this list
        /// also returns Dati1 and Dati2, so a reader shared with the other dated lists cannot
        /// assume five columns.
        /// </summary>
        public DbDataReader GetListaTabNoteFarmaco(DateTime dataAggiornamento)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tnf.CodNota, tnf.Descrizione, tnf.TipoMov, tnf.DataAgg, tnf.Annullato, tnf.Dati1, tnf.Dati2 " +
                         @"FROM TabNoteFarmaco tnf " +
                         @"WHERE (tnf.DataAgg >= @DataAgg) " +
                         @"ORDER BY tnf.DataAgg, tnf.CodNota";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAgg"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Incremental list keyed by CodPA, filtered and ordered by DataAgg like the other dated
        /// tables.
        /// </summary>
        public DbDataReader GetListaTabPrincipioAttivo(DateTime dataAggiornamento)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tpa.CodPA, tpa.Descrizione, tpa.TipoMov, tpa.DataAgg, tpa.Annullato " +
                         @"FROM TabPrincipioAttivo tpa " +
                         @"WHERE (tpa.DataAgg >= @DataAgg) " +
                         @"ORDER BY tpa.DataAgg, tpa.CodPA";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAgg"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// The cut-off is bound to the only placeholder in this query, the one in the
        /// DataAggFenlevel comparison.
        /// </summary>
        public DbDataReader GetListaTabFarmaci(DateTime dataAggiornamento)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                // Products are filtered and ordered by DataAggFenlevel, not by a DataAgg column. Ties
                // on the date are ordered by IdEt.
                strSQL = @"SELECT tf.CodProdotto, tf.Descrizione, tf.PrezzoEuro, tf.CodDittaProd, tf.CodAtcGmpProd, tf.CommercioStato, tf.Commercio, " +
                         @"       tf.DataAggFenlevel, tf.Classe, tf.CodNote, tf.CodPA, tf.IdEt, tf.TipoMov, tf.Annullato " +
                         @"FROM TabFarmaci tf " +
                         @"WHERE (tf.DataAggFenlevel >= @DataAggFenlevel) " +
                         @"ORDER BY tf.DataAggFenlevel, tf.IdEt";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                cmd.Parameters.Add(new OleDbParameter("@DataAggFenlevel", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAggFenlevel"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// With forCheck set, the date is ignored and every row whose TipoMov differs from 'A'
        /// comes back, grouped by TipoIns. Rows with a NULL TipoMov are excluded in that mode,
        /// because NULL &lt;&gt; 'A' is not true in SQL. Without forCheck it is the usual
        /// incremental list ordered by DataAgg and IDIns.
        /// </summary>
        public DbDataReader GetListaTabNomiInsuline(DateTime dataAggiornamento, bool forCheck = false)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                if (forCheck == true)
                {
                    strSQL = @"SELECT tni.IDIns, tni.Descr, tni.TipoIns, tni.Visibile, tni.Ordine, tni.DescrAbbrev, tni.CodFarmaco, tni.PrincAttivo, tni.VisPer, tni.DataAgg, tni.TipoMov, tni.UM, tni.CodPA, tni.ValMin, tni.ValMax, tni.ValQuantum " +
                        @"FROM TabNomiInsuline tni " +
                        @"WHERE (tni.TipoMov <> 'A') " +
                        @"ORDER BY tni.TipoIns";
                }
                else
                { 
                    strSQL = @"SELECT tni.IDIns, tni.Descr, tni.TipoIns, tni.Visibile, tni.Ordine, tni.DescrAbbrev, tni.CodFarmaco, tni.PrincAttivo, tni.VisPer, tni.DataAgg, tni.TipoMov, tni.UM, tni.CodPA, tni.ValMin, tni.ValMax, tni.ValQuantum " +
                             @"FROM TabNomiInsuline tni " +
                             @"WHERE (tni.DataAgg >= @DataAgg) " +
                             @"ORDER BY tni.DataAgg, tni.IDIns";
                }

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                // The date parameter is added in both modes, so in the forCheck mode the command
                // carries a parameter that its text does not reference.
                cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAgg"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Looks up the rows with a given IDIns. This query omits ValMin, ValMax and ValQuantum, so
        /// a caller reading those columns by name from this reader will fail where it succeeds on
        /// the list query.
        /// </summary>
        public DbDataReader GetTabNomiInsuline(int iDIns)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tni.IDIns, tni.Descr, tni.TipoIns, tni.Visibile, tni.Ordine, tni.DescrAbbrev, tni.CodFarmaco, tni.PrincAttivo, tni.VisPer, tni.DataAgg, tni.TipoMov, tni.UM, tni.CodPA " +
                         @"FROM TabNomiInsuline tni " +
                         @"WHERE (tni.IDIns = @IDIns)";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                cmd.Parameters.Add(new OleDbParameter("@IDIns", System.Data.OleDb.OleDbType.Integer));
                cmd.Parameters["@IDIns"].Value = iDIns;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// With forCheck set, rows are kept unless TipoMov is exactly 'A'. Unlike the insulin-name
        /// check, this one explicitly keeps NULL movement types. In that mode no parameter is
        /// attached, since the SQL has no placeholder.
        /// </summary>
        public DbDataReader GetListaTabTipiInsuline(DateTime dataAggiornamento, bool forCheck = false)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                if (forCheck == true)
                {
                    strSQL = @"SELECT tti.TipoIns, tti.Descrizione, tti.Condizione, tti.CodATC, tti.TipoMov, tti.DataAgg " +
                             @"FROM TabTipiInsuline tti " +
                             @"WHERE (tti.TipoMov <> 'A') OR (tti.TipoMov = '') OR (tti.TipoMov IS NULL) " +
                             @"ORDER BY tti.TipoIns";
                }
                else
                {
                    strSQL = @"SELECT tti.TipoIns, tti.Descrizione, tti.Condizione, tti.CodATC, tti.TipoMov, tti.DataAgg " +
                    @"FROM TabTipiInsuline tti " +
                    @"WHERE (tti.DataAgg >= @DataAgg) " +
                    @"ORDER BY tti.DataAgg, tti.TipoIns";

                    // The parameter is added only in this branch because only the dated query has
                    // a placeholder to bind it to.
                    cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                    cmd.Parameters["@DataAgg"].Value = dataAggiornamento;
                }

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Incremental product list filtered and ordered by DataAgg and then IdProdotto. Among
        /// other fields it returns the price, cost, stock and minimum-lot columns.
        /// </summary>
        public DbDataReader GetListaTabPresidi(DateTime dataAggiornamento)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tp.IdProdotto, tp.Descrizione, tp.Visibile, tp.Prezzo, tp.Codice, tp.CentroCosto, tp.Costo, tp.Confezione, tp.Giacenza, tp.LottoMinimo, " +
                         @"tp.CodiceATC, tp.Commercio, tp.Annullato, tp.DataAgg, tp.CodFarmaco, tp.TipoMov, tp.CodDittaProd, tp.PrimoInserimento " +
                         @"FROM TabPresidi tp " +
                         @"WHERE (tp.DataAgg >= @DataAgg) " +
                         @"ORDER BY tp.DataAgg, tp.IdProdotto";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAgg"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// The derived table groups TabFarmaci by the five selected columns, which collapses
        /// product rows that are identical in those columns. If one product has two rows that
        /// differ, for example in Classe, the derived table keeps both, and each of that product's
        /// equivalence-group rows appears twice in the result.
        /// </summary>
        public DbDataReader GetListaTabFarmacoGruppoEquivalenza()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT ge.CodProdotto, ge.CodGE, fa.codpa, fa.codatcgmpprod, fa.Classe, fa.CodNote "+
                         @"FROM TabFarmacoGruppoEquivalenza ge "+
                         @" inner join "+
                         @" ( "+
                         @" select codprodotto, codpa, codAtcGmpProd, Classe, CodNote from TabFarmaci "+
                         @" group by codprodotto, codpa, codAtcGmpProd, Classe, CodNote "+
                         @" ) fa "+
                         @" ON Fa.CodProdotto=GE.CodProdotto "+
                         @" ORDER BY ge.CodGE";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Whole mapping table, ordered by CodPA. No filter is applied, so one CodPA can appear on
        /// several rows with different ATC codes.
        /// </summary>
        public DbDataReader GetListaTabPA_ATC()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT CodPA, CodiceATC " +
                         @"FROM Tab_PA_ATC " + 
                         @" ORDER BY CodPA";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Groups are ordered by DataAgg and then IdGE, not by CodGE, so ties on the timestamp
        /// follow the numeric identifier.
        /// </summary>
        public DbDataReader GetListaTABGruppoEquivalenza(DateTime dataAggiornamento)
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT ge.CodGE, ge.Descrizione, ge.DescrizioneEstesa, ge.Annullato, ge.TipoMov, ge.DataAgg, ge.IdGE " +
                         @"FROM TABGruppoEquivalenza ge " +
                         @"WHERE (ge.DataAgg >= @DataAgg) " + 
                         @"ORDER BY ge.DataAgg, ge.IdGE";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                cmd.Parameters.Add(new OleDbParameter("@DataAgg", System.Data.OleDb.OleDbType.Date));
                cmd.Parameters["@DataAgg"].Value = dataAggiornamento;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Chains four inner joins: insulin name to group membership by product code, to the
        /// product joined with its active ingredient, then to the group itself. Access requires
        /// each additional join to be nested in parentheses as written. An insulin name missing any
        /// link is dropped. The GROUP BY over all selected columns acts as a DISTINCT, removing
        /// duplicates produced by the joins.
        /// </summary>
        public DbDataReader GetListaFarmaciGEMancantiInFD()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT TABGruppoEquivalenza.IdGE, TABGruppoEquivalenza.CodGE, TABGruppoEquivalenza.Descrizione, TABGruppoEquivalenza.Annullato, TABGruppoEquivalenza.DataAgg, TabNomiInsuline.UM, TabFarmaci.CodPA, TabNomiInsuline.TipoIns, TabPrincipioAttivo.Descrizione AS DescrPA " +
                         @" FROM ((TabNomiInsuline " +
                         @"        INNER JOIN TabFarmacoGruppoEquivalenza ON TabNomiInsuline.CodFarmaco = TabFarmacoGruppoEquivalenza.CodProdotto) " +
                         @"        INNER JOIN  " +
                         @"        (TabFarmaci " +
                                  @" INNER JOIN TabPrincipioAttivo ON TabFarmaci.CodPA = TabPrincipioAttivo.CodPA) " +
                                  @" ON TabNomiInsuline.CodFarmaco = TabFarmaci.CodProdotto) " +
                                  @" INNER JOIN TABGruppoEquivalenza ON TabFarmacoGruppoEquivalenza.CodGE = TABGruppoEquivalenza.CodGE " +
                                  @" group by TABGruppoEquivalenza.IdGE, TABGruppoEquivalenza.CodGE, TABGruppoEquivalenza.Descrizione, TABGruppoEquivalenza.Annullato, TABGruppoEquivalenza.DataAgg, TabNomiInsuline.UM, TabFarmaci.CodPA, TabNomiInsuline.TipoIns, TabPrincipioAttivo.Descrizione " +
                                  @" ORDER BY TABGruppoEquivalenza.IdGE";
                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Reads every settings row with no ORDER BY, so when several rows exist the caller cannot
        /// rely on their order.
        /// </summary>
        public DbDataReader GetImpostazioni()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT Id, DataRilascio, DataScadenza, Versione, Controllo " +
                         @"FROM Impostazioni";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Key list of every product, regardless of date, ordered by IdEt, so it can be walked in
        /// step with another list sorted the same way.
        /// </summary>
        public DbDataReader GetListaFarmaciPerCheck()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tf.IdEt, tf.CodProdotto " +
                         @"FROM TabFarmaci tf " +
                         @"ORDER BY tf.IdEt";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Same shape and order as the product key list but read from TabFarmaci_NoFarmaci, so the
        /// two readers can be handled by the same code.
        /// </summary>
        public DbDataReader GetListaFarmaciNoFarmaciPerCheck()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tf.IdEt, tf.CodProdotto " +
                         @"FROM TabFarmaci_NoFarmaci tf " +
                         @"ORDER BY tf.IdEt";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Returns only the active-ingredient codes, sorted, with no date filter.
        /// </summary>
        public DbDataReader GetListaPrincipiAttiviPerCheck()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tpa.CodPA " +
                         @"FROM TabPrincipioAttivo tpa " +
                         @"ORDER BY tpa.CodPA";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Returns every group's IdGE and CodGE ordered by IdGE, matching the order used by the
        /// incremental group list.
        /// </summary>
        public DbDataReader GetListaGruppiEquivalenzaPerCheck()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT tge.IdGE, tge.CodGE " +
                         @"FROM TABGruppoEquivalenza tge " +
                         @"ORDER BY tge.IdGE";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// DISTINCT removes rows repeating the same IDIns and CodFarmaco pair, but one IDIns still
        /// appears once for each different CodFarmaco.
        /// </summary>
        public DbDataReader GetListaFarmaciDiabetePerCheck()
        {
            using (OleDbCommand cmd = new OleDbCommand())
            {
                string strSQL = string.Empty;

                strSQL = @"SELECT DISTINCT tni.IDIns, tni.CodFarmaco " +
                         @"FROM TabNomiInsuline tni " +
                         @"ORDER BY tni.IDIns";

                cmd.Connection = cn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;

                return cmd.ExecuteReader();
            }
        }

        /// <summary>
        /// Opens only from the Closed state, so calling it twice is harmless. A connection in any
        /// other state, such as Broken, is left as it is and is not reopened.
        /// </summary>
        public void OpenConnection()
        {
            if (cn.State == System.Data.ConnectionState.Closed)
            {
                cn.Open();
            }
        }

        /// <summary>
        /// Closes only an Open connection, so a repeated call does nothing. Readers still reading
        /// through this connection cannot continue after it closes.
        /// </summary>
        public void CloseConnection()
        {
            if (cn.State == System.Data.ConnectionState.Open)
            {
                cn.Close();
            }
        }
    }
}
