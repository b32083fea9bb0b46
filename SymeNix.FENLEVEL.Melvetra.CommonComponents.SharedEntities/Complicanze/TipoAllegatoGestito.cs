/*
 * Plain holder whose auto-properties pair a TipoAllegato with an extension string, a BitmapImage
 * icon and a ComprimiPrimaDiSalvare flag; unlike the BaseModel entities, it raises no change
 * notifications.
 */
using System.Windows.Media.Imaging;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utils;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.CustomExceptions;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class TipoAllegatoGestito
    {
        #region Properties

        public TipoAllegato TipoAllegato{get;set;}

        public string Estensione{get;set;}

        public BitmapImage Icona{get;set;}

        public bool ComprimiPrimaDiSalvare { get; set; }

        #endregion
    }
}
