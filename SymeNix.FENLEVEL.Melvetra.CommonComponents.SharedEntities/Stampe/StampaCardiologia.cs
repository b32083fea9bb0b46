/*
 * Data container for a cardiology print: the exam records, the device brand, coded values, users,
 * cost centres and the patient's age. It has only auto-properties, so each reference is null until
 * a caller fills it.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Cardiologia;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
    public class StampaCardiologia
    {
        public CardioElettrogramma ElettroCardiogramma { get; set; }
        public CardioControlloPaceMaker ControlloPaceMaker { get; set; }
        public List<CardioStimolatore> Stimolatori { get; set; }
        public CardioProvaSforzo ProvaDaSforzo { get; set; }

        public string Marca { get; set; }

        public CardioEco CardioEco { get; set; }

        public CardioEcoSforzo CardioEcoSforzo { get; set; }

        /// <summary>
        /// Lists of coded values grouped under string keys.
        /// </summary>
        public Dictionary<string, List<SchedePrestazioniCodifica>> Codifiche { get; set; }

        public List<UtenteLogin> Utenti { get; set; }

        public List<CentroCosto> CentriCosto { get; set; }

        /// <summary>
        /// Nullable, so an unknown age can be left unset rather than given as 0.
        /// </summary>
        public int? EtaPaziente { get; set; }
    }
}
