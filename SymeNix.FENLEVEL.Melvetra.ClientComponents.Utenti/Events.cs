/*
 * Event argument types that carry values from whoever raises an event to its handlers. They cover
 * a user-list command, a permission-template request, a template duplication and a selected user
 * or template. Every value is fixed in the constructor and exposed only through getters, so a
 * handler cannot replace what the raiser passed.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti
{
    #region FiltriUtenteEventArgs

    public class UtenteListaCommandEventArgs : EventArgs
    {

        private string login;
        private int idLogin;
        private int idCentro;
        private bool amministratore;

        /// <summary>
        /// Takes the same login, login id, centre id and administrator flag that
        /// ParametriInputPermessiUtente carries, and fixes them for the life of the event.
        /// </summary>
        public UtenteListaCommandEventArgs(string login, int idLogin, int idCentro, bool amministratore)
        {
            this.login = login;
            this.idCentro = idCentro;
            this.idLogin = idLogin;
            this.amministratore = amministratore;
        }

        public string Login
        {
            get { return this.login; }
        }

        public int IdLogin
        {
            get { return this.idLogin; }
        }

        public int IdCentro
        {
            get { return this.idCentro; }
        }

        public bool Amministratore
        {
            get { return this.amministratore; }
        }

    }
    #endregion FiltriUtenteEventArgs

    #region Template Utente
    public class TemplatePermessiUtenteEventArgs : EventArgs
    {

        private String descrizione;
        /// <summary>
        /// Nullable, so the event can be raised without a centre; in that case handlers see null
        /// rather than 0.
        /// </summary>
        private int? idCentro;

        public TemplatePermessiUtenteEventArgs(String descrizione, int? idCentro)
        {
            this.descrizione = descrizione;
            this.idCentro = idCentro;
        }

        public String Descrizione
        {
            get { return this.descrizione; }
        }

        public int? IdCentro
        {
            get { return this.idCentro; }
        }


    }

    public class DuplicaTemplatePermessiUtenteEventArgs : EventArgs
    {

        private String descrizione;
        /// <summary>
        /// Held as Int16 here, while ParametriInputTemplatePermessiUtente keeps the login type as a
        /// nullable short.
        /// </summary>
        private Int16 idTipoLogin;
        private int idLogin;


        /// <summary>
        /// Used when duplicating from a description and a login type; on this path idLogin is left
        /// at 0.
        /// </summary>
        public DuplicaTemplatePermessiUtenteEventArgs(String descrizione, Int16 idTipoLogin)
        {
            this.descrizione = descrizione;
            this.idTipoLogin = idTipoLogin;
        }


        /// <summary>
        /// Used when duplicating from an existing login id. Descrizione then reads null and
        /// IdTipoLogin reads 0, so handlers can tell the two paths apart only by which values are
        /// set.
        /// </summary>
        public DuplicaTemplatePermessiUtenteEventArgs(int idLogin)
        {
            this.idLogin = idLogin;
        }

        public String Descrizione
        {
            get { return this.descrizione; }
        }

        public Int16 IdTipoLogin
        {
            get { return this.idTipoLogin; }
        }

        public int IdLogin
        {
            get { return this.idLogin; }
        }
    }
    #endregion

    #region SelectedEvents
    public class SelectedUtenteEventsArgs : System.EventArgs
    {
        private UtenteLista utenteLista;

        public SelectedUtenteEventsArgs(UtenteLista utenteLista)
        {
            this.utenteLista = utenteLista;
        }

        public UtenteLista UtenteLista
        {
            get { return this.utenteLista; }
        }
    }


    public class SelectedTemplatePermessiUtenteEventsArgs : System.EventArgs
    {
        private LoginTipoLista loginTipoLista;

        public SelectedTemplatePermessiUtenteEventsArgs(LoginTipoLista loginTipoLista)
        {
            this.loginTipoLista = loginTipoLista;
        }

        public LoginTipoLista LoginTipoLista
        {
            get { return this.loginTipoLista; }
        }
    }
    #endregion

}
