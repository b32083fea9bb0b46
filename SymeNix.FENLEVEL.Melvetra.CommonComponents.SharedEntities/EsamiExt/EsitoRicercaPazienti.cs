/*
 * Plain holders. EsitoRicercaPazienti carries a patient search outcome with its list of
 * AnagraficaBase, and ValoriNumRangeLab ties a value id and a lab id to an optional numeric range.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using System;
using System.Collections.Generic;


namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    #region EsitoRicercaPazienti
    public class EsitoRicercaPazienti
    {
        public EsitoRicercaPazienti()
        { }

        public EsitoAzione EsitoAzione { get; set; }
        public string Messaggio { get; set; }
        /// <summary>
        /// Not initialized by the constructor, so it is null until a result list is assigned.
        /// </summary>
        public List<AnagraficaBase> ListaAnagrafiche { get; set; }
    }
    #endregion

    #region ValoriNumRangeLab
    public class ValoriNumRangeLab
    {
        public Int32 IdValore { get; set; }
        public Int32 IdLab { get; set; }
        /// <summary>
        /// RangeMin and RangeMax are independently nullable, so either bound may be missing.
        /// </summary>
        public Double? RangeMin { get; set; }
        public Double? RangeMax { get; set; }
    }
    #endregion
}
