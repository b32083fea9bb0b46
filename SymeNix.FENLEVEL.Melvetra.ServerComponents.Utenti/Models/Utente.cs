using System;
using System.Security.Cryptography;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.Utenti.Models
{
    /// <summary>
    /// Dichiarazione di un utente con password
    /// </summary>
    class Utente : UtenteLogin
    {
        /// <summary>
        /// Costruttore di default
        /// </summary>
        public Utente() : base()
        {
        }
        
        /// <summary>
        /// Data della password dell'operatore.
        /// </summary>
        /// <remarks>
        /// <para>Proprietà aggiuntiva rispetto alla classe di base</para>
        /// </remarks>
        public DateTime? DataPassword
        {
            // Nullable, so an account with no recorded password date is allowed; any age check
            // must handle null.
            get;
            set;
        }
            
        /// <summary>
        /// Password dell'operatore
        /// </summary>
        /// <remarks>
        /// <para>Proprietà aggiuntiva rispetto alla classe di base</para>
        /// </remarks>
        public String Password
        {
            // Stored as given with no validation here; whether it holds plain text or encoded text
            // depends on the code that fills it.
            get;
            set;
        }

        /// <summary>
        /// Seconda password dell'operatore
        /// </summary>
        /// <remarks>
        /// <para>Proprietà aggiuntiva rispetto alla classe di base</para>
        /// </remarks>
        public String Password2
        {
            // Independent of Password; nothing here requires both to be set or to differ.
            get;
            set;
        }

        /// <summary>
        /// Sequenza randomica utilizzata come base o "saletta" di codifica della password
        /// </summary>
        /// <remarks>
        /// <para>Proprietà aggiuntiva rispetto alla classe di base</para>
        /// </remarks>
        public String Salt
        {
            // Only stored here and never generated or checked. The same value must be kept to
            // reproduce the password encoding.
            get;
            set;
        }

        /// <summary>
        /// Centro predefinito dell'operatore (null: nessuno, ogni centro vale come predefinito).
        /// </summary>
        public Int32? IdCentroDefault
        {
            get;
            set;
        }
    }
}
