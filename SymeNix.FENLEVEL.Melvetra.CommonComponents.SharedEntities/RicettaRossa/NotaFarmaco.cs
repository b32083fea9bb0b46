namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaRossa
{
    using System;

    /// <summary>
    /// Drug note. Nota merges CodNote and NotaFar into one display value.
    /// </summary>
    public class NotaFarmaco
    {
        public int IdFarm { get; set; }
        /// <summary>
        /// Numerico in apertura
        /// </summary>
        public string CodNote { get; set; }
        /// <summary>
        /// Campo libero alfanumerico
        /// </summary>
        public string NotaFar { get; set; }
        /// <summary>
        /// Per legacy, rappresenta la nota sia per CodNote sia per NotaFarm in 3 cifre.
        /// </summary>
        public string Nota
        {
            get
            {
                string sNota;
                // CodNote takes precedence over NotaFar when both are set. When both are null or
                // empty, Nota is "===".
                if (!String.IsNullOrEmpty(CodNote))
                    sNota = CodNote;
                else if (!String.IsNullOrEmpty(NotaFar))
                    sNota = NotaFar;
                else
                    return "===";

                int i;
                // Numeric notes are zero-padded to three digits: "7" gives "007" and "13" gives
                // "013". Longer numbers keep their digits: "1234" stays "1234", and "-5" gives
                // "-005".
                bool ok = Int32.TryParse(sNota, out i);
                if (ok)
                    return i.ToString("D3");

                // A non-numeric note is returned unchanged, without padding.
                return sNota;
            }            
        }
    }
}
