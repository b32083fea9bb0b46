/*
 * Holds one attachment record with its identifiers, file name, description, type and payloads, and
 * each setter reports its change by name through OnPropertyChanged. The byte arrays Contenuto and
 * Anteprima are left out of Newtonsoft JSON. Their setters copy the bytes into ContenutoBase64 and
 * AnteprimaBase64, which are serialized instead, so a serialized copy carries the payload only as
 * text. Assigning a Base64 string directly does not refill its byte array. The two BitmapImage
 * previews are also left out of JSON, and no setter here links them to the preview bytes.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class Allegato : BaseModel
    {

        private int m_IdSIA;
        public int IdSIA
        {
            get { return m_IdSIA; }
            set
            {
                m_IdSIA = value;
                OnPropertyChanged("IdSIA");
            }
        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }


        private short m_IdScheda;
        public short IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }


        private string m_NomeFile;
        public string NomeFile
        {
            get { return m_NomeFile; }
            set
            {
                m_NomeFile = value;
                OnPropertyChanged("NomeFile");
            }
        }

        private string m_Descriz;
        public string Descriz
        {
            get { return m_Descriz; }
            set
            {
                m_Descriz = value;
                OnPropertyChanged("Descriz");
            }
        }

        /// <summary>
        /// Preview bytes are not serialized, so AnteprimaBase64 is the only JSON form of the
        /// preview.
        /// </summary>
        private byte[] m_Anteprima;
        [Newtonsoft.Json.JsonIgnore]
        public byte[] Anteprima
        {
            get { return m_Anteprima; }
            set
            {
                m_Anteprima = value;
                // A null array sets the mirror to null rather than passing null to
                // Convert.ToBase64String, which would throw. For example, the bytes 1, 2, 3 give
                // "AQID".
                AnteprimaBase64 = value != null ? Convert.ToBase64String(value) : null;
                OnPropertyChanged("Anteprima");
            }
        }


        /// <summary>
        /// Assigning this alone leaves Anteprima unchanged, so after deserialization Anteprima
        /// stays null until it is set.
        /// </summary>
        private string m_AnteprimaBase64;
        public string AnteprimaBase64
        {
            get { return m_AnteprimaBase64; }
            set
            {
                m_AnteprimaBase64 = value;
                OnPropertyChanged("AnteprimaBase64");
            }
        }

        /// <summary>
        /// This image is not serialized and is not tied to Anteprima or AnteprimaBase64 by any
        /// setter here.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage m_ImgAnteprima;
        [Newtonsoft.Json.JsonIgnore]
        public System.Windows.Media.Imaging.BitmapImage ImgAnteprima
        {
            get { return m_ImgAnteprima; }
            set
            {
                m_ImgAnteprima = value;
                OnPropertyChanged("ImgAnteprima");
            }
        }


        private string m_Estensione;
        public string Estensione
        {
            get { return m_Estensione; }
            set
            {
                m_Estensione = value;
                OnPropertyChanged("Estensione");
            }
        }

        private TipoAllegato m_TipoFile;
        public TipoAllegato TipoFile
        {
            get { return m_TipoFile; }
            set
            {
                m_TipoFile = value;
                OnPropertyChanged("TipoFile");
                // IsImage is computed from TipoFile and has no setter, so its change is reported
                // here.
                OnPropertyChanged("IsImage");
            }
        }

        private int? m_IdSAF;
        public int? IdSAF
        {
            get { return m_IdSAF; }
            set
            {
                m_IdSAF = value;
                OnPropertyChanged("IdSAF");
            }
        }


        /// <summary>
        /// The main file bytes are excluded from JSON, so the content travels only as
        /// ContenutoBase64.
        /// </summary>
        private byte[] m_Contenuto;
        [Newtonsoft.Json.JsonIgnore]
        public byte[] Contenuto
        {
            get { return m_Contenuto; }
            set
            {
                m_Contenuto = value;
                // This follows the same null rule as Anteprima, so a null array clears the Base64
                // text instead of throwing.
                ContenutoBase64 = value != null ? Convert.ToBase64String(value) : null;
                // Any assignment, a null one included, resets LocalFileName to empty, so a file
                // name set before the new bytes does not carry over.
                LocalFileName = string.Empty;
                OnPropertyChanged("Contenuto");
            }
        }

        /// <summary>
        /// Assigning this directly changes neither Contenuto nor LocalFileName.
        /// </summary>
        private string m_ContenutoBase64;
        public string ContenutoBase64
        {
            get { return m_ContenutoBase64; }
            set
            {
                m_ContenutoBase64 = value;

                OnPropertyChanged("ContenutoBase64");
            }
        }

        private bool m_Compresso;
        public bool Compresso
        {
            get { return m_Compresso; }
            set
            {
                m_Compresso = value;
                OnPropertyChanged("Compresso");
            }
        }

        /// <summary>
        /// This is a plain auto-property, so its changes are not reported through
        /// OnPropertyChanged, and Contenuto's setter resets it to empty.
        /// </summary>
        public string LocalFileName
        {
            get;
            set;
        }

        private string m_NomeFileCaricato;
        public string NomeFileCaricato
        {
            get { return m_NomeFileCaricato; }
            set
            {
                m_NomeFileCaricato = value;
                OnPropertyChanged("NomeFileCaricato");
            }
        }

        private System.Windows.Media.Imaging.BitmapImage m_ImgAnteprimaBig;
        [Newtonsoft.Json.JsonIgnore]
        public System.Windows.Media.Imaging.BitmapImage ImgAnteprimaBig
        {
            get { return m_ImgAnteprimaBig; }
            set
            {
                m_ImgAnteprimaBig = value;
                OnPropertyChanged("ImgAnteprimaBig");
            }
        }

        private string m_NoteCaricamento;
        /// <summary>
        /// This value is kept out of JSON, unlike NomeFileCaricato and Error.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string NoteCaricamento
        {
            get { return m_NoteCaricamento; }
            set
            {
                m_NoteCaricamento = value;
                OnPropertyChanged("NoteCaricamento");
            }
        }

        private bool m_Error;
        public bool Error
        {
            get { return m_Error; }
            set
            {
                m_Error = value;
                OnPropertyChanged("Error");
            }
        }

        /// <summary>
        /// This is true only when TipoFile is TipoAllegato.Jpeg, and every other value gives false.
        /// </summary>
        public bool IsImage
        {
            get { return TipoFile == TipoAllegato.Jpeg; }
        }

        /// <summary>
        /// This drops only the byte array, through the backing field. No change is reported, and
        /// ContenutoBase64 and LocalFileName keep their values, so a serialized copy still carries
        /// the content.
        /// </summary>
        public void ClearContenuto()
        {
            m_Contenuto = null;
        }
    }
  
}
