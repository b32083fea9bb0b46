/*
 * Declares two status enumerations for remote registry integration: one numbered implicitly from
 * 0, the other explicitly from 1.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public enum StatusEsitoCensimentoAnagraficaRemota
    {
        Annulla,
        Ok,
        OkWithWarning,
        Error,
    }

    /// <summary>
    /// No member is 0, so an unset field matches none of them.
    /// </summary>
    public enum ActionResponseImportAnagraficaRemota
    {
        ConfermaUpdate = 1,
        ShowWarningLocked = 2,
        ShowOmocodiStessoCentro = 3,
        ShowOmocodi = 4,
        ShowOmonimiStessoCentro = 5,
        ShowOmonimi = 6,
        OK = 7,
        OkWithError = 8,
        QuestionForConfermaUpdate = 9,
        OkWithQuestionSelectPatient = 10
    }

}
