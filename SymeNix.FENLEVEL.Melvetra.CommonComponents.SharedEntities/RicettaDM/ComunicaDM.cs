/*
 * Request payload naming who acts (login, centre, structure), the patient and doctor fiscal codes,
 * target record ids and options. It also holds the prescription or dispensing objects involved,
 * operation strings and a Token. Nothing is initialised, so every member starts null.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class ComunicaDM
    {
        public ComunicaDM() { }

        public int? IdLogin { get; set; }

        public int? IdCentro { get; set; }

        public int? IdAna { get; set; }

        public string CodFiscaleMedico { get; set; }

        public string CodFiscalePaz { get; set; }

        public List<int> ListaIdRDP { get; set; }

        public int? IdStruttura { get; set; }

        public List<OpzioneIntegrazioneDM> ListaOpzioni { get; set; }

        /// <summary>
        /// Nullable, so null means no type was given rather than the enum's zero member.
        /// </summary>
        public TipoPrescrizione? TipoPrescrizione { get; set; }
        public int? IdRDE { get; set; }
        public string NRE { get; set; }
        public RicettaDemaPrescrizione RicettaDMExt { get; set; }

        public string TipoOperazionePresaInCarico { get; set; }
        public RicettaPrestErogDM RicettaPrestErogDM { get; set; }
        public string TipoOperazioneAnnullaErogato { get; set; }

        public string Token { get; set; }
    }
}
