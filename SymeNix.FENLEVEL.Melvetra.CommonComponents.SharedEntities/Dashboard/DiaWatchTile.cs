/*
 * Holds two independent AlimentazioneTile instances, AlimentazioneTile and AlimentazioneTileComp,
 * each with its own totals and day count. Both properties notify under their own names when they
 * are replaced, but changes made inside a held tile are raised only by that tile.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    public class DiaWatchTile : BaseModel
    {
        public DiaWatchTile()
        {
            // Both tiles are created up front, so readers get a usable object until a setter
            // replaces it. A setter may still store null.
            AlimentazioneTile = new AlimentazioneTile();
            AlimentazioneTileComp = new AlimentazioneTile();
        }

        #region AlimentazioneTile - Campo 'AlimentazioneTile' Type

        private AlimentazioneTile m_AlimentazioneTile;

        public AlimentazioneTile AlimentazioneTile
        {
            get
            {
                return m_AlimentazioneTile;
            }
            set
            {
                m_AlimentazioneTile = value;
                OnPropertyChanged("AlimentazioneTile");
            }
        }

        #endregion

        #region AlimentazioneTileComp - Campo 'AlimentazioneTile' Type

        private AlimentazioneTile m_AlimentazioneTileComp;

        public AlimentazioneTile AlimentazioneTileComp
        {
            get
            {
                return m_AlimentazioneTileComp;
            }
            set
            {
                m_AlimentazioneTileComp = value;
                OnPropertyChanged("AlimentazioneTileComp");
            }
        }

        #endregion
    }
}
