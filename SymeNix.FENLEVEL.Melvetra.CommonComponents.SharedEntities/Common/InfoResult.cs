/*
 * Carries a rows-affected count, with an optional login id and date that can each be null.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class InfoResult
    {
        public int RowsAffected { get; set; }
        public int? IdLoginInput { get; set; }
        public DateTime? DataInput { get; set; }
    }
}
