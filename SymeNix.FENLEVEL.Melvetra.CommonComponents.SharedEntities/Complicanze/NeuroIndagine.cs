/*
 * One investigation record for a patient record at a timestamp. It holds string fields, a short
 * flag, an optional Neuropatia value and six NeuroProtocollo objects. Each protocol owns its own
 * list of NeuroQuadro, and each section owns a list of NeuroQuadroItem. All members here are
 * auto-properties, so none calls OnPropertyChanged.
 */
using System;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Base;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class NeuroIndagine : BaseModel
    {
        #region Properties
        
        public int id { get; set; }
        public int IdAna { get; set; }
        public System.DateTime dataora { get; set; }
        public string pr1 { get; set; }
        public string pr2 { get; set; }
        public string pr3 { get; set; }
        public string pr4 { get; set; }
        public string pr5 { get; set; }
        public string pr6 { get; set; }
        public string ss1 { get; set; }
        public string ss2 { get; set; }
        public string ss3 { get; set; }
        public string ss4 { get; set; }
        public string ss5 { get; set; }
        public string do1 { get; set; }
        public string do2 { get; set; }
        public string do3 { get; set; }
        public string do4 { get; set; }
        public string do5 { get; set; }
        public string pr_Nota { get; set; }
        public string seu { get; set; }
        /// <summary>
        /// i_patologico is non-nullable, so it reads 0 until set, while Neuropatia beside it can be
        /// null.
        /// </summary>
        public short i_patologico { get; set; }
        public Nullable<short> Neuropatia { get; set; }

        public NeuroProtocollo QMNSI { get; set; }
        public NeuroProtocollo Michigan { get; set; }
        public NeuroProtocollo DNI { get; set; }
        public NeuroProtocollo Toronto { get; set; }
        public NeuroProtocollo TSS { get; set; }
        public NeuroProtocollo DN4 { get; set; }
        
        public NeuroIndagine()
            : base()
        {
             // All six protocol slots are allocated here, each with an empty Quadri list and zero
             // scores, so callers can fill them without null checks. The string properties stay
             // null.
             this.QMNSI = new NeuroProtocollo();
             this.Michigan = new NeuroProtocollo();
             this.DNI = new NeuroProtocollo();
             this.Toronto = new NeuroProtocollo();
             this.TSS = new NeuroProtocollo();
             this.DN4 = new NeuroProtocollo();

        }

        #endregion
    }
}
