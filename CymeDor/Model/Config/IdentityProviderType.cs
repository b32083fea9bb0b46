namespace CymeDor.Model.Config
{
    /// <summary>
    /// The identity providers supported, by the name the settings give them.
    /// </summary>
    public enum IdentityProviderType
    {
        COHESION
    }
}
