/*
 * Models one question with its integer keys, DescrDomanda text, the RisposteMultiple short, an
 * optional IdRispostaMultipla, a Colore string and a collection of RispostaMultipla answers; each
 * setter stores its value and then notifies under the property's name. The constructor gives every
 * instance an empty answer collection.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class Domanda : BaseModel
    {
        /// <summary>
        /// Int32 and int are the same type, so the mixed spellings in this class make no
        /// difference.
        /// </summary>
        private Int32 m_IdDomanda;
        public Int32 IdDomanda
        {
            get { return m_IdDomanda; }
            set
            {
                m_IdDomanda = value;
                OnPropertyChanged("IdDomanda");
            }
        }

        private int m_IdPercorso;
        public int IdPercorso
        {
            get { return m_IdPercorso; }
            set
            {
                m_IdPercorso = value;
                OnPropertyChanged("IdPercorso");
            }
        }

        private Int32 m_IdSezione;
        public Int32 IdSezione
        {
            get { return m_IdSezione; }
            set
            {
                m_IdSezione = value;
                OnPropertyChanged("IdSezione");
            }
        }

        private string m_DescrDomanda;
        public string DescrDomanda
        {
            get { return m_DescrDomanda; }
            set
            {
                m_DescrDomanda = value;
                OnPropertyChanged("DescrDomanda");
            }
        }

        /// <summary>
        /// An Int16, not a bool; nothing here limits it to 0 or 1 or ties it to IdRispostaMultipla.
        /// </summary>
        private Int16 m_RisposteMultiple;
        public Int16 RisposteMultiple
        {
            get { return m_RisposteMultiple; }
            set
            {
                m_RisposteMultiple = value;
                OnPropertyChanged("RisposteMultiple");
            }
        }

        private Int32? m_IdRispostaMultipla;
        public Int32? IdRispostaMultipla
        {
            get { return m_IdRispostaMultipla; }
            set
            {
                m_IdRispostaMultipla = value;
                OnPropertyChanged("IdRispostaMultipla");
            }
        }

        private string m_Colore;
        public string Colore
        {
            get
            {                
                return m_Colore; 
            }
            set
            {
                m_Colore = value;
                OnPropertyChanged("Colore");
            }
        }


        /// <summary>
        /// Adding or removing answers raises the collection's own CollectionChanged event; only
        /// assigning a new collection raises Risposte.
        /// </summary>
        private ObservableCollection<RispostaMultipla> m_Risposte;
        public ObservableCollection<RispostaMultipla> Risposte
        {
            get { return m_Risposte; }
            set
            {
                m_Risposte = value;
                OnPropertyChanged("Risposte");
            }
        }

        public Domanda()
        {
            // Keeps Risposte non-null from the start, so callers can add answers without creating
            // the collection; it is null only if later set to null.
            this.Risposte = new ObservableCollection<RispostaMultipla>();
        }
    }
}
