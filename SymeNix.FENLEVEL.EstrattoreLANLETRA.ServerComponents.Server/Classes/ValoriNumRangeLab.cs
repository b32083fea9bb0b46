/*
 * Carries the RangeMin/RangeMax bounds one lab gives for one value id, plus whether that lab is
 * the default.
 */
namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class ValoriNumRangeLab
    {
        public int IdValore { get; set; }
        public int IdLab { get; set; }
        public double? RangeMin { get; set; }
        public double? RangeMax { get; set; }
        public int? IdLabDefault { get; set; }
        /// <summary>
        /// IdLabDefault is nullable, so when it is null the lifted comparison yields false and
        /// IsDefault is false.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return (this.IdLab == this.IdLabDefault);
            }
        }
    }
}
