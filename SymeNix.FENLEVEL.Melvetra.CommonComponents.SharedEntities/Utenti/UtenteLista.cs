using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>A row of the user list: a login in one centre it is enabled in.</summary>
    public class UtenteLista
    {
        public int IdLogin { get; set; }
        public int? IdOper { get; set; }
        public string Login { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string Nominativo { get; set; }
        public int? IdCentro { get; set; }
        public string DescrizioneCentro { get; set; }
        public bool Amministratore { get; set; }
        public bool AmmDisCreaUtenti { get; set; }
        public bool Disabilitato { get; set; }
        public short? IdTipoLogin { get; set; }
        public string DescrizioneTipoLogin { get; set; }
        public short? IdPermessiUtente { get; set; }
    }

    /// <summary>The answer of the user search.</summary>
    public class ListaUtentiOutput
    {
        public List<UtenteLista> ListaUtenti { get; set; }
    }
}
