namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server
{
    /// <summary>
    /// Stati di un dataBean
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// The values are set explicitly, so stored or compared integers stay stable: OK is 0 and
        /// is also default(Status).
        /// </summary>
        OK = 0,
        KO = 1
    }
}
