/*
 * Runs the user, login, centre, permission and group statements for ManagerUtenti against SQL
 * Server or Oracle. Every method follows the same order: Load clears the previous parameters and
 * sets the named query, the typed Add helpers bind each value by name with the engine's parameter
 * type, and then one execute call returns mapped entities, a row count or a scalar. No method here
 * opens a connection or a transaction; ManagerUtenti's Esegui does that around each job. The
 * insert methods ask NewId for the key first and write it back into the object they were given.
 * The delete-then-insert methods run several separate statements, so they are all-or-nothing only
 * inside the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ;
using SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.Models;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.ADOModels
{
    /// <summary>
    /// Data access of ManagerUtenti. Each query is the embedded script
    /// "ADOModels.&lt;ENGINE&gt;.&lt;Nome&gt;.sql" of this assembly (ORACLE with :name binds, SQL with @name), so
    /// the engine only decides which folder is read and which parameter types are added.
    /// </summary>
    internal class ADOUtenti : BaseDataAccess
    {
        /// <summary>
        /// Prefix handed to LoadQueryFromContent together with the query name; every query of this
        /// class is looked up under it.
        /// </summary>
        private const string NameSpace = "SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.ADOModels";

        /// <summary>
        /// connectionString and dbType go straight to BaseDataAccess; DBEngineType later picks the
        /// parameter types in Add and the command type in NewId.
        /// </summary>
        internal ADOUtenti(string connectionString, DBEngineType dbType) : base(connectionString, dbType)
        { }

        #region Helpers
        /// <summary>
        /// Parameters are cleared before the new query is set, so values bound for an earlier
        /// statement on the same object do not reach the next one. This matters where one method
        /// runs several statements in a row, as CopiaPermessiTipoLogin and SaveDettagliLoginTipo
        /// do.
        /// </summary>
        private void Load(string queryName)
        {
            ClearCommandParameters();
            Query = LoadQueryFromContent(NameSpace, queryName);
        }

        /// <summary>
        /// Each value carries both possible types and only one is used: SqlDbType when the engine
        /// is SQL, OracleType for any other engine (ORACLE).
        /// </summary>
        private void Add(string name, object value, OracleType oracleType, SqlDbType sqlType)
        {
            if (DBEngineType == DBEngineType.SQL)
                AddParameter(name, sqlType, value);
            else
                AddParameter(name, oracleType, value);
        }

        /// <summary>
        /// A null int is bound as a null value, which the nullable filters and optional ids rely
        /// on.
        /// </summary>
        private void AddInt(string name, int? value) { Add(name, value, OracleType.Int32, SqlDbType.Int); }
        /// <summary>
        /// Booleans are stored as integers: true is bound as 1 and false as 0, on both engines.
        /// </summary>
        private void AddBool(string name, bool value) { Add(name, value ? 1 : 0, OracleType.Int32, SqlDbType.Int); }
        private void AddString(string name, string value) { Add(name, value, OracleType.VarChar, SqlDbType.VarChar); }
        /// <summary>
        /// Long texts, such as the centre's RTF and plain headings, use the large-text types (Clob,
        /// NText) instead of VarChar.
        /// </summary>
        private void AddText(string name, string value) { Add(name, value, OracleType.Clob, SqlDbType.NText); }
        private void AddDate(string name, DateTime? value) { Add(name, value, OracleType.DateTime, SqlDbType.DateTime); }

        /// <summary>
        /// The new key comes from a separate GetNewId call made before the insert, using the
        /// command type of the current engine.
        /// </summary>
        private int NewId(string tableName, string fieldId)
        {
            if (DBEngineType == DBEngineType.SQL)
                return GetNewId<SqlCommand>(tableName, fieldId);
            return GetNewId<OracleCommand>(tableName, fieldId);
        }

        /// <summary>
        /// Executes the query loaded so far, with the parameters added so far, and maps every row
        /// to T.
        /// </summary>
        private List<T> Read<T>()
        {
            return GetAllEntities<T>(ExecuteReader());
        }

        /// <summary>
        /// Same as Read, but maps the result to a single entity; GetUtente relies on this to report
        /// an unknown user as null.
        /// </summary>
        private T ReadOne<T>()
        {
            return GetSingleEntity<T>(ExecuteReader());
        }
        #endregion

        #region Login
        /// <summary>The login with its operator and, when it is enabled there, its data in the centre.</summary>
        internal Utente GetUtente(string userName, int idCentro)
        {
            Load("GetUtente");
            // The user name is trimmed, so surrounding spaces typed at login do not change the
            // lookup.
            AddString("Login", userName.Trim());
            AddInt("IdCentro", idCentro);
            return ReadOne<Utente>();
        }

        internal UtentePassword GetPassword(int idLogin)
        {
            Load("GetPassword");
            AddInt("IdLogin", idLogin);
            return ReadOne<UtentePassword>();
        }

        /// <summary>Writes the password in the new coding (Password2).</summary>
        internal int ChangePassword(int idLogin, string password)
        {
            Load("ChangePassword");
            AddString("Password2", password);
            // The password date is set to now, so the months of validity checked at login count
            // again from this change.
            AddDate("DataPassword", DateTime.Now);
            AddInt("IdLogin", idLogin);
            return ExecuteNoQuery();
        }

        /// <summary>Writes the password in the old coding (Password), salted, with its salt.</summary>
        internal int ChangePasswordWithSalt(int idLogin, string password, string salt)
        {
            Load("ChangePasswordWithSalt");
            AddString("Password", password);
            AddString("Salt", salt);
            AddDate("DataPassword", DateTime.Now);
            AddInt("IdLogin", idLogin);
            return ExecuteNoQuery();
        }

        /// <summary>Writes the password in the old coding (Password).</summary>
        internal int ChangePasswordOld(int idLogin, string password)
        {
            Load("ChangePasswordOld");
            AddString("Password", password);
            AddDate("DataPassword", DateTime.Now);
            AddInt("IdLogin", idLogin);
            return ExecuteNoQuery();
        }

        internal int UpdateDataUltimoAccesso(int idLogin)
        {
            Load("UpdateDataUltimoAccesso");
            // The last-access time comes from this server's clock, not from the caller.
            AddDate("DataUltimoAccesso", DateTime.Now);
            AddInt("IdLogin", idLogin);
            return ExecuteNoQuery();
        }

        internal int UpdateNoteUtenteLogin(int idLogin, string nota)
        {
            Load("UpdateNoteUtenteLogin");
            AddString("Note", nota);
            AddInt("IdLogin", idLogin);
            return ExecuteNoQuery();
        }

        internal int AddLogAttivitaUtenti(LogAttivitaUtenti log)
        {
            Load("AddLogAttivitaUtenti");
            AddDate("Data", log.Data);
            AddInt("IdLogin", log.IdLogin);
            AddInt("IdCentro", log.IdCentro);
            // The activity kind is stored as its integer enum value.
            AddInt("TipoAttivita", (int)log.TipoAttivita);
            AddString("IndirizzoIP", log.IndirizzoIP);
            AddString("SistemaOperativo", log.SistemaOperativo);
            return ExecuteNoQuery();
        }

        internal List<UtenteBase> GetUtenti()
        {
            Load("GetUtenti");
            return Read<UtenteBase>();
        }

        internal LoginUtenteDB GetLogin(int idLogin)
        {
            Load("GetLogin");
            AddInt("IdLogin", idLogin);
            return ReadOne<LoginUtenteDB>();
        }

        internal Operator GetOperator(int idOper)
        {
            Load("GetOperator");
            AddInt("IdOper", idOper);
            return ReadOne<Operator>();
        }

        /// <summary>
        /// Updates the login (user name, new password when one is given, salt, password date). No row
        /// changes when another login already has the user name.
        /// </summary>
        internal int EditLogin(LoginUtenteDB login, bool withLDAP)
        {
            Load("EditLogin");
            AddString("Login", login.Login);
            AddString("Password2", login.Password2);
            AddString("Salt", login.Salt);
            AddDate("DataPassword", login.DataPassword);
            // withLDAP is bound as 1 or 0 like every other flag.
            AddBool("UtenteLDAP", withLDAP);
            // IdLoginInput and DataInput record who last wrote the row and when; callers fill them
            // before each write.
            AddInt("IdLoginInput", login.IdLoginInput);
            AddDate("DataInput", login.DataInput);
            AddInt("IdLogin", login.IdLogin);
            return ExecuteNoQuery();
        }

        internal int EditOperator(Operator oper)
        {
            // A null operator writes nothing and counts as zero rows, so UpdateLoginOperatore can
            // add the result to its count without a separate check.
            if (oper == null)
                return 0;
            Load("EditOperator");
            AddOperatorFields(oper);
            AddInt("IdOper", oper.IdOper);
            return ExecuteNoQuery();
        }

        /// <summary>
        /// Shared by EditOperator and InsertOperator. Binding is by name, so the insert can add
        /// IdOper before these fields and the edit after them.
        /// </summary>
        private void AddOperatorFields(Operator oper)
        {
            AddString("Cognome", oper.Cognome);
            AddString("Nome", oper.Nome);
            AddString("CodFiscale", oper.CodFiscale);
            AddString("Codice", oper.Codice);
            AddString("CodiceEMPAM", oper.CodiceEMPAM);
            AddString("Indirizzo", oper.Indirizzo);
            AddString("Localita", oper.Localita);
            AddString("Telefono", oper.Telefono);
            AddString("Cellulare", oper.Cellulare);
            AddString("Email", oper.Email);
            AddInt("IdRapporto", oper.IdRapporto);
            AddInt("IdReparto", oper.IdReparto);
        }

        internal int InsertOperator(Operator oper)
        {
            // The id is stored in oper before the insert runs, and InsertLoginOperatore then
            // copies oper.IdOper into the login. If the insert fails, the object still holds the
            // id it was given.
            oper.IdOper = NewId("Operatori", "IdOper");
            Load("InsertOperator");
            AddInt("IdOper", oper.IdOper);
            AddOperatorFields(oper);
            AddInt("IdLoginInput", oper.IdLoginInput);
            AddDate("DataInput", oper.DataInput);
            return ExecuteNoQuery();
        }

        /// <summary>Inserts the login of a new user; the password is already coded.</summary>
        internal int InsertLogin(LoginOperatore lo)
        {
            // As with operators, the new IdLogin is put on the passed object, so the caller can
            // enable it in a centre right after the insert.
            lo.IdLogin = NewId("Login", "IdLogin");
            Load("InsertLogin");
            AddInt("IdLogin", lo.IdLogin);
            AddString("Login", lo.Login);
            AddString("Password", lo.Password);
            AddString("Salt", lo.Salt);
            AddInt("IdOper", lo.IdOper);
            AddInt("IdTipoLogin", lo.IdTipoLogin);
            // The login's IdCentro is what this method stores as the default centre.
            AddInt("IdCentroDefault", lo.IdCentro);
            AddBool("Disabilitato", lo.Disabilitato);
            AddInt("IdLoginInput", lo.IdLoginInput);
            AddDate("DataInput", lo.DataInput);
            return ExecuteNoQuery();
        }

        /// <summary>Updates user name, type and default centre of a login.</summary>
        internal int UpdateLogin(LoginOperatore lo)
        {
            // Only the user name, type and default centre change here; the password and the
            // enabled flag are written by their own methods.
            Load("UpdateLogin");
            AddString("Login", lo.Login);
            AddInt("IdTipoLogin", lo.IdTipoLogin);
            AddInt("IdCentroDefault", lo.IdCentro);
            AddInt("IdLoginInput", lo.IdLoginInput);
            AddDate("DataInput", lo.DataInput);
            AddInt("IdLogin", lo.IdLogin);
            return ExecuteNoQuery();
        }

        /// <summary>Sets a password an administrator gives: the password date is cleared, so the user must change it.</summary>
        internal int ResetPassword(int idLogin, string password, string salt)
        {
            Load("ResetPassword");
            AddString("Password", password);
            AddString("Salt", salt);
            AddInt("IdLogin", idLogin);
            return ExecuteNoQuery();
        }

        internal int AbilitaDisabilitaLogin(int idLogin, bool disabilitato)
        {
            Load("AbilitaDisabilitaLogin");
            AddBool("Disabilitato", disabilitato);
            AddInt("IdLogin", idLogin);
            return ExecuteNoQuery();
        }

        internal int ExistsLogin(string login, int idLogin)
        {
            Load("ExistsLogin");
            AddString("Login", login);
            AddInt("IdLogin", idLogin);
            // Callers pass 0 when the login is new and the login's own id when it is being edited,
            // and treat any result above 0 as a name already in use.
            return Convert.ToInt32(ExecuteScalar());
        }

        internal LoginOperatore GetLoginOperatore(int idLogin)
        {
            Load("GetLoginOperatore");
            AddInt("IdLogin", idLogin);
            return ReadOne<LoginOperatore>();
        }

        internal List<UtenteLista> GetListaUtenti(UtenteListaFilter filter)
        {
            Load("GetListaUtenti");
            AddString("Login", filter.Login);
            AddInt("IdReparto", filter.IdReparto);
            AddInt("TipoLogin", filter.TipoLogin);
            // A tri-state filter: a missing value is bound as null, true as 1 and false as 0. For
            // example, Amministratore = false binds 0.
            AddInt("Amministratore", filter.Amministratore.HasValue ? (int?)(filter.Amministratore.Value ? 1 : 0) : null);
            AddInt("Disabilitato", filter.Disabilitato.HasValue ? (int?)(filter.Disabilitato.Value ? 1 : 0) : null);
            return Read<UtenteLista>();
        }
        #endregion

        #region Centri
        internal List<Centro> GetCentri()
        {
            Load("GetCentri");
            return Read<Centro>();
        }

        internal List<EnteSanitario> GetEntiSanitari()
        {
            Load("GetEntiSanitari");
            return Read<EnteSanitario>();
        }

        internal int UpdateIntestazioneCentro(int idCentro, string intestazioneRtf, string intestazioneText)
        {
            Load("UpdateIntestazioneCentro");
            // Both heading forms are written together, so the RTF and plain versions stay in step.
            AddText("IntestazioneRtf", intestazioneRtf);
            AddText("IntestazioneText", intestazioneText);
            AddInt("IdCentro", idCentro);
            return ExecuteNoQuery();
        }

        internal ScoreQCentro GetScoreQCentro(int idCentro)
        {
            Load("GetScoreQCentro");
            AddInt("IdCentro", idCentro);
            return ReadOne<ScoreQCentro>();
        }

        internal List<ImpostazioneModulo> GetImpostazioniModulo(int idCentro)
        {
            Load("GetImpostazioniModulo");
            AddInt("IdCentro", idCentro);
            return Read<ImpostazioneModulo>();
        }

        internal ImpostazioneModulo GetImpostazioneModulo(int idCentro, int idFunzione)
        {
            Load("GetImpostazioneModulo");
            AddInt("IdCentro", idCentro);
            AddInt("IdFunzione", idFunzione);
            return ReadOne<ImpostazioneModulo>();
        }
        #endregion

        #region Login-centro
        internal List<LoginCentro> GetLoginCentri(int idLogin)
        {
            Load("GetLoginCentri");
            AddInt("IdLogin", idLogin);
            return Read<LoginCentro>();
        }

        internal int InsertLoginCentro(LoginCentro lc)
        {
            // A new enabling carries its own Disabilitato flag; ManagerUtenti's CentroDi always
            // sets it to false.
            Load("InsertLoginCentro");
            AddInt("IdLogin", lc.IdLogin);
            AddInt("IdCentro", lc.IdCentro);
            AddBool("Amministratore", lc.Amministratore);
            AddBool("Disabilitato", lc.Disabilitato);
            AddBool("AmmDisCreaUtenti", lc.AmmDisCreaUtenti);
            AddInt("IdPermessiUtente", lc.IdPermessiUtente);
            AddInt("IdLoginInput", lc.IdLoginInput);
            AddDate("DataInput", lc.DataInput);
            return ExecuteNoQuery();
        }

        /// <summary>
        /// IdLogin and IdCentro together pick the row to update; the Disabilitato flag is left
        /// unchanged here and is set by AbilitaDisabilitaLoginCentro.
        /// </summary>
        internal int UpdateLoginCentro(LoginCentro lc)
        {
            Load("UpdateLoginCentro");
            AddBool("Amministratore", lc.Amministratore);
            AddBool("AmmDisCreaUtenti", lc.AmmDisCreaUtenti);
            AddInt("IdPermessiUtente", lc.IdPermessiUtente);
            AddInt("IdLoginInput", lc.IdLoginInput);
            AddDate("DataInput", lc.DataInput);
            AddInt("IdLogin", lc.IdLogin);
            AddInt("IdCentro", lc.IdCentro);
            return ExecuteNoQuery();
        }

        internal int AbilitaDisabilitaLoginCentro(int idLogin, int idCentro, bool disabilitato)
        {
            Load("AbilitaDisabilitaLoginCentro");
            AddBool("Disabilitato", disabilitato);
            AddInt("IdLogin", idLogin);
            AddInt("IdCentro", idCentro);
            return ExecuteNoQuery();
        }
        #endregion

        #region Permessi
        /// <summary>The login's permissions in its default centre.</summary>
        internal List<PermessoDatoExt> GetPermessiUtente(int idLogin)
        {
            Load("GetPermessiUtenteCentroDefault");
            AddInt("IdLogin", idLogin);
            return Read<PermessoDatoExt>();
        }

        /// <summary>
        /// An overload that takes an explicit centre and returns the richer PermessoDato2Ext rows,
        /// instead of the default-centre rows above.
        /// </summary>
        internal List<PermessoDato2Ext> GetPermessiUtente(int idLogin, int idCentro)
        {
            Load("GetPermessiUtente");
            AddInt("IdLogin", idLogin);
            AddInt("IdCentro", idCentro);
            return Read<PermessoDato2Ext>();
        }

        /// <summary>Every procedure with the login's permissions in the centre (zero where it has none).</summary>
        internal List<PermessoDatoOggetto> GetPermessiLoginOggetto(int idLogin, int idCentro)
        {
            Load("GetPermessiLoginOggetto");
            AddInt("IdLogin", idLogin);
            AddInt("IdCentro", idCentro);
            return Read<PermessoDatoOggetto>();
        }

        /// <summary>Every procedure with the group's permissions (zero where it has none; all zero for null).</summary>
        internal List<PermessoDatoOggetto> GetPermessiTipoLoginOggetto(short? idTipoLogin)
        {
            Load("GetPermessiTipoLoginOggetto");
            // A null group id is passed as a null parameter; GetTemplatePermessiUtente sends null
            // for a new group.
            AddInt("IdTipoLogin", idTipoLogin);
            return Read<PermessoDatoOggetto>();
        }

        internal int DeletePermessoLogin(int idLogin, int idCentro, int idPo)
        {
            Load("DeletePermessoLogin");
            AddInt("IdLogin", idLogin);
            AddInt("IdCentro", idCentro);
            AddInt("IdPo", idPo);
            return ExecuteNoQuery();
        }

        internal int InsertPermessoLogin(PermessoDatoOggetto p)
        {
            Load("InsertPermessoLogin");
            AddInt("IdLogin", p.IdLogin);
            AddInt("IdCentro", p.IdCentro);
            AddInt("IdPo", p.IdPo);
            AddInt("IdScheda", p.IdScheda);
            // Each permission flag is bound as the integer the entity holds.
            AddInt("Lettura", p.Lettura);
            AddInt("Inserimento", p.Inserimento);
            AddInt("Modifica", p.Modifica);
            AddInt("Eliminazione", p.Eliminazione);
            return ExecuteNoQuery();
        }

        /// <summary>Replaces the login's permissions in the centre with those of the group.</summary>
        internal int CopiaPermessiTipoLogin(int idLogin, int idCentro, short idTipoLogin)
        {
            // The login's existing permissions in the centre are removed first, so the copy starts
            // from an empty set. The value returned counts only the rows the copy inserts.
            Load("DeletePermessiLoginCentro");
            AddInt("IdLogin", idLogin);
            AddInt("IdCentro", idCentro);
            ExecuteNoQuery();
            // Load clears the delete's parameters, which is why IdLogin and IdCentro are bound
            // again below.
            Load("CopiaPermessiTipoLogin");
            AddInt("IdLogin", idLogin);
            AddInt("IdCentro", idCentro);
            AddInt("IdTipoLogin", idTipoLogin);
            return ExecuteNoQuery();
        }
        #endregion

        #region Template (LoginTipo)
        internal List<LoginTipoLista> GetListaLoginTipo(string descrizione, int? idCentro)
        {
            Load("GetListaLoginTipo");
            AddString("Descrizione", descrizione);
            AddInt("IdCentro", idCentro);
            return Read<LoginTipoLista>();
        }

        internal LoginTipo GetLoginTipo(short idTipoLogin)
        {
            Load("GetLoginTipo");
            AddInt("IdTipoLogin", idTipoLogin);
            return ReadOne<LoginTipo>();
        }

        internal List<LoginTipoCentro> GetLoginTipiCentri(short idTipoLogin)
        {
            Load("GetLoginTipiCentri");
            AddInt("IdTipoLogin", idTipoLogin);
            return Read<LoginTipoCentro>();
        }

        internal short InsertLoginTipo(LoginTipo loginTipo)
        {
            // The key is taken from LoginTipi.IdTipoLogin and narrowed to short, the type the
            // group ids use.
            loginTipo.IdTipoLogin = (short)NewId("LoginTipi", "IdTipoLogin");
            Load("InsertLoginTipo");
            AddInt("IdTipoLogin", loginTipo.IdTipoLogin);
            AddString("Descrizione", loginTipo.Descrizione);
            AddInt("IdCentro", loginTipo.IdCentro);
            AddInt("IdLoginInput", loginTipo.IdLoginInput);
            AddDate("DataInput", loginTipo.DataInput);
            // The row count is discarded. The new id is returned instead, and
            // InsertTemplatePermessiUtente passes it to SaveDettagliLoginTipo.
            ExecuteNoQuery();
            return loginTipo.IdTipoLogin;
        }

        internal int UpdateLoginTipo(LoginTipo loginTipo)
        {
            Load("UpdateLoginTipo");
            AddString("Descrizione", loginTipo.Descrizione);
            AddInt("IdCentro", loginTipo.IdCentro);
            AddInt("IdLoginInput", loginTipo.IdLoginInput);
            AddDate("DataInput", loginTipo.DataInput);
            AddInt("IdTipoLogin", loginTipo.IdTipoLogin);
            return ExecuteNoQuery();
        }

        /// <summary>Replaces the centres and the permissions of a group.</summary>
        internal void SaveDettagliLoginTipo(short idTipoLogin, List<LoginTipoCentro> centri, List<PermessoDatoOggetto> permessi)
        {
            // All of the group's centres are deleted and then inserted again from the list, so the
            // list replaces the stored set rather than adding to it.
            Load("DeleteLoginTipiCentri");
            AddInt("IdTipoLogin", idTipoLogin);
            ExecuteNoQuery();
            // A null list counts as empty, so the group is left with no centres.
            foreach (LoginTipoCentro c in centri ?? new List<LoginTipoCentro>())
            {
                // Load runs on every pass, which clears the previous centre's parameters before
                // each insert.
                Load("InsertLoginTipoCentro");
                AddInt("IdTipoLogin", idTipoLogin);
                AddInt("IdCentro", c.IdCentro);
                ExecuteNoQuery();
            }
            // Permissions are replaced the same way: delete them all, then insert one row per
            // item. A null list leaves the group with no permissions.
            Load("DeletePermessiTipoLogin");
            AddInt("IdTipoLogin", idTipoLogin);
            ExecuteNoQuery();
            foreach (PermessoDatoOggetto p in permessi ?? new List<PermessoDatoOggetto>())
            {
                // Only the procedure, the schedule and the four flags come from each item; the
                // group id is always the one passed in, whatever the item holds.
                Load("InsertPermessoTipoLogin");
                AddInt("IdTipoLogin", idTipoLogin);
                AddInt("IdPo", p.IdPo);
                AddInt("IdScheda", p.IdScheda);
                AddInt("Lettura", p.Lettura);
                AddInt("Inserimento", p.Inserimento);
                AddInt("Modifica", p.Modifica);
                AddInt("Eliminazione", p.Eliminazione);
                ExecuteNoQuery();
            }
        }
        #endregion
    }
}
