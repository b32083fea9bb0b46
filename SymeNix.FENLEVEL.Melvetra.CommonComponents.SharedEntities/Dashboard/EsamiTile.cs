/*
 * Combines the statuses of its exam rows into one tile status, using the same counting rule as the
 * doctor-message tile. No constructor creates EsamiImpostazioni, so it must be assigned before
 * Stato is read.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    public class EsamiTile
    {
        [JsonIgnore]
        public TileStatus Stato
        {
            get
            {
                // An empty list gives Bianco, all Verde rows give Verde, and all Rosso rows give
                // Rosso. Any other mix that contains a coloured row gives Arancione. Example: 1
                // Verde and 1 Arancione give Arancione.
                if (EsamiImpostazioni.Count > 0)
                {
                    int CountOK = EsamiImpostazioni.Count(i => i.MessageStatus == TileStatus.Verde);
                    int CountSC = EsamiImpostazioni.Count(i => i.MessageStatus == TileStatus.Arancione);
                    int CountEL = EsamiImpostazioni.Count(i => i.MessageStatus == TileStatus.Rosso);

                    if (CountOK == EsamiImpostazioni.Count)
                    {
                        return TileStatus.Verde;
                    }
                    else
                    {
                        if (CountEL == EsamiImpostazioni.Count)
                        {
                            return TileStatus.Rosso;
                        }
                        else
                        {
                            if (CountSC != 0 || CountOK != 0 || CountEL != 0)
                            {
                                return TileStatus.Arancione;
                            }
                        }
                    }
                }
                return TileStatus.Bianco;
            }
        }

        public ObservableCollection<EsameImpostazioneDashBord> EsamiImpostazioni { get; set; }
    }
}
