/*
 * Bundles a registration request: a direct-acceptance flag, login, patient and centre ids, the
 * lines to register, ids to cancel, and key-value options. No list is created here; each stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.SISSUtility
{
    public class ParametriRegistraPrestazione
    {
        public bool IsCreaAccettazioneDiretta { get; set; }
        public int? IdLoginInput { get; set; }
        public int? IdAna { get; set; }
        public int? IdCentro { get; set; }
        public List<ParametriPrestazione> ListaPrestazioni { get; set; }
        public List<int> ListaIdCPDDaAnnullare { get; set; }
        public int? IdCPDaAnnullare { get; set; }
        public List<OpzioneIntegrazioneSISS> ListaOpzioni { get; set; }
    }
}
