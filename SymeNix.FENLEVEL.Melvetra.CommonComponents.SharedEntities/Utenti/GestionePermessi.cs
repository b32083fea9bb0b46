using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// The permissions of a user in a centre or of a permission group, one per procedure, with the group
    /// and its centres when a group is read, and the groups offered when a user's are first read.
    /// </summary>
    public class GestionePermessi
    {
        public List<PermessoDatoOggetto> Permessi { get; set; }
        public LoginTipo LoginTipo { get; set; }
        public List<LoginTipoCentro> ListaLoginTipoCentro { get; set; }
        public List<LoginTipoLista> ListaLoginTipo { get; set; }
    }

    /// <summary>
    /// A permission on a procedure (IdPo) of a user in a centre (IdLogin, IdCentro of the base) or of a group
    /// (IdTipoLogin): read, insert, edit, delete (0 = no).
    /// </summary>
    public class PermessoDatoOggetto : BaseModel
    {
        public int IdLogin { get; set; }
        public short? IdTipoLogin { get; set; }
        public int IdPo { get; set; }
        public int? IdScheda { get; set; }
        public string Descrizione { get; set; }
        public short Lettura { get; set; }
        public short Inserimento { get; set; }
        public short Modifica { get; set; }
        public short Eliminazione { get; set; }
    }
}
