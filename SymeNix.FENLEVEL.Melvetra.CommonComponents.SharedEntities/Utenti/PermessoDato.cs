namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// A user's rights on one procedure (IdPo) and its form (IdScheda): read, insert, update and
    /// delete, each 0 when denied.
    /// </summary>
    public class PermessoDato
    {
        public int IdPo { get; set; }

        public int? IdScheda { get; set; }

        public short Lettura { get; set; }

        public short Inserimento { get; set; }

        public short Modifica { get; set; }

        public short Eliminazione { get; set; }
    }
}
