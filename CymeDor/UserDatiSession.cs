namespace CymeDor
{
    /// <summary>
    /// The single sign-on data of the session in progress; null when nobody is signed in through
    /// an identity provider.
    /// </summary>
    public static class UserDatiSession
    {
        public static UserDati userDati;
    }
}
