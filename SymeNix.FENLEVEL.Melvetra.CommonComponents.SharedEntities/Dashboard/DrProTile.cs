/*
 * Derives a single traffic-light status for the tile from the MessageStatus values of its message
 * collection. The constructor creates an empty collection, and Stato counts over it on every read.
 * Stato is excluded from JSON because it is computed, not stored.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    public class DrProTile : BaseModel
    {
        public DrProTile()
        {
            DWMessaggioDoctorPro = new ObservableCollection<DWMessaggioDrPro>();
        }

        [JsonIgnore]
        public TileStatus Stato
        {
            get
            {
                // An empty collection yields Bianco. Otherwise: all Verde gives Verde, and all
                // Rosso gives Rosso. Example: 3 Verde gives Verde; 2 Verde plus 1 Rosso gives
                // Arancione.
                if (DWMessaggioDoctorPro.Count > 0)
                {
                    int CountOK = DWMessaggioDoctorPro.Count(i => i.MessageStatus == TileStatus.Verde);
                    int CountSC = DWMessaggioDoctorPro.Count(i => i.MessageStatus == TileStatus.Arancione);
                    int CountEL = DWMessaggioDoctorPro.Count(i => i.MessageStatus == TileStatus.Rosso);

                    if (CountOK == DWMessaggioDoctorPro.Count)
                    {
                        return TileStatus.Verde;
                    }
                    else
                    {
                        if (CountEL == DWMessaggioDoctorPro.Count)
                        {
                            return TileStatus.Rosso;
                        }
                        else
                        {
                            // Reached only when the items are mixed. If none of them is Verde,
                            // Arancione or Rosso (for example, all Bianco), the counts are all
                            // zero and the result falls through to Bianco.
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

        #region DWMessaggioDoctorPro - Campo 'ObservableCollection<DWMessaggioDrPro>' Type
        private ObservableCollection<DWMessaggioDrPro> _DWMessaggioDoctorPro;

        public ObservableCollection<DWMessaggioDrPro> DWMessaggioDoctorPro
        {
            get
            {
                return _DWMessaggioDoctorPro;
            }
            set
            {
                // This setter raises no notification and accepts null. Stato reads Count, so
                // assigning null makes the next Stato read throw.
                _DWMessaggioDoctorPro = value;
            }
        }
        #endregion
    }

}
