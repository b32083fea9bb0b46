/*
 * Plain data holder, with no change notification, for IdAna, EstCodAna, Cognome, Nome, Sesso, DDN,
 * CodFiscale, IdCentro, GesMultiCentro, NuovoInserimento and Indice.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class AnagraficaDatiAnonym
    {
        public int? IdAna { get; set; }
        public string EstCodAna { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string Sesso { get; set; }
        public DateTime? DDN { get; set; }
        public string CodFiscale { get; set; }
        public int? IdCentro { get; set; }
        /// <summary>
        /// GesMultiCentro, NuovoInserimento and Indice read 0 until set; IdAna, DDN and IdCentro
        /// may be null.
        /// </summary>
        public Int16 GesMultiCentro { get; set; }
        public int NuovoInserimento { get; set; }
        public int Indice { get; set; }

        public AnagraficaDatiAnonym() 
        { 
        }
    }   
}
