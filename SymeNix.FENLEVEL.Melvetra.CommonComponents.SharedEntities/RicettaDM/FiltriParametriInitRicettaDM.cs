using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    /// <summary>
    /// Classe che riunisce i filtri necessari per chiamare il servizio WCF che ritorna 
    /// l'insieme dei parametri necessari per inizializzare una ricetta dema
    /// Con la sostituzioni dei metodi IOperationProviderRicettaDema con il ws REST RicettaWSHandler
    /// Ogni metodo poteva essere passato come parametro i filtri
    /// Non ci sarebbe stato bisogno di utilizzare questa classe
    /// Utilizzo uno unico metodo nel servizio
    /// </summary>
    public class FiltriParametriInitRicettaDM
    {
        /// <summary>
        /// Every value-type member is 0 when not set. Only IdPrescr can stay null.
        /// </summary>
        public int IdAna { get; set; }
        public string CodComuneR { get; set; }
        public string CodUSLR { get; set; }
        public int IdCentro { get; set; }
        public Tipologia Tipologia { get; set; }
        /// <summary>
        /// La chiamata è nel contributo esterno
        /// </summary>
        public bool IsChiamataExt { get; set; }
        /// <summary>
        /// Presente e valorizzato solo per il login operatore / maxigesito
        /// </summary>
        public short IdTipoLogin { get; set; }
        public int IdLogin { get; set; }
        /// <summary>
        /// Never created here; null unless the caller fills it.
        /// </summary>
        public List<OpzioneIntegrazioneDM> ListaOpzioni { get; set; }
        public int IdReparto { get; set; }
        public int? IdPrescr { get; set; }

        public FiltriParametriInitRicettaDM()
        {
            // IsChiamataExt starts false, which is also its default value.
            IsChiamataExt = false;
        }
    }
}
