using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    /// <summary>
    /// The date atrbute parameter value
    /// </summary>
    public class DateRange : BaseRange<DateTime>
    {
        /// <summary>
        /// Unlike Minimum and Maximum, assigning Campo raises no property change notification.
        /// </summary>
        public int Campo { get; set; }
    }
}
