namespace CymeDor
{
    /// <summary>
    /// What every supported identity provider offers: get, renew and validate a SAML assertion.
    /// </summary>
    internal interface IdentityProviderManagerInterface
    {
        EsitoOperazione Login(string pinCode, string password, string userName, string urlWsProxy, bool useProxyService);
        EsitoOperazione RigeneraAssertion(UserDati userDati, string urlWsProxy, bool useProxyService);
        EsitoOperazione ValidateSAMLAssertion(string samlAssertionBase64, string urlWsProxy, bool useProxyService);
    }
}
