using System.Security.Principal;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances
{
    /// <summary>The identity of a logged-in user: the user and the answer of its login.</summary>
    public class BaseIdentity : GenericIdentity
    {
        public BaseIdentity(string name, string type) : base(name, type)
        { }

        public UtenteLogin Utente { get; set; }

        public ServiceResultWithAction<UtenteLoginResult, PostLoginAction> LoginResult { get; set; }
    }
}
