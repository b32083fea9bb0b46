using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// Un gruppo di allergeni, ha un testo descrittivo e una lista di allergeni, ognuno con il suo testo descrittivo
    /// </summary>
    public class AllergeneGruppo : BaseModel
    {
        #region Properties

        /// <summary>
        /// Each AllergeneValore repeats this key in its own IdGruppo. Nothing here keeps the two
        /// equal.
        /// </summary>
        private int m_IdGruppo;
        /// <summary>
        /// Id del gruppo (chiave)
        /// </summary>
        public int IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }

        private string m_Descrizione;
        /// <summary>
        /// Descrizione del gruppo
        /// </summary>
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// Free text for the user. It is not derived from AllergeniValori, so editing the list does
        /// not update it.
        /// </summary>
        private string m_Conclusioni;
        /// <summary>
        /// Un descrizione di cosa il paziente è allergico o cosa non dovrebbe mangiare o comunque un riassunto di tali informazioni
        /// </summary>
        public string Conclusioni
        {
            get { return m_Conclusioni; }
            set
            {
                m_Conclusioni = value;
                OnPropertyChanged("Conclusioni");
            }
        }

        /// <summary>
        /// Copies of the parent Allergie ids. They are not kept in step automatically.
        /// </summary>
        private int m_IdSPD;
        /// <summary>
        /// Id della prestazione di medicina del territorio a cui fa riferimento questo gruppo di allergeni
        /// </summary>
        public int IdSPD
        {
            get { return m_IdSPD; }
            set
            {
                m_IdSPD = value;
                OnPropertyChanged("IdSPD");
            }
        }

        private int m_IdAna;
        /// <summary>
        /// Id dell'anagrafica del paziente a cui si riferisce questo gruppo di allergeni
        /// </summary>
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        /// <summary>
        /// Null until set. Adding or removing values in the list raises no notification; only
        /// replacing the whole list does.
        /// </summary>
        private List<AllergeneValore> m_AllergeniValori;
        /// <summary>
        /// Lista di allergeni contenuti in questo gruppo
        /// </summary>
        public List<AllergeneValore> AllergeniValori
        {
            get { return m_AllergeniValori; }
            set
            {
                m_AllergeniValori = value;
                OnPropertyChanged("AllergeniValori");
            }
        }
        #endregion
    }
}
