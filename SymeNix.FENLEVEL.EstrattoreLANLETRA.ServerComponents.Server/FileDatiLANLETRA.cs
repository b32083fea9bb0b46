/*
 * Models an XML export of records and converts it to and from text with XmlSerializer. The root
 * object holds a centre code, two date attributes and a version string, plus a list of records.
 * Each record carries string attributes and a list of dated entries. An entry's element name,
 * Dati_Numerici or Dati_Testo, follows its runtime type. Dates reach the XML through string proxy
 * properties that keep only the yyyy-MM-dd part, and XxxSpecified getters leave out attributes
 * still at zero, empty or the minimum date. Serialize writes through ExtentedStringWriter so the
 * declaration names UTF-8, and Deserialize reads a whole file and turns any failure into null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server
{
    /// <summary>
    /// FileDatiLANLETRA_Manager cuts the serialized text of this type by position. It relies on the
    /// declaration line, the root start tag, one child per line and the closing root tag on its own
    /// last line.
    /// </summary>
    public class FileDatiLANLETRA
    {
        /// <summary>
        /// Both dates start at the current local time, so an object never given dates exports
        /// today's date. Creating the list here lets a new object serialize without the caller
        /// creating it.
        /// </summary>
        public FileDatiLANLETRA()
        {
            Dati_Anagrafici = new List<Dati_Anagrafici>();
            DataExport = DateTime.Now;
            DataVersione = DateTime.Now;
        }

        [XmlAttribute]
        public int CodiceCentro { get; set; }

        /// <summary>
        /// Hidden from XmlSerializer and written through ProxyDataExport instead, so the attribute
        /// holds only the date. A value at 14:30 is written as its date and reads back at midnight.
        /// </summary>
        [XmlIgnore]
        public DateTime DataExport { get; set; }
        [XmlAttribute("DataExport")]
        public string ProxyDataExport
        {
            get
            {
                return DataExport.ToString("yyyy-MM-dd");
            }
            set
            {
                // DateTime.Parse uses the current culture; the yyyy-MM-dd text written by the
                // getter parses back. A malformed attribute makes deserialization fail, which
                // Deserialize turns into null.
                DataExport = DateTime.Parse(value);
            }
        }        
        [XmlIgnore]
        public DateTime DataVersione { get; set; }
        /// <summary>
        /// Same date-only proxy scheme as ProxyDataExport.
        /// </summary>
        [XmlAttribute("DataVersione")]
        public string ProxyDataVersione
        {
            get
            {
                return DataVersione.ToString("yyyy-MM-dd");
            }
            set
            {
                DataVersione = DateTime.Parse(value);
            }
        }        

        [XmlAttribute]
        public string Versione { get; set; }

        /// <summary>
        /// Each record becomes a repeated Dati_Anagrafici element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("Dati_Anagrafici", typeof(Dati_Anagrafici))]
        public List<Dati_Anagrafici> Dati_Anagrafici { get; set; }


        /// <summary>
        /// Produces the declaration, then an indented root start tag, then one line per child, with
        /// the closing tag last. Append and GetCleanedSerializedFileDatiLANLETRA in the manager
        /// count on this layout.
        /// </summary>
        public static string Serialize(FileDatiLANLETRA file_Dati_LANLETRA)
        {
            string xml = string.Empty;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FileDatiLANLETRA));
                var ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // xmlns:xsi and xmlns:xsd declarations to the root tag.
                ns.Add(string.Empty, string.Empty);

                // XmlSerializer copies the writer's Encoding into the XML declaration. A plain
                // StringWriter reports UTF-16, while this one reports UTF-8.
                using (StringWriter textWriter = new ExtentedStringWriter(Encoding.UTF8))
                {
                    serializer.Serialize(textWriter, file_Dati_LANLETRA, ns);
                    xml = textWriter.ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return xml;
        }

        /// <summary>
        /// Reads the whole file into memory, then deserializes from the string. Any exception,
        /// including a missing file or malformed XML, yields null, so callers must test for null.
        /// </summary>
        public static FileDatiLANLETRA Deserialize(string XMLFilePath)
        {
            FileDatiLANLETRA deserializedFile = null;
            try
            {
                string unispaceTagString;

                using (StreamReader fileReader = new StreamReader(XMLFilePath))
                {
                    unispaceTagString = fileReader.ReadToEnd();
                }

                using (TextReader reader = new StringReader(unispaceTagString))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(FileDatiLANLETRA));
                    deserializedFile = (FileDatiLANLETRA)xmlSerializer.Deserialize(reader);


                }

            }
            catch (Exception)
            {
                return null;
            }
            return deserializedFile;
        }

    }

    /// <summary>
    /// StringWriter whose Encoding property returns the encoding given to the constructor, used
    /// here to set the encoding named in the XML declaration.
    /// </summary>
    public sealed class ExtentedStringWriter : StringWriter
    {
        private readonly Encoding stringWriterEncoding;

        public ExtentedStringWriter(Encoding desiredEncoding)
        {
            this.stringWriterEncoding = desiredEncoding;
        }

        public override Encoding Encoding
        {
            get { return this.stringWriterEncoding; }
        }
    }

    /// <summary>
    /// One record. XmlSerializer omits string attributes that are null, so unset fields add nothing
    /// to the output.
    /// </summary>
    public class Dati_Anagrafici
    {
        public Dati_Anagrafici()
        {
            Dati = new List<Dati>();
            // isIndicatori starts as five false entries.
            isIndicatori = new bool[5];
        }

        [XmlAttribute]
        public string AMDA001 { get; set; }
        //Nome

        [XmlAttribute]
        public string AMDA002 { get; set; }
        //Cognome

        [XmlAttribute]
        public string AMDA004 { get; set; }
        //Data di Nascita

        [XmlAttribute]
        public string AMDA005 { get; set; }
        //ASL di Residenza

        [XmlAttribute]
        public string AMDA006 { get; set; }
        //Comune di Residenza

        [XmlAttribute]
        public string AMDA009 { get; set; }
        //Sesso

        [XmlAttribute]
        public string AMDA011 { get; set; }
        //Stato di Cittadinanza

        [XmlAttribute]
        public string AMDA017 { get; set; }
        //Comune di Nascita

        [XmlAttribute]
        public string AMDA020 { get; set; }
        //Provincia di Residenza

        [XmlAttribute]
        public string AMDA023 { get; set; }
        //Data di Decesso

        [XmlAttribute]
        public string AMDA024 { get; set; }
        //Luogo Comune di Decesso

        [XmlAttribute]
        public string AMDA034 { get; set; }
        //Data di Inizio Pts

        [XmlAttribute]
        public string AMDA036 { get; set; }
        //Data di Fine Pts

        [XmlAttribute]
        public string AMDA040 { get; set; }
        //Data di Ultimo Contatto

        [XmlAttribute]
        public string AMDA244 { get; set; }
        //Recapito incompleto o inesatto

        [XmlAttribute]
        public string LANLETRA260 { get; set; }
        //Indirizzo email modificato

        [XmlAttribute]
        public string AMDA041 { get; set; }

        /// <summary>
        /// Two XmlElement attributes on one list make the element name follow each item's runtime
        /// type. A Dati_Testo item is written as Dati_Testo and a Dati_Numerici item as
        /// Dati_Numerici; on reading, the element name chooses the type created. Items must be one
        /// of these two types.
        /// </summary>
        [XmlElement("Dati_Numerici", typeof(Dati_Numerici))]
        [XmlElement("Dati_Testo", typeof(Dati_Testo))]
        public List<Dati> Dati { get; set; }

        /// <summary>
        /// Neither of these has XmlIgnore, so as public read-write properties they are serialized
        /// as well, as child elements after the Dati entries.
        /// </summary>
        public bool pazienteAttivo { get; set; }
        public bool[] isIndicatori { get; set; }
    }

    /// <summary>
    /// Base for the dated entries; holds the value, its date and a code as attributes shared by
    /// both element kinds.
    /// </summary>
    public class Dati
    {
        [XmlAttribute]
        public string Valore { get; set; }

        [XmlIgnore]
        public DateTime Data { get; set; }
        [XmlAttribute("Data")]
        public string ProxyData
        {
            get
            {
                return Data.ToString("yyyy-MM-dd");
            }
            set
            {
                Data = DateTime.Parse(value);
            }
        }

        /// <summary>
        /// XmlSerializer uses a ProxyDataSpecified property as the switch for ProxyData, so a Data
        /// still at DateTime.MinValue leaves out the Data attribute. With no setter the flag is not
        /// restored on reading; Data stays at its default when the attribute is absent.
        /// </summary>
        public bool ProxyDataSpecified
        {
            get { return Data.ToString("yyyy-MM-dd") != DateTime.MinValue.ToString("yyyy-MM-dd"); }
        }

        [XmlAttribute]
        public string CodiceLANLETRA { get; set; }        
    }

    /// <summary>
    /// Each XxxSpecified getter below leaves out its attribute when the value is 0 or empty. A zero
    /// Pasto value is therefore never written, and it reads back as 0 anyway.
    /// </summary>
    public class Dati_Testo : Dati
    {
        #region Parametri Non Cronici
        [XmlAttribute]
        public int IdCodice { get; set; }
        public bool IdCodiceSpecified
        {
            get { return IdCodice != 0; }
        }

        [XmlAttribute]
        public string LANLETRA243 { get; set; }
        public bool LANLETRA243Specified
        {
            get { return !string.IsNullOrEmpty(LANLETRA243); }
        }

        [XmlAttribute]
        public short Pasto0 { get; set; }
        public bool Pasto0Specified
        {
            get { return Pasto0 != 0; }
        }

        [XmlAttribute]
        public short Pasto1 { get; set; }
        public bool Pasto1Specified
        {
            get { return Pasto1 != 0; }
        }

        [XmlAttribute]
        public short Pasto2 { get; set; }
        public bool Pasto2Specified
        {
            get { return Pasto2 != 0; }
        }

        [XmlAttribute]
        public short Pasto3 { get; set; }
        public bool Pasto3Specified
        {
            get { return Pasto3 != 0; }
        }

        [XmlAttribute]
        public short Pasto4 { get; set; }
        public bool Pasto4Specified
        {
            get { return Pasto4 != 0; }
        }

        [XmlAttribute]
        public short Pasto5 { get; set; }
        public bool Pasto5Specified
        {
            get { return Pasto5 != 0; }
        }

        [XmlAttribute]
        public short Pasto6 { get; set; }
        public bool Pasto6Specified
        {
            get { return Pasto6 != 0; }
        }

        [XmlAttribute]
        public short Pasto7 { get; set; }
        public bool Pasto7Specified
        {
            get { return Pasto7 != 0; }
        }

        [XmlAttribute]
        public short Pasto8 { get; set; }
        public bool Pasto8Specified
        {
            get { return Pasto8 != 0; }
        }

        [XmlAttribute]
        public short Pasto9 { get; set; }
        public bool Pasto9Specified
        {
            get { return Pasto9 != 0; }
        }

        [XmlAttribute]
        public short Pasto11 { get; set; }
        public bool Pasto11Specified
        {
            get { return Pasto11 != 0; }
        }

        [XmlAttribute]
        public short Pasto10 { get; set; }
        public bool Pasto10Specified
        {
            get { return Pasto10 != 0; }
        }

        [XmlAttribute]
        public string Codice { get; set; }
        public bool CodiceSpecified
        {
            get { return !string.IsNullOrEmpty(Codice); }
        }

        [XmlAttribute]
        public int IdPrest { get; set; }
        public bool IdPrestSpecified
        {
            get { return IdPrest != 0; }
        }

        [XmlAttribute]
        public string DataInsorgenza { get; set; }
        public bool DataInsorgenzaSpecified
        {
            get { return !string.IsNullOrEmpty(DataInsorgenza); }
        }

        #endregion
    }
}
