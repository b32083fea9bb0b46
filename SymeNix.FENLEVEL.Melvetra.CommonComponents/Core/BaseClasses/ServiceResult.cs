using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses
{
    /// <summary>
    /// Outcome of a service call. The names in each pair are spellings of the same value, as the
    /// callers use both.
    /// </summary>
    public enum Status
    {
        Ok = 0,
        OK = Ok,
        Success = Ok,
        AndWarnings = 1,
        Error = 2,
        ERROR = Error,
        KO = Error,
        Faulted = Error
    }

    /// <summary>
    /// Answer of a manager method: the result, the outcome, a message and the error, if any.
    /// </summary>
    public class ServiceResult<T>
    {
        public T Result { get; set; }

        public Status Status { get; set; }

        public string StatusMessage { get; set; }

        public ThrownException ThrownException { get; set; }
    }
}
