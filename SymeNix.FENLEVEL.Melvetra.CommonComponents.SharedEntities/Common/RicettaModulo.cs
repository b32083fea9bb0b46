/*
 * Describes one form kind keyed by a TipoRicettaRossa value and derives from that key a display
 * text, taken from the Resources class, and a maximum row count. Only IdModulo and
 * MaxRigheDetModulo are stored, and the other properties are computed on every read, so setting
 * IdModulo raises a notification for IdModulo alone.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class RicettaModulo : BaseModel
    {
        private TipoRicettaRossa m_IdModulo;

        public TipoRicettaRossa IdModulo
        {
            get { return m_IdModulo; }
            set
            {
                m_IdModulo = value;
                this.OnPropertyChanged("IdModulo");
            }
        }

        /// <summary>
        /// Maps five TipoRicettaRossa members to resource strings; any other value, including an
        /// integer cast to the enum that no member declares, falls to the default case and yields
        /// an empty string rather than null.
        /// </summary>
        public string Descrizione
        {
            get 
            {
                switch (IdModulo)
                {
                    case TipoRicettaRossa.TerapiaDiabetologica :
                        return Resources.RICETTA_FARMACI_DIABETE;

                    case TipoRicettaRossa.AltriFarmaci :
                        return Resources.RICETTA_FARMACI;

                    case TipoRicettaRossa.Presidi :
                        return Resources.RICETTA_MATERIALI;

                    case TipoRicettaRossa.EsamiStrumentali :
                        return Resources.RICETTA_PRESTAZIONI;

                    case TipoRicettaRossa.EsamiLaboratorio :
                        return Resources.RICETTA_ESAMI;

                    default :
                        return "";
                }
            }
        }

        /// <summary>
        /// Stored independently of RigheMassime; nothing in this class compares or clamps the two
        /// values.
        /// </summary>
        private int m_MaxRigheDetModulo;
        public int MaxRigheDetModulo
        {
            get { return m_MaxRigheDetModulo; }
            set
            {
                m_MaxRigheDetModulo = value;
                this.OnPropertyChanged("MaxRigheDetModulo");
            }
        }

        public int RigheMinime
        {
            get { return 1; }
        }

        /// <summary>
        /// Gives 2 for TerapiaDiabetologica, AltriFarmaci and Presidi, 12 for EsamiStrumentali and
        /// EsamiLaboratorio, and 1 for anything else, so an unlisted kind has the same maximum as
        /// the fixed RigheMinime of 1.
        /// </summary>
        public int RigheMassime
        {
            get 
            {
                switch (IdModulo)
                {
                    case TipoRicettaRossa.TerapiaDiabetologica :
                        return 2;

                    case TipoRicettaRossa.AltriFarmaci :
                        return 2;

                    case TipoRicettaRossa.Presidi :
                        return 2;

                    case TipoRicettaRossa.EsamiStrumentali :
                        return 12;

                    case TipoRicettaRossa.EsamiLaboratorio :
                        return 12;

                    default :
                        return 1;
                }
            }
        }
    }
}
