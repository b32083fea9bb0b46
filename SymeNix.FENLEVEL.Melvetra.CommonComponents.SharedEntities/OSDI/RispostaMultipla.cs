/*
 * Holds one option record: its DescrRisposta text, a Selezionato flag, and the IdDomanda and
 * IdRispostaMultipla ids. OSDIValore keeps a collection of these in Risposte. Each setter writes
 * its field and then passes its own name to OnPropertyChanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Mapping;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class RispostaMultipla : BaseModel
    {
        #region Variabili Private

        private string m_DescrRisposta;
        private bool m_Selezionato;
        private int m_IdDomanda;
        private int m_IdRispostaMultipla;

        #endregion

        #region Proprietà Pubbliche

        public string DescrRisposta
        {
            get { return m_DescrRisposta; }
            set { m_DescrRisposta = value;  OnPropertyChanged("DescrRisposta");}
        }

        /// <summary>
        /// Nothing in this class ties one instance's Selezionato to another's.
        /// </summary>
        public bool Selezionato
        {
            get { return m_Selezionato; }
            set { m_Selezionato = value;  OnPropertyChanged("Selezionato");}
        }

        public int IdDomanda
        {
            get { return m_IdDomanda; }
            set { m_IdDomanda = value; OnPropertyChanged("IdDomanda"); }
        }

        public int IdRispostaMultipla
        {
            get { return m_IdRispostaMultipla; }
            set { m_IdRispostaMultipla = value; OnPropertyChanged("IdRispostaMultipla"); }
        }
 
	    #endregion
    }
}
