/*
 * Holds one drug line of a prescription: product, ATC and equivalence-group codes with
 * descriptions, substitution and motivation fields, quantity and note. Two computed labels and a
 * tooltip flag serve display and are kept out of JSON, as is the prescribable maximum.
 */
using System;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{   
    [Serializable]
    public class RicettaDemaFarmDati : ICloneable
    {
        public RicettaDemaFarmDati()
        {
            NonSost = null;
            CodMotivazione = null;
            // QuantitaMaxPrescrivibile is ignored by JSON, so a deserialized object keeps this
            // default of 2 rather than any stored value.
            QuantitaMaxPrescrivibile = 2;
        }

        public int? IdRDFD { get; set; }

        public int? IdRDP { get; set; }

        public int? IdFarm { get; set; }

        public string CodProdPrest { get; set; }

        public string DescrProdPrest { get; set; }

        public string CodATC { get; set; }

        public string DescrATC { get; set; }

        public string CodGruppoEquival { get; set; }

        public string DescrGruppoEquival { get; set; }

        public int? NonSost { get; set; }

        public int? CodMotivazione { get; set; }

        public string DescrCodMotivazione { get; set; }

        public string MotivazNote { get; set; }

        public string NotaProd { get; set; }

        public string DescrNotaProd { get; set; }

        public int? Quantita { get; set; }

        public string Classe { get; set; }

        public int? IdLoginInput { get; set; }
        
        /// <summary>
        /// Formats the trimmed parts as "[code] description": "G1 " and "Group" give "[G1] Group".
        /// A code alone gives "[G1] " with its trailing space, a description alone appears without
        /// brackets, and both blank give an empty string.
        /// </summary>
        [JsonIgnore]
        public string DescrCompletaGruppoEquivalenza
        {
            get
            {
                string res = "";

                if (!string.IsNullOrWhiteSpace(CodGruppoEquival))
                {
                    res = "[" + CodGruppoEquival.Trim() + "] ";
                }

                if (!string.IsNullOrWhiteSpace(DescrGruppoEquival))
                {
                    res += DescrGruppoEquival.Trim();
                }
                return res;
            }
        }

        /// <summary>
        /// Uses the same format for CodATC and DescrATC.
        /// </summary>
        [JsonIgnore]
        public string DescrCompletaATC
        {
            get
            {
                string res = "";

                if (!string.IsNullOrWhiteSpace(CodATC))
                {
                    res = "[" + CodATC.Trim() + "] ";
                }

                if (!string.IsNullOrWhiteSpace(DescrATC))
                {
                    res += DescrATC.Trim();
                }
                return res;
            }
        }

        [JsonIgnore]
        public int QuantitaMaxPrescrivibile { get; set; }

        /// <summary>
        /// True only when NotaProd has non-whitespace text.
        /// </summary>
        [JsonIgnore]
        public bool IsShowToolTipNota
        {
            get
            {
                return !string.IsNullOrWhiteSpace(NotaProd);
            }
        }
        public int? IdRDDispReg { get; set; }
        public DispReg DispReg { get; set; }

        /// <summary>
        /// Makes a shallow copy, so DispReg and the other references are shared with the original.
        /// </summary>
        public object Clone()
        {
            return (RicettaDemaFarmDati)this.MemberwiseClone();
        }
    }
}
