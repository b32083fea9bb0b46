namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class EsenzioniTipologia
    {
        public EsenzioniTipologia() { }

        /// <summary>
        /// IdET is nullable, so a new item has no id until one is set.
        /// </summary>
        public int? IdET { get; set; }
        public string Descrizione { get; set; }
    }
}
