/*
 * Plain holder of an IdValore, an optional Valore and its Data, with no notifications.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class EsameValorizzato
    {
        public int IdValore { get; set; }

        public double? Valore { get; set; }

        public DateTime Data { get; set; }
    }
}
