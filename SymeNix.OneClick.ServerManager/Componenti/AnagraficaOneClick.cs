/*
 * Holds one patient from the OneClick search as raw values set by the ServerManager, plus
 * read-only string properties that turn those values into display and export text. Each lab or
 * pressure value is a ValoriNumDati carrying a number and a date. Every ...Descrizione property
 * formats the number and every ...Tooltip property formats the date, both through the two private
 * helpers at the end. A missing value (null) becomes an empty string, so the client can show the
 * text directly without null checks.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.OneClick.ServerManager.Componenti
{
    /// <summary>
    /// Paziente arruolabile della ricerca OneClick con i valori calcolati dal ServerManager.
    /// Le proprietà ...Descrizione / ...Tooltip sono il testo e la data mostrati ed esportati dal client.
    /// </summary>
    public class AnagraficaOneClick
    {
        public int IdAna { get; set; }
        public int? Indice { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string Sesso { get; set; }
        /// <summary>
        /// Patients with a null DDN are left out of the average age computed by the list page's
        /// export.
        /// </summary>
        public DateTime? DDN { get; set; }
        public DateTime? DataDiabete { get; set; }

        /// <summary>
        /// The export averages BMI and HbA1c over every patient, so a value left at 0 here pulls
        /// the average down.
        /// </summary>
        public double BMI { get; set; }
        public double HbA1c { get; set; }

        public List<string> ListaTerapie { get; set; }
        /// <summary>
        /// Numeric therapy code; the list page's export counts patients with codes 1, 2 and 3
        /// separately.
        /// </summary>
        public int TipoTerapia { get; set; }
        public double UnitaTotaleBasale { get; set; }
        public double Colazione { get; set; }
        public double Spuntino { get; set; }
        public double Pranzo { get; set; }
        public double Merenda { get; set; }
        public double Cena { get; set; }
        public double BedTime { get; set; }
        public double Totale { get; set; }

        public short? Fumatore { get; set; }
        public string IpertensioneDescrizione { get; set; }
        /// <summary>
        /// Each ValoriNumDati pairs a value with its date; null means no measurement and shows as
        /// empty text.
        /// </summary>
        public ValoriNumDati PAS { get; set; }
        public ValoriNumDati PAD { get; set; }
        public string DislipidemiaDescrizione { get; set; }
        public ValoriNumDati ColesteroloLDL { get; set; }
        public ValoriNumDati ColesteroloLDLCalc { get; set; }
        public ValoriNumDati ColesteroloHDL { get; set; }
        public ValoriNumDati ColesteroloTotale { get; set; }
        public ValoriNumDati Trigliceridi { get; set; }
        public ValoriNumDati Creatinina { get; set; }
        public ValoriNumDati eGFR { get; set; }
        public ValoriNumDati eGFR_CKDEPI { get; set; }
        public string ASCVDDescrizione { get; set; }
        public string EventiDescrizione { get; set; }

        /// <summary>Anni interi dalla data del diabete a oggi.</summary>
        public string AnniDiabeteDescrizione
        {
            get
            {
                if (DataDiabete == null) return string.Empty;
                // Starts from the difference in calendar years, which is one too many when this
                // year's anniversary has not come yet.
                int anni = DateTime.Today.Year - DataDiabete.Value.Year;
                // Diagnosed in September and read in March fourteen calendar years later: anni is
                // 14, the date fourteen years before today falls in March, September is later, so
                // the result is 13.
                if (DataDiabete.Value.Date > DateTime.Today.AddYears(-anni)) anni--;
                return anni.ToString();
            }
        }

        /// <summary>Il codice Fumatore dell'ultima scheda stili di vita.</summary>
        public string FumatoreDescrizione { get { return Fumatore == null ? string.Empty : Fumatore.Value.ToString(); } }

        public string PASPADDescrizione
        {
            // The "-" placeholder applies only when one side is missing: PAS 130 with no PAD gives
            // "130/-", and both missing gives an empty string.
            get { return PAS == null && PAD == null ? string.Empty : $"{Valore(PAS, "-")}/{Valore(PAD, "-")}"; }
        }
        /// <summary>
        /// Takes the PAS date, falling back to the PAD date when PAS is null.
        /// </summary>
        public string PASPADTooltip { get { return Data(PAS ?? PAD); } }

        public string ColesteroloTotaleDescrizione { get { return Valore(ColesteroloTotale); } }
        public string ColesteroloTotaleTooltip { get { return Data(ColesteroloTotale); } }
        public string ColesteroloHDLDescrizione { get { return Valore(ColesteroloHDL); } }
        public string ColesteroloHDLTooltip { get { return Data(ColesteroloHDL); } }
        public string ColesteroloLDLDescrizione { get { return Valore(ColesteroloLDL); } }
        public string ColesteroloLDLTooltip { get { return Data(ColesteroloLDL); } }
        public string ColesteroloLDLCalcDescrizione { get { return Valore(ColesteroloLDLCalc); } }
        public string ColesteroloLDLCalcTooltip { get { return Data(ColesteroloLDLCalc); } }
        public string TrigliceridiDescrizione { get { return Valore(Trigliceridi); } }
        public string TrigliceridiTooltip { get { return Data(Trigliceridi); } }
        public string CreatininaDescrizione { get { return Valore(Creatinina); } }
        public string CreatininaTooltip { get { return Data(Creatinina); } }
        public string eGFR_CKDEPIDescrizione { get { return Valore(eGFR_CKDEPI); } }
        public string eGFR_CKDEPITooltip { get { return Data(eGFR_CKDEPI); } }

        private static string Valore(ValoriNumDati v, string vuoto = "")
        {
            // "0.##" keeps at most two decimals and drops trailing zeros, e.g. 5.456 gives "5.46"
            // and 120.0 gives "120"; the decimal separator follows the current culture.
            return v == null ? vuoto : v.Valore.ToString("0.##");
        }

        private static string Data(ValoriNumDati v)
        {
            // Formats only the day part of the measurement date as day/month/four-digit year.
            return v == null ? string.Empty : v.Data.ToString("dd/MM/yyyy");
        }
    }
}
