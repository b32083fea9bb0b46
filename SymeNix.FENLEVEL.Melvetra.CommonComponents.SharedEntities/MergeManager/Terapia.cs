/*
 * Serializable record of a DateTime and a user string, held by AnagraficaMergeAltriDati.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager
{
    [Serializable()]
    public class Terapia
    {
        public Terapia() { }

        public DateTime Data { get; set; }

        public string Utente { get; set; }
    }
}
