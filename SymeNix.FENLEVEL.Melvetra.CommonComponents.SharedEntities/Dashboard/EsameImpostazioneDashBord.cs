/*
 * Per-exam dashboard row that pairs an exam's description and unit with two exam lists, Esami and
 * EsamiComp. It averages each list's values and maps the Esami average to a status colour. Neither
 * list is created here, so both must be assigned before Giorni, the averages or MessageStatus are
 * read. Every computed property re-scans its list on each access.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    
    //Classe quasi uguale a Esami.EsameImpostazioni ma include anche la lista degli esami
    public class EsameImpostazioneDashBord
    {
        public int IdValore { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// Appends the unit in brackets only when one is set. For example, Descrizione "X" with UM
        /// "mg" gives "X [mg]"; a null or empty UM returns Descrizione alone.
        /// </summary>
        public string DescrCompleta
        {
            get
            {
                if (!string.IsNullOrEmpty(UM))
                {
                    return string.Format("{0} [{1}]", Descrizione, UM);
                }
                return Descrizione;
            }
        }
        public string DescrOrigine { get; set; }
        public string UM { get; set; }
        public string Formato { get; set; }
        public ObservableCollection<Esame> Esami { get; set; }
        public ObservableCollection<Esame> EsamiComp { get; set; }

        /// <summary>
        /// This is the number of items in Esami and is used as the divisor for MediaEsame.
        /// </summary>
        public int Giorni
        {
            get
            {
                return Esami.Count;
            }
        }

        public int GiorniComp
        {
            get
            {
                return EsamiComp.Count;
            }
        }

        public double? MediaEsame
        {
            //Verify Zero divider
            get
            {
                // An empty list returns null instead of dividing by zero.
                if (Giorni == 0)
                {
                    return null;
                }
                double? Somma = Esami.Sum(x => x.Valore);
                // Example: values 9000 and 11000 give a sum of 20000 over 2 items, so the average
                // is 10000.
                return Somma / Giorni;
            }
        }

        public double? MediaEsameComp
        {
            get
            {
                if (GiorniComp == 0)
                {
                    return null;
                }
                // Same computation over EsamiComp. This average is not used by MessageStatus.
                double? Somma = EsamiComp.Sum(x => x.Valore);
                return Somma / GiorniComp;
            }
        }

        [JsonIgnore]
        public TileStatus MessageStatus
        {
            get
            {
                if (MediaEsame != null)
                {
                    // Thresholds applied to the Esami average: 10000 and above is Verde, 8000 up
                    // to 10000 is Arancione, and below 8000 is Rosso. Checks run top-down, so 9500
                    // stops at Arancione. A null average gives Bianco.
                    if (MediaEsame >= 10000 && MediaEsame != null)
                    {
                        return TileStatus.Verde;
                    } 
                    if (MediaEsame >= 8000 && MediaEsame != null)
                    {
                        return TileStatus.Arancione;
                    }

                    if (MediaEsame < 8000 && MediaEsame != null)
                    {
                        return TileStatus.Rosso;
                    }
                }
                return TileStatus.Bianco;
            }
        }
    }
}
