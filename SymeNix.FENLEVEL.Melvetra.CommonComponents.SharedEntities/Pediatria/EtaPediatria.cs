using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    /// <summary>
    /// Age of a child at a visit, split into whole years, months and days plus fractional totals.
    /// It is computed only by the date constructor.
    /// </summary>
    public class EtaPediatria
    {
        public DateTime DDN { get; set; }

        public DateTime DataVisita { get; set; }

        public int EtaAnni { get; set; }
        public int EtaMesi { get; set; }
        public int EtaGiorni { get; set; }
        public double EtaTotaleSettimane { get; set; }
        public double EtaTotaleMesi { get; set; }



        private void CalcolaEta()
        {

            this.EtaMesi = 0;
            this.EtaGiorni = 0;
            this.EtaAnni = 0;
            this.EtaTotaleSettimane = 0;
            this.EtaTotaleMesi = 0;

            // A birth date on or after the visit date leaves every field at zero.
            if (DDN >= DataVisita) return;

            //Soluzione non semplice perché si deve tenere in conto del
            //MESE di partenza e di arrivo.

            this.EtaGiorni = DataVisita.Day - DDN.Day;
            this.EtaMesi = DataVisita.Month - DDN.Month;
            this.EtaAnni = DataVisita.Year - DDN.Year;

            //Correzione a causa dei MESI (28 o 29 - 30 - 31)
            if (this.EtaGiorni < 0)
            {
                // A negative day count borrows the length of the month before the visit month, or the
                // birth day when that month is shorter. Born Jan 15 with a visit on Mar 10 of a non-leap
                // year: 10 - 15 + 28 = 23 days, 1 month; born Jan 31, visit Mar 1: 1 - 31 + 31 = 1 day.
                DateTime mesePrecedente = DataVisita.AddMonths(-1);
                this.EtaGiorni = this.EtaGiorni + Math.Max(DateTime.DaysInMonth(mesePrecedente.Year, mesePrecedente.Month), DDN.Day);
                this.EtaMesi -= 1;
            }

            //Correzione per gli ANNI.
            if (this.EtaMesi < 0)
            {
                this.EtaMesi += 12;
                this.EtaAnni -= 1;
            }

            //Controllo anni.
            if (this.EtaMesi <= 0 && this.EtaAnni <= 0)
            {
                EtaGiorni = DataVisita.Subtract(DDN).Days;
            }

            //Vado al calcolo delle età "totali"
            this.EtaTotaleSettimane = (DataVisita.Subtract(DDN).Days / 7f);
            // Fractional months divide the days by the length of the visit month. In the example
            // that is 23/31 ≈ 0.74.
            this.EtaTotaleMesi = (((float)this.EtaAnni * 12f) +
                                  (float)this.EtaMesi +
                                  ((float)this.EtaGiorni / (float)DateTime.DaysInMonth(DataVisita.Year, DataVisita.Month)));
        }

        public EtaPediatria(DateTime dataVisita, DateTime dataDiNascita)
        {
            this.DataVisita = dataVisita;
            this.DDN = dataDiNascita;

            this.CalcolaEta();
        }


        /// <summary>
        /// Reverse build from total months, using 30-day months. For 14.5 this gives 1 year, 2
        /// months, 15 days. DDN and DataVisita stay unset.
        /// </summary>
        public EtaPediatria(double etaMesi)
        {
            this.EtaTotaleMesi = etaMesi;

            this.EtaAnni = (int)(EtaTotaleMesi / 12);
            this.EtaMesi = (int)(EtaTotaleMesi - (this.EtaAnni * 12));
            this.EtaGiorni = (int)((EtaTotaleMesi - (this.EtaAnni * 12) - this.EtaMesi) * 30);
        }

        public EtaPediatria()
        {
        }
    }
}
