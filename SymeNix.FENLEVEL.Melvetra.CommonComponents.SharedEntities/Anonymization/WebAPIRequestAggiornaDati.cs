/*
 * Request that carries a token, one DbField and a list of DbFieldFilter conditions to go with it.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestAggiornaDati
    {
        #region Constructor
        /// <summary>
        /// Costruttore
        /// </summary>
        public WebAPIRequestAggiornaDati(string token) {
            Token = token;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Only the constructor sets Token, because the setter is private. DbField and Filters stay
        /// null until they are assigned.
        /// </summary>
        public string Token { get; private set; }

        public DbField DbField { get; set; }

        public List<DbFieldFilter> Filters { get; set; }
        #endregion
    }
}
