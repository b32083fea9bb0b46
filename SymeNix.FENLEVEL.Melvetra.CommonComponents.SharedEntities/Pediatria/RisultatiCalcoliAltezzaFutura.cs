/*
 * Carries three height results, average, minimum and maximum, each with its own percentile and
 * z-score. All are nullable values that stay null until a caller assigns them. Nothing in the
 * class computes or checks the numbers; each setter stores the value and then calls the inherited
 * OnPropertyChanged with the matching property name.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    public class RisultatiCalcoliAltezzaFutura : Core.BaseClasses.BaseModel
    {
        /// <summary>
        /// The heights are float? while their percentiles and z-scores are double?. Putting a
        /// double into a height therefore needs an explicit cast, while the opposite direction is
        /// implicit.
        /// </summary>
        private float? m_AltezzaMedia;
        public float? AltezzaMedia
        {
            get { return m_AltezzaMedia; }
            set
            {
                this.m_AltezzaMedia = value;
                this.OnPropertyChanged("AltezzaMedia");
            }
        }

        private double? m_AltezzaMediaPerc;
        public double? AltezzaMediaPerc
        {
            get { return m_AltezzaMediaPerc; }
            set
            {
                this.m_AltezzaMediaPerc = value;
                this.OnPropertyChanged("AltezzaMediaPerc");
            }
        }

        private double? m_AltezzaMediaZscore;
        public double? AltezzaMediaZscore
        {
            get { return m_AltezzaMediaZscore; }
            set
            {
                this.m_AltezzaMediaZscore = value;
                this.OnPropertyChanged("AltezzaMediaZscore");
            }
        }




        /// <summary>
        /// The Min group repeats the Media layout exactly. The three members of a group are set
        /// independently, so a height can be present while its percentile or z-score is still null.
        /// </summary>
        private float? m_AltezzaMin;
        public float? AltezzaMin
        {
            get { return m_AltezzaMin; }
            set
            {
                this.m_AltezzaMin = value;
                this.OnPropertyChanged("AltezzaMin");
            }
        }

        private double? m_AltezzaMinPerc;
        public double? AltezzaMinPerc
        {
            get { return m_AltezzaMinPerc; }
            set
            {
                this.m_AltezzaMinPerc = value;
                this.OnPropertyChanged("AltezzaMinPerc");
            }
        }

        private double? m_AltezzaMinZscore;
        public double? AltezzaMinZscore
        {
            get { return m_AltezzaMinZscore; }
            set
            {
                this.m_AltezzaMinZscore = value;
                this.OnPropertyChanged("AltezzaMinZscore");
            }
        }





        /// <summary>
        /// This is the last of the three groups. When a property is renamed, its OnPropertyChanged
        /// literal has to be changed by hand to match.
        /// </summary>
        private float? m_AltezzaMax;
        public float? AltezzaMax
        {
            get { return m_AltezzaMax; }
            set
            {
                this.m_AltezzaMax = value;
                this.OnPropertyChanged("AltezzaMax");
            }
        }

        private double? m_AltezzaMaxPerc;
        public double? AltezzaMaxPerc
        {
            get { return m_AltezzaMaxPerc; }
            set
            {
                this.m_AltezzaMaxPerc = value;
                this.OnPropertyChanged("AltezzaMaxPerc");
            }
        }

        private double? m_AltezzaMaxZscore;
        public double? AltezzaMaxZscore
        {
            get { return m_AltezzaMaxZscore; }
            set
            {
                this.m_AltezzaMaxZscore = value;
                this.OnPropertyChanged("AltezzaMaxZscore");
            }
        }
    }
}
