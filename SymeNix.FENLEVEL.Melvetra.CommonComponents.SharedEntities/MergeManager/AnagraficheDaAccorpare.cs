/*
 * Serializable merge request: one master AnagraficaMerge, a slave list, the login id and two lists
 * of field names, all null until set.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager
{
    [Serializable()]
    public class AnagraficheDaAccorpare
    {
        public AnagraficheDaAccorpare() { }
        public AnagraficaMerge AnagMaster { get; set; }
        public int? IdLogin { get; set; }
        public List<AnagraficaMerge> ListaAnagSlave { get; set; }

        public List<string> ListaCampiEstCodAna { get; set; }

        public List<string> ListaAltriCampiDeleted { get; set; }
    }
}
