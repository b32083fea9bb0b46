/*
 * Mutable log entry record with no logic; the date is non-nullable.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciAggLog
    {
        public DateTime Data { get; set; }

        public TipoLog Tipo { get; set; }

        /// <summary>
        /// Stored as short, so values outside -32768 to 32767 cannot be held.
        /// </summary>
        public short NVersione { get; set; }

        public string NomeTabella { get; set; }

        public string Testo { get; set; }

        public string RawData { get; set; }

        public int IdLogin { get; set; }
    }
}
