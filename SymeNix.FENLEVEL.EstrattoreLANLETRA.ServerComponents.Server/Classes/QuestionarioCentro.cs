using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// Wrapper that gives the centre survey its element name in the extraction XML.
    /// </summary>
    public class QuestionarioCentro
    {
        public LANLETRASurvay LANLETRASurvay { get; set; }
    }
}
