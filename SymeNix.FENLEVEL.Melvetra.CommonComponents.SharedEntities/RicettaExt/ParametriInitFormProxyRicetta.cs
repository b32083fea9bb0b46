/*
 * Carries an Esito, a message, key-value Attributo entries and a services list held as JSON text.
 * The Esito starts as Esito.Annulla until a caller sets another value.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    public class ParametriInitFormProxyRicetta
    {
        public ParametriInitFormProxyRicetta()
        {
            Esito = Esito.Annulla;
        }
        public Esito Esito { get; set; }
        public string Messaggio { get; set; }
        public List<Attributo> ListaAttributi { get; set; }
        /// <summary>
        /// Held as raw JSON text, so the receiving code has to deserialize it before use.
        /// </summary>
        public string ListaPrestazioneGenericaJson { get; set; }
    }
}
