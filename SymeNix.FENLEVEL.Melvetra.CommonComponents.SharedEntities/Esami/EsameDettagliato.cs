/*
 * Adds display details to an exam result: its name, unit, bounds and numeric format string.
 */
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class EsameDettagliato : Esame
    {
        #region public properties
        public string NomeEsame { get; set; }
        
        public string UnitaDiMisura { get; set; }
        public double? ValMin { get; set; }
        public double? ValMax { get; set; }
        /// <summary>
        /// A null backing value, including one set explicitly, yields "###0.00", so 3.14159 formats
        /// as 3.14.
        /// </summary>
        public string Formato { get { return m_Formato != null ? m_Formato : "###0.00"; } set { m_Formato = value; base.OnPropertyChanged("Formato"); } }

        #endregion

        #region private members
        string m_Formato;
        #endregion
    }

   
}
