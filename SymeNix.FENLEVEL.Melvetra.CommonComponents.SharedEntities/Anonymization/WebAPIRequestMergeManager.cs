/*
 * Request payload with a Token set by the constructor, a nullable IdAna and a FiltriAnagMerge
 * filter; a null IdAna is distinct from 0.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestMergeManager
    {
        public string Token { get; private set; }
        public int? IdAna { get; set; }
        public FiltriAnagMerge FiltriAnagMerge { get; set; }

        public WebAPIRequestMergeManager(string token) { Token = token; }
    }
}
