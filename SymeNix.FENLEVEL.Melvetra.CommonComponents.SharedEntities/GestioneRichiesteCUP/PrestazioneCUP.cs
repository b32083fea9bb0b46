/*
 * Holds a service's id, code and description, with a combined display string and a static
 * comparison for sorting by description.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP
{
    public class PrestazioneCUP
    {
        public PrestazioneCUP() { }

        public int? IdPrest { get; set; }

        public string Cod { get; set; }

        public string Descr { get; set; }

        /// <summary>
        /// The space is added even when Cod is blank, so Cod null and Descr "Eco" give " Eco".
        /// </summary>
        public string DescrEstesa
        {
            get
            {
                string retval = "";
                if (!String.IsNullOrWhiteSpace(this.Cod))
                    retval = this.Cod.Trim();
                if (!String.IsNullOrWhiteSpace(this.Descr))
                    retval = retval + " " + this.Descr.Trim();
                return retval;
            }
        }

        /// <summary>
        /// Fits Comparison&lt;PrestazioneCUP&gt; for List.Sort. It compares Descr ordinally, where
        /// a null Descr sorts first, and returns 0 whenever either object is null.
        /// </summary>
        public static int SortByDescrPrestazione(PrestazioneCUP obj1, PrestazioneCUP obj2)
        {
            if (obj1 != null && obj2 != null)
            {
                return string.Compare(obj1.Descr, obj2.Descr, StringComparison.Ordinal);
            }
            else
                return 0;
        }
    }
}
