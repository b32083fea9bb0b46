namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class CampoConfig
    {
        public string NomeCampo { get; set; }
        /// <summary>
        /// Dimensione is a non-nullable int, so an unset size reads as 0.
        /// </summary>
        public int Dimensione { get; set; }
        public string TipoCampo { get; set; }
        public bool Criptato { get; set; }//se il campo sarà criptato o no
    }
}
