/*
 * Record of an int id, two non-nullable dates and two strings; unset dates read DateTime.MinValue.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class Impostazioni
    {
        public int Id { get; set; }

        public DateTime DataRilascio { get; set; }

        public DateTime DataScadenza { get; set; }

        public String Versione { get; set; }

        public String Controllo { get; set; }
    }
}
