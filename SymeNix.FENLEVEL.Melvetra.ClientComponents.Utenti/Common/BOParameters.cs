/*
 * Plain data carriers that bundle the inputs handed to login, user and permission-template
 * handling, plus the outcome flags reported back. They hold no logic beyond setting defaults.
 * Input classes pair lists of login types, centres and departments with the login being edited.
 * Output classes start every flag as false, so an untouched result reads as nothing inserted,
 * updated or to reload.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Common
{
    public class InfoCentro
    {
        public InfoCentro()
        {

        }

        public int IdCentro { get; set; }

        public string Descrizione { get; set; }

        public bool Amministratore { get; set; }
    }

    public class ParametriInputLoginCentro
    {
        public ParametriInputLoginCentro()
        {

        }

        public List<LoginTipo> LoginTipiPermessi { get; set; }

        public List<Centro> CentriConfigurabili { get; set; }

        public LoginCentroExt LoginCentroExt { get; set; }

        public string Login { get; set; }
    }

    public class ParametriInputPermessiUtente
    {
        public ParametriInputPermessiUtente()
        { 

        }

        public string Login { get; set; }

        public int IdLogin { get; set; }

        public int IdCentro { get; set; }

        public bool Amministratore { get; set; }

    }

    public class ParametriInputTemplatePermessiUtente
    {
        public ParametriInputTemplatePermessiUtente()
        {
            // Both flags start false, so a template request counts as neither a duplicate nor
            // built from a user until a caller sets them.
            this.IsDuplicato = false;
            this.FromUser = false;
        }

        public string NomeTemplate { get; set; }

        /// <summary>
        /// Nullable, so a template request can leave the login type unset; it stays null unless a
        /// caller assigns it.
        /// </summary>
        public short? IdTipoLogin { get; set; }

        public bool IsDuplicato { get; set; }

        public bool FromUser { get; set; }
    }

    public class ParametriInputUtente
    {
        public ParametriInputUtente()
        {

        }

        public List<Reparto> Reparti { get; set; }

        public List<LoginTipo> LoginTipiGruppoUtente { get; set; }

        public LoginOperatore LoginOperatore { get; set; }

        public List<LoginTipo> LoginTipiPermessi { get; set; }

    }


    public class ParametriOutputLoginCentro
    {
        public ParametriOutputLoginCentro()
        {
            // Insert and update both start false; a caller that sets neither gets a result
            // reporting no change.
            this.IsInsert = false;
            this.IsUpdate = false;
        }

        public bool IsInsert { get; set; }

        public bool IsUpdate { get; set; }
    }

    public class ParametriOutputUtente
    {
        public ParametriOutputUtente()
        {
            this.Reload = false;
        }

        public bool Reload { get; set; }
    }

}
