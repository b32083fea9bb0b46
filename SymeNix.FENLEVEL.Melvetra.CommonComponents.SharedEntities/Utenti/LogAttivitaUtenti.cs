using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// One logged user action. Login and center are referenced only by integer ids; a user without a
    /// centre is logged with none.
    /// </summary>
    public class LogAttivitaUtenti
    {
        public int Id {get;set;}
        public DateTime Data { get; set; }
        public int IdLogin { get; set; }
        public int? IdCentro { get; set; }
        public TipoAttivitaUtente TipoAttivita { get; set; }
        public string IndirizzoIP { get; set; }
        public string SistemaOperativo {get;set;}
    }
}
