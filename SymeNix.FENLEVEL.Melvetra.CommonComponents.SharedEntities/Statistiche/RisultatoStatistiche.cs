/*
 * Holds summary figures for a value (mean, minimum, maximum, standard deviation) together with a
 * count and an integer id, as a BaseModel whose setters each call OnPropertyChanged with the
 * property's own name. The four statistic getters round to two decimals when read, while the
 * backing fields keep the full value that was set.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class RisultatoStatistiche: BaseModel
    {

        private double m_MediaDiValore;
        public double MediaDiValore
        {
            // Rounding happens on every read and uses Math.Round's default to-even rule for
            // midpoints. So a stored 0.125 becomes 12.5, rounds to 12, and reads back as 0.12. The
            // same pattern repeats in the three statistic getters below, while TotPaz returns its
            // value unrounded.
            get { return Math.Round(m_MediaDiValore * 100.0) / 100.0; }
            set
            {
                m_MediaDiValore = value;
                this.OnPropertyChanged("MediaDiValore");
            }
        }

        private double m_MinDiValore;
        public double MinDiValore
        {
            get { return Math.Round(m_MinDiValore * 100.0) / 100.0; }
            set
            {
                m_MinDiValore = value;
                this.OnPropertyChanged("MinDiValore");
            }
        }

        private double m_MaxDiValore;
        public double MaxDiValore
        {
            get { return Math.Round(m_MaxDiValore * 100.0) / 100.0; }
            set
            {
                m_MaxDiValore = value;
                this.OnPropertyChanged("MaxDiValore");
            }
        }

        private double m_DevStDiValore;
        public double DevStDiValore
        {
            get { return Math.Round(m_DevStDiValore * 100.0) / 100.0; }
            set
            {
                m_DevStDiValore = value;
                this.OnPropertyChanged("DevStDiValore");
            }
        }


        private double m_TotPaz;
        public double TotPaz
        {
            get { return m_TotPaz; }
            set
            {
                m_TotPaz = value;
                this.OnPropertyChanged("TotPaz");
            }
        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }


    }
}
