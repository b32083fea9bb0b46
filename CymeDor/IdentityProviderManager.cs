using System;
using CymeDor.Cohesion;
using CymeDor.Model.Config;

namespace CymeDor
{
    /// <summary>
    /// Entry point for the single sign-on: created with the provider name (for example "COHESION"),
    /// it hands every call on to that provider's manager.
    /// </summary>
    public class IdentityProviderManager
    {
        private readonly IdentityProviderManagerInterface manager;

        public IdentityProviderManager(string identityProvider)
        {
            // The name is compared without case or outer spaces; an unknown name throws.
            IdentityProviderType type = (IdentityProviderType)Enum.Parse(typeof(IdentityProviderType), (identityProvider ?? "").Trim(), true);
            switch (type)
            {
                case IdentityProviderType.COHESION:
                    manager = new CohesionManager();
                    break;
            }
        }

        public EsitoOperazione Login(string pinCode, string password, string userName, string urlWsProxy, bool useProxyService)
        {
            return manager.Login(pinCode, password, userName, urlWsProxy, useProxyService);
        }

        public EsitoOperazione RigeneraAssertion(UserDati userDati, string urlWsProxy, bool useProxyService)
        {
            return manager.RigeneraAssertion(userDati, urlWsProxy, useProxyService);
        }

        public EsitoOperazione ValidateSAMLAssertion(string samlAssertionBase64, string urlWsProxy, bool useProxyService)
        {
            return manager.ValidateSAMLAssertion(samlAssertionBase64, urlWsProxy, useProxyService);
        }
    }
}
