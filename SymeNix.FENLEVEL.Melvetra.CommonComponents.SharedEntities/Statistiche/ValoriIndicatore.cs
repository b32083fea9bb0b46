/*
 * Holds the figures for one indicator value set and turns them into display strings. The figures
 * are stored as nullable doubles, so a missing figure stays distinct from zero. Setters raise
 * OnPropertyChanged with their own name. The computed properties (MediaVisite,
 * ValoreConDevStandard, Valore1, Valore2, Valore3) have no setters, are rebuilt from the stored
 * fields on every read and raise no notification of their own. Valore2 reads Valore1 and Valore3
 * reads MediaVisite, so each display string depends on the rules of the one it reads.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class ValoriIndicatore: BaseModel
    {

        private double? m_Totali;
        public double? Totali
        {
            get { return m_Totali; }
            set
            {
                m_Totali = value;
                this.OnPropertyChanged("Totali");
            }
        }


        private double? m_TotaliPopolazione;
        public double? TotaliPopolazione
        {
            get { return m_TotaliPopolazione; }
            set
            {
                m_TotaliPopolazione = value;
                this.OnPropertyChanged("TotaliPopolazione");
            }
        }

        private double? m_Percentuale;
        public double? Percentuale
        {
            get { return m_Percentuale; }
            set
            {
                m_Percentuale = value;
                this.OnPropertyChanged("Percentuale");
            }
        }

        private double? m_Bonta;
        public double? Bonta
        {
            get { return m_Bonta; }
            set
            {
                m_Bonta = value;
                this.OnPropertyChanged("Bonta");
            }
        }


        private double? m_TotaleVisite;
        public double? TotaleVisite
        {
            get { return m_TotaleVisite; }
            set
            {
                m_TotaleVisite = value;
                this.OnPropertyChanged("TotaleVisite");
            }
        }


        public double? MediaVisite
        {
            get
            {
                // Divides Totali by TotaleVisite and returns null when TotaleVisite is null or
                // zero. It also returns null when Totali is null, through the lifted division.
                // With Totali 30 and TotaleVisite 12 the result is 2.5.
                return (TotaleVisite != null && TotaleVisite != 0) ?
                    Totali / TotaleVisite
                    :
                    null;
            }
        }

        private double? m_DevStandard;
        public double? DevStandard
        {
            get { return m_DevStandard; }
            set
            {
                m_DevStandard = value;
                this.OnPropertyChanged("DevStandard");
            }
        }

        public string ValoreConDevStandard
        {
            get
            {
                // Gives an empty string unless both Totali and DevStandard have values. With 7.24
                // and 1.06 the result is "7.2 ± 1.1", each number formatted to one decimal in the
                // current culture.
                string valore;
                valore = "";
                if (this.Totali != null)
                { 
                    if(this.DevStandard!=null)
                        valore = String.Format("{0} ± {1}" ,this.Totali.Value.ToString("0.0"), this.DevStandard.Value.ToString("0.0"));
                }
                return valore;
            }
        }

        /// <summary>
        /// Read only by Valore1, where the values 2000 and 2100 select the format that also shows
        /// the mmol/mol pair.
        /// </summary>
        private int m_IdIndicatore;
        public int IdIndicatore
        {
            get { return m_IdIndicatore; }
            set
            {
                m_IdIndicatore = value;
                this.OnPropertyChanged("IdIndicatore");
            }
        }

        private double? m_DevStandard_mmol;
        public double? DevStandard_mmol
        {
            get { return m_DevStandard_mmol; }
            set
            {
                m_DevStandard_mmol = value;
                this.OnPropertyChanged("DevStandard_mmol");
            }
        }



        private double? m_Valore_mmol;
        public double? Valore_mmol
        {
            get { return m_Valore_mmol; }
            set
            {
                m_Valore_mmol = value;
                this.OnPropertyChanged("Valore_mmol");
            }
        }


        public string Valore1
        {
            get
            {
                // Branches are tried in order. For IdIndicatore 2000 or 2100 with all four figures
                // present, both the percent pair and the mmol/mol pair are shown. Otherwise it
                // shows Totali ± DevStandard. Failing that, it shows the visit total, then Totali,
                // using default double formatting with no fixed decimals. With nothing set the
                // result is empty.
                string valore = string.Empty;
                if (this.Totali != null && this.DevStandard != null && this.Valore_mmol != null && this.DevStandard_mmol != null && this.IdIndicatore == 2000)
                    valore = String.Format("{0} ± {1}% ({2} ± {3} mmol/mol)", this.Totali.Value.ToString("0.0"), this.DevStandard.Value.ToString("0.0"),
                        this.Valore_mmol.Value.ToString("0.0"), this.DevStandard_mmol.Value.ToString("0.0"));
                else if (this.Totali != null && this.DevStandard != null && this.Valore_mmol != null && this.DevStandard_mmol != null && this.IdIndicatore == 2100)
                    valore = String.Format("{0} ± {1}% ({2} ± {3} mmol/mol)", this.Totali.Value.ToString("0.0"), this.DevStandard.Value.ToString("0.0"),
                        this.Valore_mmol.Value.ToString("0.0"), this.DevStandard_mmol.Value.ToString("0.0"));
                else if (this.Totali != null && this.DevStandard != null)
                    valore = String.Format("{0} ± {1}", this.Totali.Value.ToString("0.0"), this.DevStandard.Value.ToString("0.0"));
                else
                {
                    if (this.TotaleVisite != null)
                        valore = this.TotaleVisite.ToString();                
                    else
                        if (this.Totali != null)
                            valore = this.Totali.ToString();
                }
                return valore;
            }
        }

        public string Valore2
        {
            get
            {
                // Percentuale wins when set. Otherwise Totali is shown only when DevStandard is
                // null and Valore1 is not already showing the same text.
                string valore = string.Empty;
                if (this.Percentuale != null)
                    valore = this.Percentuale.ToString();        
                else
                {
                    if (this.Totali != null)
                    {
                        // With Totali 5, TotaleVisite 8 and no Percentuale or DevStandard, Valore1
                        // is "8" and Valore2 becomes "5". Without TotaleVisite, Valore1 is already
                        // "5", so Valore2 stays empty and does not repeat it.
                        if(this.Valore1!= this.Totali.Value.ToString())
                            if (this.DevStandard == null)
                            {
                                valore = this.Totali.ToString();
                            }
                    }
                }                    
                return valore;
            }
        }

        public string Valore3
        {
            get
            {
                // Bonta wins when set, otherwise the MediaVisite ratio is used, so Totali 30 over
                // TotaleVisite 12 yields "2.5". If both are null the string is empty.
                string valore = string.Empty;
                if (this.Bonta != null)
                    valore = this.Bonta.ToString();     
                else
                {
                    if (this.MediaVisite != null)
                        valore = this.MediaVisite.ToString();
                }
                return valore;
            }
        }


    }
}
