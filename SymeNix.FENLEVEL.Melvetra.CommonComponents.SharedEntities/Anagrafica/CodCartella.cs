/*
 * Pairs an IdAna with a CodiceCartella string using plain auto-properties, which raise no change
 * notification, unlike the BaseModel entities beside it.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class CodCartella    
    {

        /// <summary>
        /// Id univoco dell'anagrafica
        /// </summary>
        public int IdAna { get; set; }
        public string CodiceCartella { get; set; }

    }
}
