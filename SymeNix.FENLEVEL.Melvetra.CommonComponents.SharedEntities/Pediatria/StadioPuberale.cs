/*
 * Describes one coded entry: a nullable integer IdCodifica together with its TestoCodificato,
 * Descrizione and Immagine strings. Each setter stores the value and then calls the inherited
 * OnPropertyChanged with the property name; nothing validates or links the four fields.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Pediatria
{
    public class StadioPuberale : Core.BaseClasses.BaseModel
    {
        /// <summary>
        /// Nullable, so a null IdCodifica is distinct from an id of 0; the three strings also start
        /// as null.
        /// </summary>
        private Int32 ?  m_IdCodifica;
        public Int32 ? IdCodifica 
        {
            get { return m_IdCodifica; }
            set {

                m_IdCodifica = value;
                OnPropertyChanged("IdCodifica");
            }
        }

        private string m_TestoCodificato;
        public string TestoCodificato
        {
            get { return m_TestoCodificato; }
            set
            {
                m_TestoCodificato = value;
                OnPropertyChanged("TestoCodificato");
            }
        }

        private string m_Descrizione;
        public string Descrizione 
        {
            get { return m_Descrizione; }
            set {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private string m_Immagine;
        public string Immagine 
        {
            get { return m_Immagine; }
            set {
                m_Immagine = value;
                OnPropertyChanged("Immagine");
            }
        }

    }
}
