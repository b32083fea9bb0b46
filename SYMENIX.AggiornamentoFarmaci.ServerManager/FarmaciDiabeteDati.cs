/*
 * Holds three int identifiers and one Int16, all non-nullable, with no logic.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciDiabeteDati
    {
        public int IdAna { get; set; }

        public int IdPrescr { get; set; }

        public Int16 IdPasto { get; set; }

        public int IdFarm { get; set; }

    }
}
