/*
 * Carries the data for one service line to register: identifiers, DataApp and OrarioApp, a
 * diagnostic question, the requesting doctor, priority, exemption flags, site codes and status
 * values. Optional identifiers and dates are nullable, so a missing value stays null instead of
 * becoming 0. Erogato, StatoRichiestaPrest, Aggiuntiva and TipoNormatoAltro are non-nullable and
 * always carry a number.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.SISSUtility
{
    public class ParametriPrestazione
    {
        public int? IdCP { get; set; }
        public int? IdCPD { get; set; }
        public int? IdPrest { get; set; }
        public int? IdCentro { get; set; }
        public string IUP { get; set; }
        public string NRE { get; set; }
        public string PlacerOrderNumber { get; set; }

        public DateTime? DataApp { get; set; }
        /// <summary>
        /// OrarioApp is a separate nullable short, not part of the DateTime? DataApp, so date and
        /// time are set and read independently.
        /// </summary>
        public short? OrarioApp { get; set; }

        public int Aggiuntiva { get; set; }
        public string QuesitoDiagnostico { get; set; }
        public string CodQuesitoDiagnostico { get; set; }

        public string CriterioErogabilita { get; set; }

        public string MedicoRichiedenteCF { get; set; }
        public string MedicoRichiedenteNome { get; set; }
        public string MedicoRichiedenteCognome { get; set; }
        public string MedicoRichiedenteCodice { get; set; }
        public string Priorita { get; set; }

        public string CodiceEsenzione { get; set; }
        public string DescPrestazioneAggiuntiva { get; set; }

        public string CodiceBrancaRicetta { get; set; }

        public string CodicePrestazione { get; set; }

        public string FlagEsenzioneReddito { get; set; }
        public string FlagEsenzionePatologia { get; set; }

        public int? IdSPD { get; set; }
        public string Note { get; set; }

        public string TipoErogazioneSpec { get; set; }

        /// <summary>
        /// This TipoAccesso is an int?, unlike PrestErogDM.TipoAccesso, which uses the TipoAccesso
        /// enum. Values must be converted when moving between the two.
        /// </summary>
        public int? TipoAccesso { get; set; }

        public int? IdCPDPadre { get; set; }

        public DateTime? DataRichiesta { get; set; }

        public string CodPresidio { get; set; }
        public string CodUnitaErogante { get; set; }
        public int? Quantita { get; set; }
        public string FillerOrderNumber { get; set; }
        public string CodPresidioBloccoNRE { get; set; }
        public int? StatoNRE { get; set; }
        public short Erogato { get; set; }
        public short StatoRichiestaPrest { get; set; }
        public string Gruppo { get; set; }
        public DateTime? DataRefertaz { get; set; }
        public string RUR { get; set; }
        public int? IdLoginEseguito { get; set; }
        public int TipoNormatoAltro { get; set; }

        public ParametriPrestazione()
        {
            // Both shorts already default to 0; these assignments only make the starting state
            // explicit.
            this.Erogato = 0;
            this.StatoRichiestaPrest = 0;
            // Quantita starts at 1 instead of null, so a line counts one unit unless the caller
            // changes it.
            this.Quantita = 1;
        }
    }
}
