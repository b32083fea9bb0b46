using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Common
{
    /// <summary>
    /// Holds one user's assignment to a care centre; IsInsert and IsUpdate both start false, so a
    /// new instance marks neither an insert nor an update until a caller sets one.
    /// </summary>
    public class ParametriOutputLoginCentri
    {
        public ParametriOutputLoginCentri()
        {
            this.IsInsert = false;
            this.IsUpdate = false;
        }
        /// <summary>
        /// Boolean indicatore di un amiministratore
        /// </summary>
        public Boolean Amministratore { get; set; }
        /// <summary>
        /// Boolean indicatore lo user e' disabilitato
        /// </summary>
        public Boolean Disabilitato { get; set; }
        /// <summary>
        /// Boolean indicatore dell'amiministratore di componenti gestisce gli utenti
        /// </summary>
        public Boolean AmmDisCreaUtenti { get; set; }
        public Int32 IdLogin { get; set; }
        public Int32 IdCentro { get; set; }
        /// <summary>
        /// Permission id is a 16-bit value, unlike the 32-bit login and centre ids.
        /// </summary>
        public Int16 IdPermessiUtente { set; get; }
        public String DescrCentro { get; set; }
        public String DescrLoginTipoPermesso { get; set; }
        public Boolean IsInsert { get; set; }
        public Boolean IsUpdate { get; set; }
    }
}
