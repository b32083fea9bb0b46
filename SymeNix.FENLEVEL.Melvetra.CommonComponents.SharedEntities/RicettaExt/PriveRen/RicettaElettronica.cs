/*
 * Holds one electronic prescription with its Prestazione items, identifiers, input and print
 * dates, print type, notes and a base64 PDF. The constructor sets Id_Ricetta to Int32.MinValue,
 * both dates to DateTime.MinValue, five strings to empty and both nullable ints to null.
 * idClassePrior is not set and stays null.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt.PriveRen
{
	public class RicettaElettronica
	{
	    public int Id_Ricetta { get; set; }
	    public List<Prestazione> listaPrestazioni { get; set; }
	    public string Descrizione { get; set; }
	    public DateTime DataInput { get; set; }
	    public string NRE { get; set; }
		public string CodiceAutenticazione { get; set; }
		public Int32? TipoStampaValido { get; set; }
		public Int32? ricettaInterna { get; set; }
	    public string idClassePrior { get; set; }
	    public PrestazioneFarmaco tipoRicetta { get; set; }
		public string Nota { get; set; }
		public DateTime DataStampa { get; set; }
		/// <summary>
		/// The document is kept as base64 text and has to be decoded to bytes before it can be
		/// written or shown.
		/// </summary>
		public string pdfBase64 { get; set; }

		public RicettaElettronica()
		{
			Id_Ricetta = Int32.MinValue;
			Descrizione = string.Empty;
			DataInput = DateTime.MinValue;
            listaPrestazioni = new List<Prestazione>();
			NRE = string.Empty;
			CodiceAutenticazione = string.Empty;
			tipoRicetta = PrestazioneFarmaco.Undefined;
			Nota = string.Empty;
			DataStampa = DateTime.MinValue;
			TipoStampaValido = null;
			ricettaInterna = null;
			pdfBase64 = string.Empty;
		}
	}
}
