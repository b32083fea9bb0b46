/*
 * A plain coding entry holding Id, Descrizione and Campo, without change notification; the
 * constructor starts TipoCampoDettaglio at TipiCampoDettaglio.NONE until a caller sets another
 * kind.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
	public class CodificaStatistiche
	{
		public CodificaStatistiche()
		{
			TipoCampoDettaglio = TipiCampoDettaglio.NONE;
		}

		public short Id { get; set; }

		public String Descrizione { get; set; }

		public String Campo { get; set; }

		public TipiCampoDettaglio TipoCampoDettaglio { get; set; }
	}
}
