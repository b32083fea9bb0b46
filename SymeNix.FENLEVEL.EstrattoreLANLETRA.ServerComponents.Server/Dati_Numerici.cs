/*
 * Holds numeric and drug-related values as XML attributes for XmlSerializer, extending Dati. Each
 * read-only XSpecified property follows the serializer's naming pattern, so an attribute is
 * written only when its value differs from a marker value: -1 for most numbers, 0 for IdCodice,
 * and an empty string for the LANLETRA strings.
 */
using System;
using System.Xml.Serialization;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server
{
    public class Dati_Numerici : Dati
    {
        #region numeric LANLETRA data
        [XmlAttribute]
        public double Max { get; set; }
        [XmlAttribute]
        public double Min { get; set; }

        [XmlAttribute]
        public int IdCodice { get; set; }
        /// <summary>
        /// IdCodice treats 0 as absent, unlike the -1 of the other numbers, so a new instance
        /// leaves it out without any assignment.
        /// </summary>
        public bool IdCodiceSpecified { get { return IdCodice != 0; } }

        /// <summary>
        /// The comparison is exact: a Min of -1.0 is omitted, but the default 0 is written as
        /// Min="0", so a caller must set -1 to leave Min or Max out.
        /// </summary>
        public bool MinSpecified { get { return Min != -1; } }
        public bool MaxSpecified { get { return Max != -1; } }
        #endregion

        [XmlAttribute]
        public string CodFarmaco { get; set; }
        [XmlAttribute]
        public string CodiceATC { get; set; }
        [XmlAttribute]
        public int IdPasto { get; set; }
        /// <summary>
        /// Because an int starts at 0, IdPasto is written unless it is set to -1, and the same
        /// holds for FrequenzaAssunzione, FrequenzaVolte, Continuativo and IdFarm.
        /// </summary>
        public bool IdPastoSpecified { get { return IdPasto != -1; } }
        [XmlAttribute]
        public string DescrizioneFarmaco { get; set; }
        /// <summary>
        /// Both null and empty count as absent, unlike the LANLETRA strings.
        /// </summary>
        public bool DescrizioneFarmacoSpecified { get { return !String.IsNullOrEmpty(DescrizioneFarmaco); } }


        [XmlAttribute]
        public int FrequenzaAssunzione { get; set; }
        public bool FrequenzaAssunzioneSpecified { get { return FrequenzaAssunzione != -1; } }
        [XmlAttribute]
        public int FrequenzaVolte { get; set; }
        public bool FrequenzaVolteSpecified { get { return FrequenzaVolte != -1; } }
        [XmlAttribute]
        public short Continuativo { get; set; }
        public bool ContinuativoSpecified { get { return Continuativo != -1; } }

        #region LANLETRA objects

        [XmlAttribute]
        public string LANLETRA200 { get; set; }
        /// <summary>
        /// Only the empty string turns this off, and a null value still makes it return true.
        /// </summary>
        public bool LANLETRA200Specified { get {return LANLETRA200 != "";} }

        [XmlAttribute]
        public string LANLETRA201 { get; set; }
        public bool LANLETRA201Specified { get {return LANLETRA201 != "";} }

        [XmlAttribute]
        public string LANLETRA202 { get; set; }
        public bool LANLETRA202Specified { get {return LANLETRA202 != "";} }
        [XmlAttribute]
        public string LANLETRA203 { get; set; }
        public bool LANLETRA203Specified { get {return LANLETRA203 != "";} }
        [XmlAttribute]
        public string LANLETRA213 { get; set; }
        public bool LANLETRA213Specified { get { return LANLETRA213 != ""; } }
        [XmlAttribute]
        public string LANLETRA261 { get; set; }
        public bool LANLETRA261Specified { get { return LANLETRA261 != ""; } }

        [XmlAttribute]
        public string LANLETRA217 { get; set; }
        public bool LANLETRA217Specified { get { return LANLETRA217 != ""; } }

        [XmlAttribute]
        public string LANLETRA218 { get; set; }
        public bool LANLETRA218Specified { get { return LANLETRA218 != ""; } }


        #endregion
        
        [XmlAttribute]
        public int IdFarm { get; set; }
        public bool IdFarmSpecified { get { return IdFarm != -1; } }


        /// <summary>
        /// IdOrigine and DaysPeriod have no Specified property, so they are always written, even
        /// when 0.
        /// </summary>
        [XmlAttribute]
        public Int16 IdOrigine { get; set; }

        [XmlAttribute]
        public Int16 DaysPeriod { get; set; }
    }
}
