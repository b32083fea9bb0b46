namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses
{
    /// <summary>
    /// Tipologie di controlli per il dettaglio anagrafico
    /// </summary>
	public enum TipiCampoDettaglio
	{
		/// <summary>
		/// NONE doubles as the "not yet parsed" marker in
		/// ImpostazioniAnagrafica.TipoCampoDettaglio, so it must stay 0.
		/// </summary>
		NONE = 0,
		TEXTBOX = 1,
		COMBOBOX = 2,
		DATEPICKER = 3,
		LISTBOX = 4,
		CHECKBOX = 5,
		RADIOBUTTON = 6,
		BUTTONBOX = 7,
		GENERICSINO = 8,
		GENERICSINOVALUE = 9, //VALUE simile ma il valore definisce true e false
		NUMBER = 10
	}
}
