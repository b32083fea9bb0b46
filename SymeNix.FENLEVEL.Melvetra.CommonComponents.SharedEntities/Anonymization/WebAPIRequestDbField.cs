/*
 * Request that pairs a token with one DbField and, unlike WebAPIRequestAggiornaDati, carries no
 * filters.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestDbField
    {
        #region Constructor
        /// <summary>
        /// Costruttore
        /// </summary>
        public WebAPIRequestDbField(string token) {
            Token = token;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The private setter makes the constructor argument the only source of Token.
        /// </summary>
        public string Token { get; private set; }

        public DbField DbField { get; set; }
        #endregion
    }
}
