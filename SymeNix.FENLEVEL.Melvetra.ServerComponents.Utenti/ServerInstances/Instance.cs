namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances.Instances
{
    /// <summary>
    /// The session the server code runs in. Current.Utente is the user logged in: the identity the last
    /// successful login of this process set (LocalUser), which the client sets again in Local mode.
    /// </summary>
    public class Instance
    {
        private static readonly Instance m_Current = new Instance();

        public static Instance Current
        {
            get { return m_Current; }
        }

        public static BaseIdentity LocalUser { get; set; }

        public CommonComponents.SharedEntities.Utenti.UtenteLogin Utente
        {
            get { return LocalUser != null ? LocalUser.Utente : null; }
        }
    }
}
