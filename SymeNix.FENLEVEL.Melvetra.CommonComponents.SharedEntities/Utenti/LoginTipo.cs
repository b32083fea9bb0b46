using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// A permission group (template): the fixed login types have negative ids (TipoLogin), the groups users
    /// make positive ones. IdCentro (the base's) null: offered in every centre.
    /// </summary>
    public class LoginTipo : BaseModel
    {
        public short IdTipoLogin { get; set; }
        public string Descrizione { get; set; }

        public override string ToString()
        {
            return Descrizione;
        }
    }

    /// <summary>A row of the permission group search.</summary>
    public class LoginTipoLista
    {
        public short IdTipoLogin { get; set; }
        public string Descrizione { get; set; }
        public int? IdCentro { get; set; }
        public string DescrizioneCentro { get; set; }
    }

    /// <summary>A centre a permission group is offered in.</summary>
    public class LoginTipoCentro
    {
        public short IdTipoLogin { get; set; }
        public int? IdCentro { get; set; }
        public string DescrizioneCentro { get; set; }
    }
}
