namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
    using System.Collections.Generic;

    /// <summary>
    /// E' il modello passato da SymeNix verso la web app esterna per l'invio delle diagnostiche
    /// </summary>
    public class ParametriCallModPrescrExt
    {
        /// <summary>
        /// All lists, Token and IdPrescr start null, and only IsPrescrizioneFarmaci gets a default.
        /// </summary>
        public ParametriCallModPrescrExt()
        {
            // NO marks the call as not being a drug prescription unless a caller changes it.
            IsPrescrizioneFarmaci = PrescrFarmaci.NO;
        }

        /// <summary>
        /// L'utente che ha effettuato il login
        /// </summary>
        public UtenteLogin UtenteLogin { get; set; }
        /// <summary>
        /// L'anagrafica del paziente
        /// </summary>
        public AnagraficaBase Anagrafica { get; set; }
        /// <summary>
        /// lista delle opzioni
        /// </summary>
        public List<OpzioneIntegrazione> ListaOpzioni { get; set; }
        /// <summary>
        /// lista dei parametri
        /// </summary>
        public List<OpzioneIntegrazione> ListaParametri { get; set; }
        /// <summary>
        /// lista delle prestazioni esterne
        /// </summary>
        public List<PrestazioneExt> ListaPrestExt { get; set; }
        /// <summary>
        /// lista dei farmaci esterni
        /// </summary>
        public List<FarmacoExt> ListaFarmacoExt { get; set; }

        /// <summary>
        /// Il token ricevuto dalla chiamata attuale
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// This is a nested enum, so outside code refers to it as
        /// ParametriCallModPrescrExt.PrescrFarmaci. Without a string converter Json.NET writes
        /// enums as numbers (NO=0, FARMACIDIABETE=1, ALTRIFARMACI=2), so reordering the members
        /// changes the values on the wire.
        /// </summary>
        public enum PrescrFarmaci { NO, FARMACIDIABETE, ALTRIFARMACI };

        /// <summary>
        /// Indica se la chiamata in corso riguarda la prescrizione dei farmaci.
        /// </summary>
        public PrescrFarmaci IsPrescrizioneFarmaci { get; set; }

        /// <summary>
        /// Null when the call does not refer to an existing prescription id.
        /// </summary>
        public int? IdPrescr { get; set; }
    }
}
