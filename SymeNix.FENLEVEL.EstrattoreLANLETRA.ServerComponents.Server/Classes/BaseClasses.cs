using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// No values are set, so M is 0 and F is 1. Inserting or reordering members changes the value
    /// of any gender stored as an integer.
    /// </summary>
    public enum GenderEnum
    { 
        M, F 
    }

    /// <summary>
    /// Opzioni per cerca LANLETRA le cartelle non chiuse, ma che sono eliminate a livello di Dettaglio.
    /// </summary>
    public enum OptionsCercaInCartelleChiuse { SoloAperte, SoloChiuse, Tutte }
}
