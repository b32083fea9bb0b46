/*
 * Data carriers for the outcome of importing exam values from an external program.
 * EsitoImportEsamiProgEsterno holds the overall EsitoAzione, a message, two optional counts and
 * three lists. ImportEsamiProgEsternoPaz fills the PazientiScartati list, each entry pairing an
 * AnagraficaBase with its ValoriNumCorDati. LogRecordDaProgEsterno fills the PazientiGestiti list
 * as flat per-patient rows.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    #region EsitoImportEsamiProgEsterno
    public class EsitoImportEsamiProgEsterno
    {
        public EsitoImportEsamiProgEsterno()
        { }

        public EsitoAzione EsitoAzione { get; set; }
        public string Messaggio { get; set; }

        /// <summary>
        /// Left null by the constructor, as are the other lists in this class, so readers must
        /// handle null as well as an empty list.
        /// </summary>
        public List<ValoriNumCorDati> ListaEsamiDaCorrelare { get; set; }

        /// <summary>
        /// Nullable, so an unset count reads null, which is distinct from zero.
        /// </summary>
        public Nullable<int> NumeroEsamiImportatiAuto { get; set; }

        public Nullable<int> NumeroEsamiCalcolatiAuto { get; set; }

        public List<ImportEsamiProgEsternoPaz> PazientiScartati { get; set; }

        public List<LogRecordDaProgEsterno> PazientiGestiti { get; set; }
    }
    #endregion

    #region ImportEsamiProgEsternoPaz
    public class ImportEsamiProgEsternoPaz
    {
        public ImportEsamiProgEsternoPaz()
        {
            // Anagrafica starts as a fresh AnagraficaBase so callers can fill its fields without a
            // null check, while EsamiDaProcessare stays null until it is assigned.
            this.Anagrafica = new AnagraficaBase();
        }

        public AnagraficaBase Anagrafica { get; set; }

        public List<ValoriNumCorDati> EsamiDaProcessare { get; set; }
    }
    #endregion

    #region LogRecordDaProgEsterno
    public class LogRecordDaProgEsterno
    {
        public LogRecordDaProgEsterno()
        { }

        public Nullable<int> IdAna { get; set; }
        public string Nome { get; set; }
        public string Cognome { get; set; }
        public string Sesso { get; set; }
        /// <summary>
        /// DDN, DataDa and DataA are each nullable and can be absent independently of one another.
        /// </summary>
        public Nullable<DateTime> DDN { get; set; }
        public Nullable<int> NumEsamiImportati { get; set; }
        public Nullable<DateTime> DataDa { get; set; }
        public Nullable<DateTime> DataA { get; set; }
    }
    #endregion
}
