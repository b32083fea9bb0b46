/*
 * Bag of statistics query inputs: search criteria, patient list, period, selected exam and
 * data-quality choice, and a date range. It has no logic, and none of the collections are created
 * here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class StatisticheData
    {
        // IdQuery for Cache
        public int IdQuery { get; set; }

        // Pazienti
        public ObservableCollection<NodoGruppo> CriteriRicerca { get; set; }
        /// <summary>
        /// A nullable bool, so it distinguishes unset (null) from explicit true or false.
        /// </summary>
        public bool? LastValue { get; set; }
        public List<AnagraficaStatistiche> ListaPazienti { get; set; }
        // Periodo
        public PeriodoStatistiche SelectedPeriod { get; set; }

        public bool IsDataQualityTabSelected { get; set; }
        // Data Quality
        public EsameImpostazione SelectedExam { get; set; }
        public DataQuality SelectedDataQuality { get; set; }

        // Dates
        public DateRange DateRange { get; set; }
    }
}
