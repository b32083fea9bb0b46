using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses
{
    /// <summary>
    /// Answer of a manager method that may ask the caller to do something afterwards (for a login:
    /// change the password, show a message), one TAction each.
    /// </summary>
    public class ServiceResultWithAction<T, TAction> : ServiceResult<T>
    {
        public ServiceResultWithAction()
        {
            Actions = new List<TAction>();
        }

        public List<TAction> Actions { get; set; }
    }
}
