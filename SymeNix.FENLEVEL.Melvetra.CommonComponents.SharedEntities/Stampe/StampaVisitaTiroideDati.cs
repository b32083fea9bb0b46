using System.Collections.Generic;
using System.Drawing;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
	/// <summary>
	/// Bundles the data needed to print a thyroid visit report, including the nodule drawing as an
	/// image.
	/// </summary>
	public class StampaVisitaTiroideDati
	{
		/// <summary>
		/// Visita Tiroide relativa alla stampa interessata
		/// </summary>
		public VisitaTiroide Visita { get; set; }

		/// <summary>
		/// Immagine relativa alla Raccolta Noduli della stampa interessata.
		/// </summary>
		public Image ImmagineNoduli { get; set; }

		/// <summary>
		/// Raggruppamento delle codifiche per tipologia.
		/// </summary>
		public Dictionary<string, List<SchedePrestazioniCodifica>> Codifiche { get; set; }

		/// <summary>
		/// Lista degli utenti in anagrafica.
		/// </summary>
		public List<UtenteLogin> Utenti { get; set; }

		/// <summary>
		/// Cost centres the print layer can look up by code.
		/// </summary>
		public List<CentroCosto> CentriCosto { get; set; }
	}
}
