/*
 * Generic request holding a string Azione, optional IdLogin and IdCentro, and OpzioneIntegrazione
 * key/value options. Its payload arrives already serialized into the DatiSerializzati string.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    /// <summary>
    /// Ricalcamento di tutti i servizi per FENLEVEL 4.6.0
    /// </summary>
    public class InputGenericMethod
    {
        public string Azione { get; set; }
        public int? IdLogin { get; set; }
        public int? IdCentro { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
        public string DatiSerializzati { get; set; }
    }

}
