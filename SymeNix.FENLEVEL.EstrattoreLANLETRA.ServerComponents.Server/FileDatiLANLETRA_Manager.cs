/*
 * Builds a container file on disk in stages, and can split one back into its two parts. Create
 * opens a temporary XML file through a StreamWriter held in the static _streamWriterDictionary and
 * writes an open root. Append and AppendQuestionario then add child fragments cut from separate
 * serializations. Close writes the end tag, gzips the XML and puts a one-megabyte header in front,
 * while Abort deletes the work files instead. All methods use the static paths last set by Create,
 * so Create must come first, and a second Create redirects every later call.
 */
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server
{
    public static class FileDatiLANLETRA_Manager
    {
        #region Members
        /// <summary>
        /// Base folder. Create replaces it and recomputes the four paths below from it, so these
        /// starting values apply only to Decompress when Create has not run.
        /// </summary>
        private static string FilePath = AppDomain.CurrentDomain.BaseDirectory;
        public static string _lanletraFilePath = Path.Combine(FilePath, "EstrazioneFileLANLETRA.lanletra");
        public static string _zippedFilePath = Path.Combine(FilePath, "ZippedFileLANLETRA.gz");
        public static string _fileInfoLANLETRAPath = Path.Combine(FilePath, "FileInfoLANLETRA.txt");
        public static string _tempFileLANLETRAPath = Path.Combine(FilePath, "TempFileLANLETRA.xml");
        /// <summary>
        /// Open writers keyed by file path; an entry lives from InitializeFile until Clean.
        /// </summary>
        public static Dictionary<string, StreamWriter> _streamWriterDictionary = new Dictionary<string, StreamWriter>();
        #endregion

        #region MainMethods
        /// <summary>
        /// Splits a file built by Close. The first 1,048,576 bytes, the padded header, go to the
        /// info file, and the remaining gzip bytes are copied unchanged, still compressed, to the
        /// .gz path.
        /// </summary>
        public static void Decompress()
        {
            using (FileStream compressedFileStream = File.OpenRead(_lanletraFilePath))
            {
                using (FileStream fileInfoStream = File.Create(_fileInfoLANLETRAPath))
                {
                    byte[] infoChunk = new byte[1048576];
                    compressedFileStream.Read(infoChunk, 0, infoChunk.Length);
                    fileInfoStream.Write(infoChunk, 0, infoChunk.Length);
                }

                using (FileStream zippedFileStream = File.Create(_zippedFilePath))
                {
                    compressedFileStream.CopyTo(zippedFileStream);
                }
            }
        }

        /// <summary>
        /// An empty filePath means the application base folder. idistanza is put in front of each
        /// file name, so an idistanza of "A1" gives A1TempFileLANLETRA.xml.
        /// </summary>
        public static void Create(FileDatiLANLETRA fileDatiLANLETRA, string filePath = "", string idistanza = "")
        {
            if (string.IsNullOrEmpty(filePath))
            {
                FilePath = AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                FilePath = filePath;
            }

            _lanletraFilePath = Path.Combine(FilePath, idistanza + "EstrazioneFileLANLETRA.lanletra");
            _zippedFilePath = Path.Combine(FilePath, idistanza + "ZippedFileLANLETRA.gz");
            _fileInfoLANLETRAPath = Path.Combine(FilePath, idistanza + "FileInfoLANLETRA.txt");
            _tempFileLANLETRAPath = Path.Combine(FilePath, idistanza + "TempFileLANLETRA.xml");

            InitializeFile(_tempFileLANLETRAPath);
            // Writes the root start tag and any records already in fileDatiLANLETRA, leaving the
            // root open for Append and Close.
            _streamWriterDictionary[_tempFileLANLETRAPath].WriteLine(GetCleanedSerializedFileDatiLANLETRA(fileDatiLANLETRA));                                    
        }
        internal static string GetLANLETRAFile()
        {
            return _lanletraFilePath;
        }

        /// <summary>
        /// Needs at least one record. It serializes a fresh root around the records and keeps only
        /// the children: cutting after the first '&lt;' drops the declaration, and cutting after
        /// the second drops the root start tag. The third '&lt;' opens the first record. With no
        /// records the root is self-closing, no third '&lt;' exists and Substring(-1) throws.
        /// </summary>
        public static void Append(IEnumerable<Dati_Anagrafici> datiAnagraficiList)
        {
            string serializedDatiAnagraficiList = FileDatiLANLETRA.Serialize(new FileDatiLANLETRA() { Dati_Anagrafici = new List<Dati_Anagrafici>(datiAnagraficiList) });

            int firstTaggerExcisionIndex = serializedDatiAnagraficiList.IndexOf('<');
            string secondTaggedValueLine = serializedDatiAnagraficiList.Substring(firstTaggerExcisionIndex + 1);

            int secondTaggerExcisionIndex = secondTaggedValueLine.IndexOf('<');
            string thirdTaggedValueLine = secondTaggedValueLine.Substring(secondTaggerExcisionIndex + 1);

            int thiredTaggerExcisionIndex = thirdTaggedValueLine.IndexOf('<');
            string cleanedSerialization = thirdTaggedValueLine.Substring(thiredTaggerExcisionIndex);
            // Backs up from the '<' of the closing root tag over the newline before it. The
            // fragment then ends with the last record's closing tag, and WriteLine adds the line
            // break.
            int lastTaggerExcisionIndex = cleanedSerialization.LastIndexOf('<') - Environment.NewLine.Length;
            string finallyCleanedSerialization = cleanedSerialization.Remove(lastTaggerExcisionIndex);

            _streamWriterDictionary[_tempFileLANLETRAPath].WriteLine(finallyCleanedSerialization);
        }

        /// <summary>
        /// Runs in a fixed order: end tag first, then Clean, so the writer's buffer is flushed and
        /// the file released before it is reopened for reading, then compression, then the header.
        /// </summary>
        public static void Close(string indicatori)
        {
            _streamWriterDictionary[_tempFileLANLETRAPath].WriteLine("</FileDatiLANLETRA>");
            Clean(_tempFileLANLETRAPath);

            using (FileStream tempLANLETRAFileStream = File.OpenRead(_tempFileLANLETRAPath))
            {
                using (FileStream zippedFileStream = File.Create(_zippedFilePath))
                {
                    using (GZipStream compressionStream = new GZipStream(zippedFileStream, CompressionMode.Compress))
                    {
                        tempLANLETRAFileStream.CopyTo(compressionStream);
                    }
                }
            }
            File.Delete(_tempFileLANLETRAPath);
            if (File.Exists(_lanletraFilePath))
            {
                File.Delete(_lanletraFilePath);
            }

            FileInfo zippedFileInfo = new FileInfo(_zippedFilePath);
            // The number written into the header is the final file size. For a 5,000-byte gzip
            // file it is 1,053,576: the gzip bytes plus the one-megabyte header block.
            long fileInfoLength = zippedFileInfo.Length + 1048576;
            byte[] headerString = Encoding.ASCII.GetBytes(indicatori + fileInfoLength.ToString() + "|ver2.8|");
            // Zero padding fills the header block to exactly 1,048,576 bytes, the amount
            // Decompress cuts off. Header text longer than that gives a negative size, and the
            // array creation throws.
            byte[] emptyBytes = new byte[1048576 - headerString.Length];

            using (FileStream zippedFileStream = File.OpenRead(_zippedFilePath))
            {
                using (FileStream lanletraFileStream = File.Create(_lanletraFilePath))
                {
                    lanletraFileStream.Write(headerString, 0, headerString.Length);    // Scrittura dell'header
                    lanletraFileStream.Write(emptyBytes, 0, emptyBytes.Length);        // Scrittura dei bit "vuoti" per arrivare al megabyte
                    zippedFileStream.CopyTo(lanletraFileStream);                       // Copia del file zippato                    
                }
            }            

            // The .gz file is only an intermediate. Deletion is tried three times, 2 seconds
            // apart, and a final failure is ignored, leaving the file in place.
            try
            {
                File.Delete(_zippedFilePath);
            }
            catch
            {                
                try
                {
                    Thread.Sleep(2000);
                    File.Delete(_zippedFilePath);

                }
                catch
                {
                    try
                    {
                        Thread.Sleep(2000);
                        File.Delete(_zippedFilePath);
                    }
                    catch
                    {
                        // non si riesce a cancellare

                    }
                }
            }
        }

        /// <summary>
        /// The writer must be closed before the temporary file is deleted, because the open writer
        /// still holds that file.
        /// </summary>
        public static void Abort()
        {
            
            File.Delete(_lanletraFilePath);
            File.Delete(_zippedFilePath);
            Clean(_tempFileLANLETRAPath);
            File.Delete(_tempFileLANLETRAPath);
        }

        /// <summary>
        /// Serializes the questionnaire inside a QuestionarioCentro wrapper and keeps only the
        /// inner element. It uses default XmlSerializer settings, and it removes each
        /// xsi:nil="true" that has a space on both sides.
        /// </summary>
        public static void AppendQuestionario(LANLETRASurvay questionario)
        {            
            StringWriter stringwriter = new System.IO.StringWriter();
            XmlSerializer serializer = new XmlSerializer(typeof(QuestionarioCentro));
            QuestionarioCentro qc = new QuestionarioCentro();
            qc.LANLETRASurvay = questionario;


            serializer.Serialize(stringwriter, qc);
            string serializedQuestionario = stringwriter.ToString().Replace(" xsi:nil=\"true\" ","");

            int firstTaggerExcisionIndex = serializedQuestionario.IndexOf('<');
            string secondTaggedValueLine = serializedQuestionario.Substring(firstTaggerExcisionIndex + 1);

            int secondTaggerExcisionIndex = secondTaggedValueLine.IndexOf('<');
            string thirdTaggedValueLine = secondTaggedValueLine.Substring(secondTaggerExcisionIndex + 1);

            int thiredTaggerExcisionIndex = thirdTaggedValueLine.IndexOf('<');
            // Starts two characters before the third '<', keeping the two characters in front of
            // the inner element; Append starts at the '<' itself.
            string cleanedSerialization = thirdTaggedValueLine.Substring(thiredTaggerExcisionIndex - 2);
            int lastTaggerExcisionIndex = cleanedSerialization.LastIndexOf('<') - Environment.NewLine.Length;
            string finallyCleanedSerialization = cleanedSerialization.Remove(lastTaggerExcisionIndex);            

            _streamWriterDictionary[_tempFileLANLETRAPath].WriteLine(finallyCleanedSerialization);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Turns a full serialization into an open root. With records, everything from two
        /// characters before the last '&lt;' is removed, which takes the newline and
        /// &lt;/FileDatiLANLETRA&gt;. With none the root is self-closing, and removing the two
        /// characters that end at the last '/' turns the trailing " /&gt;" into "&gt;".
        /// </summary>
        public static string GetCleanedSerializedFileDatiLANLETRA(FileDatiLANLETRA fileDatiLANLETRA)
        {
            string serializedFileDatiLANLETRA = FileDatiLANLETRA.Serialize(fileDatiLANLETRA);
            string cleanedSerialization = string.Empty;
            if (fileDatiLANLETRA.Dati_Anagrafici.Count > 0)
            {
                int tagExcisionIndex = serializedFileDatiLANLETRA.LastIndexOf('<') - 2;
                cleanedSerialization = serializedFileDatiLANLETRA.Remove(tagExcisionIndex);
            }
            else
            {
                int tagExcisionIndex = serializedFileDatiLANLETRA.LastIndexOf('/') - 1;
                cleanedSerialization = serializedFileDatiLANLETRA.Remove(tagExcisionIndex, 2);
            }

            return cleanedSerialization;
        }

        /// <summary>
        /// Deletes any old file at the path, then registers a new writer for it. If a writer is
        /// already registered for that path, the existing one is kept.
        /// </summary>
        public static void InitializeFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            if (!_streamWriterDictionary.ContainsKey(filePath))
            {
                _streamWriterDictionary.Add(filePath, File.CreateText(filePath));
            }
        }

        /// <summary>
        /// Flushes, closes and unregisters the writer for the path. It does nothing when no writer
        /// is registered, so a second call has no effect.
        /// </summary>
        public static void Clean(string filePath)
        {
            if (_streamWriterDictionary.ContainsKey(filePath))
            {
                _streamWriterDictionary[filePath].Flush();
                _streamWriterDictionary[filePath].Close();
                _streamWriterDictionary[filePath].Dispose();
                _streamWriterDictionary.Remove(filePath);
            }
        }
        #endregion
    }
}
