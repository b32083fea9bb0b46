/*
 * A web API response that adds a list of MDPMessaggio to the fields inherited from WebAPIResponse.
 * The list is null unless assigned.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPWebAPIResponse
    public class MDPWebAPIResponse : WebAPIResponse
    {
        public List<MDPMessaggio> Messaggi { get; set; }
    }
    #endregion
}
