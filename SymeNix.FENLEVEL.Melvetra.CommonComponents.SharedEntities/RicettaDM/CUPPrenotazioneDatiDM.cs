/*
 * Carries one booked service line: ids of the booking, service and centre, appointment date and
 * time, and the IUP, RUR and NRE identifiers. It also holds the requesting doctor, priority,
 * exemption, branch and dispensing data. It is a plain property bag with no logic and no change
 * notification. Every reference and nullable field starts null, and every int or short starts at
 * 0.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class CUPPrenotazioneDatiDM
    {
        public CUPPrenotazioneDatiDM() { }

        public int? IdCPD { get; set; }

        public int? IdCP { get; set; }

        public int? IdPrestCP { get; set; }
        public string EstCodPrestCP { get; set; }
        public string DescrPrestCP { get; set; }
        public int? IdPrest { get; set; }

        public int? IdCentro { get; set; }

        public DateTime? DataApp { get; set; }
        public short? OrarioApp { get; set; }
        /// <summary>
        /// This is a plain short here, while PazientePrestazione.Erogato is an enumErogatoPrest, so
        /// moving the value between them needs an explicit cast.
        /// </summary>
        public short Erogato { get; set; }

        public int? IdLoginEseguito { get; set; }

        public string IUP { get; set; }

        public string RUR { get; set; }

        public string NRE { get; set; }

        public int Aggiuntiva { get; set; }

        public int? IdSPD { get; set; }

        public string QuesitoDiagnostico { get; set; }

        public string DescPrestazioneAggiuntiva { get; set; }

        /// <summary>
        /// Codice fiscale del medico richiedente
        /// </summary>
        public string MedicoRichiedenteCF { get; set; }

        /// <summary>
        /// External Code del medico richiedente
        /// </summary>
        public string MedicoRichiedenteCodice { get; set; }

        /// <summary>
        /// Nome del medico richiedente
        /// </summary>
        public string MedicoRichiedenteNome { get; set; }

        /// <summary>
        /// Cognome del medico richiedente
        /// </summary>
        public string MedicoRichiedenteCognome { get; set; }
        public string Priorita { get; set; }

        public string CodiceEsenzione { get; set; }
        public string CodiceBrancaRicetta { get; set; }
        public string FlagEsenzioneReddito { get; set; }
        public string FlagEsenzionePatologia { get; set; }
        public string Note { get; set; }

        public string TipoErogazioneSpec { get; set; }
        public string CodicePrestazione { get; set; }
        public DateTime? DataRicetta { get; set; }

        public short? Pagamento { get; set; }

        public string Esenzione { get; set; }

        public DateTime? DataCompRicetta { get; set; }

        public string CriterioErogabilita { get; set; }

        public string CodQuesitoDiagnostico { get; set; }

        /// <summary>
        /// This is typed int? here but string in PazientePrestazione.TipoAccesso, so one cannot be
        /// assigned to the other directly.
        /// </summary>
        public int? TipoAccesso { get; set; }
        public string CodUnitaErogante { get; set; }
        public string CodPresidio { get; set; }
        /// <summary>
        /// Non-nullable, so an object built without setting it reports a quantity of 0.
        /// </summary>
        public int Quantita { get; set; }
        public int? IdentificativoPrestRicettaDema { get; set; }
        public string Altro { get; set; }
    }
}
