namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// Number of questionnaires of one kind (IdEP) a patient filled in within the period.
    /// </summary>
    public class QuestionariRisultato
    {
        public int IdEP { get; set; }
        public int NumQuestionari { get; set; }
    }
}
