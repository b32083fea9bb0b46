using System;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.Models
{
    /// <summary>Dichiarazione della classe che qui di seguito espone i risultati della procedura utilizzata</summary>
    class MMG
    {
        /// <summary>Costruttore di default</summary>
        internal MMG()
        {
        }
        
        /// <summary>
        /// Identificativo del MMG
        /// </summary>
        public Int32? IdMMG
        {
            // Nullable, so an instance can exist without an identifier; callers must check
            // HasValue before using it as a key.
            get;
            set;
        }
        
        /// <summary>
        /// Nominativo del MMG
        /// </summary>
        public String Nominativo
        {
            // Kept apart from CognomeMMG and NomeMMG; nothing here keeps the three values
            // consistent.
            get;
            set;
        }
        
        /// <summary>
        /// Cognome del MMG
        /// </summary>
        public String CognomeMMG
        {
            get;
            set;
        }
        
        /// <summary>
        /// Nome del MMG
        /// </summary>
        public String NomeMMG
        {
            get;
            set;
        }
        
        /// <summary>
        /// Codice Fiscale del MMG
        /// </summary>
        public String CodFiscMMG
        {
            get;
            set;
        }
        
        /// <summary>
        /// Identificativo interno per l'operatore
        /// </summary>
        public Int32? IdLogin
        {
            // Nullable, unlike PermessoDatoExt.IdLogin, so a practitioner may have no linked
            // operator. The constructor is internal, so only this assembly creates instances.
            get;
            set;
        }
    }
}
