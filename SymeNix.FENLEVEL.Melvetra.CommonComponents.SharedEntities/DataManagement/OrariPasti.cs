/*
 * Plain meal time window with description, subdescription, a PreOrPost code and start and end
 * times; unlike the other entities it calls no change notifications.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class OrariPasti
    {
        public String Descrizione { get; set; }
        public String SottoDescrizione { get; set; }
        public int PreOrPost { get; set; }
        public TimeSpan OraInizio { get; set; }
        public TimeSpan OraFine { get; set; }
    }
}
