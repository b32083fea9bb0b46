/*
 * Exemption record with two display strings built on each read from its codes and description.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class EsenzioneDM
    {
        public EsenzioneDM() { }

        public int? IdEsenzione { get; set; }
        public string Descrizione { get; set; }
        public string CodiceICD9CM { get; set; }
        public string CodiceEsenzione { get; set; }
        public int Priorita { get; set; }
        public int TuttePrest { get; set; }
        public int TuttiFarm { get; set; }

        /// <summary>
        /// Starts with the untrimmed code, adds one space and the trimmed ICD9CM if present, then
        /// always two spaces and Descrizione. "E1", "250 " and "D" give "E1 250  D"; all nulls give
        /// "  ".
        /// </summary>
        public string DescrCompleta
        {
            get
            {
                string retVal = this.CodiceEsenzione;
                if (!String.IsNullOrWhiteSpace(this.CodiceICD9CM))
                {
                    retVal = retVal + " " + this.CodiceICD9CM.Trim();
                }
                retVal = retVal + "  " + this.Descrizione;
                return retVal;
            }
        }

        /// <summary>
        /// Builds the same start without the description. With a null CodiceEsenzione and a blank
        /// ICD9CM it returns null.
        /// </summary>
        public string CodCompleto
        {
            get
            {
                string retVal = this.CodiceEsenzione;
                if (!String.IsNullOrWhiteSpace(this.CodiceICD9CM))
                {
                    retVal = retVal + " " + this.CodiceICD9CM.Trim();
                }
                return retVal;
            }
        }
    }
}
