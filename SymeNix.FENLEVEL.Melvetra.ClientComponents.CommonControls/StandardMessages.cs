/*
 * Read-only shortcuts to the standard user messages for save, delete, load and not-allowed
 * outcomes. Each property simply returns the matching string from Resources, giving controls one
 * shared place to get these texts.
 */
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Properties;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls
{
    public static class StandardMessages
    {
        /// <summary>
        /// These are getters rather than cached fields, so each read goes back to Resources and
        /// nothing here keeps its own copy of the text.
        /// </summary>
        public static string SaveSuccess { get { return Resources.STANDARD_MESSAGE_SUCCESS_SAVE; } }
        public static string SaveFailed { get { return Resources.STANDARD_MESSAGE_OPERAZIONE_NONRIUSCITA; } }
        public static string SaveConfirm { get { return Resources.STANDARD_MESSAGE_VUOI_SALVAREDATI; } }
        public static string NoChangeAdvise { get { return Resources.STANDARD_MESSAGE_MODIFICHE_NONPRESENTI; } }
        public static string DeleteSuccess { get { return Resources.STANDARD_MESSAGE_DATI_ELIMINATI; } }
        public static string DeleteConfirm { get { return Resources.STANDARD_MESSAGE_SICURO_DIELIMINARE; } }
        public static string DeleteError { get { return Resources.STANDARD_MESSAGE_ELIMINAZIONE_NONRIUSCITA; } }
        public static string NotAllowed { get { return Resources.STANDARD_MESSAGE_OPERAZIONE_NONCONSENTITA; } }
        public static string LoadSuccess { get { return Resources.STANDARD_MESSAGE_SUCCESS_LOAD; } }

    }
}
