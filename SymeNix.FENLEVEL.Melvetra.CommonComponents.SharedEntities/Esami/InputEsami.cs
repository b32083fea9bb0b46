/*
 * Plain request object with auto-properties and no logic or notification, carrying ids, a single
 * Valore, a list of IdValori and several dates. There is no constructor, so IdValori starts null
 * and each non-nullable DateTime starts at DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class InputEsami
    {
        public int IdAna { get; set; }

        public int IdGruppo { get; set; }

        public int IdLab { get; set; }

        public int IdValore { get; set; }

        public double Valore { get; set; }

        public List<int> IdValori { get; set; }

        public DateTime DataStart { get; set; }

        public DateTime DataEnd { get; set; }

        public DateTime Data { get; set; }

        public DateTime? DDN { get; set; }

        public bool GetStatoTerapia { get; set; }

        public int? IdEvento { get; set; }

        public int IdTestDinamico { get; set; }
    }
}
