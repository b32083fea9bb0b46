using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// Allergie di un paziente, riferite ad una prestazione di medicina del territorio avvenuto in un certo momento nel tempo\n
    /// Gli allergeni seguono una struttura gerarchica di GRUPPI, ```AllergeneGruppo```, dove un Gruppo raccoglie tutti gli allergeni del paziente\n
    /// riferiti ad una certa categoria, es. Allergie agli alimenti, alimenti a cui è intollerante.\n
    /// Ogni gruppo descrive anche delle "conclusioni", un testo direttamente visibile all'utente che a sua volta descrive in modo semplificato tali allergie,\n
    /// non si basa su nessun database e anzi è un campo "Testo"
    /// </summary>
    public class Allergie : BaseModel
    {
        #region Properties

        /// <summary>
        /// IdSPD and IdAna are repeated on each group and each value. Nothing here keeps those
        /// copies equal to these.
        /// </summary>
        private int m_IdSPD;
        /// <summary>
        /// Id della prestazione di medicina del territorio a cui si riferiscono queste Allergie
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
        /// Id dell'anagrafica del paziente a cui si riferiscono queste Allergie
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
        /// Only replacing the exam reference raises this notification. Changes made inside the exam
        /// object are not reported through this setter.
        /// </summary>
        private EsameStrumentale m_Esame;
        /// <summary>
        /// Esame strumentale dove vengono specificati gli allergeni della persona
        /// </summary>
        public EsameStrumentale Esame
        {
            get { return m_Esame; }
            set
            {
                m_Esame = value;
                OnPropertyChanged("Esame");
            }
        }

        /// <summary>
        /// Tipo di allergie, ora non esiste nemmeno un enum con questo codice
        /// </summary>
        public int Tipo { get; set; }

        /// <summary>
        /// Null until set. Replacing the list raises a notification, but adding or removing groups
        /// does not, since List&lt;T&gt; reports no changes. Tipo, just above, is an auto-property
        /// and raises no notification.
        /// </summary>
        private List<AllergeneGruppo> m_Allergeni;
        /// <summary>
        /// Gruppi di allergeni a cui è allergico il paziente
        /// </summary>
        public List<AllergeneGruppo> Allergeni
        {
            get { return m_Allergeni; }
            set
            {
                m_Allergeni = value;
                OnPropertyChanged("Allergeni");
            }
        }
        #endregion
    }
}
