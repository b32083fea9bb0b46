/*
 * Holds one questionnaire's eight answer values for a patient and date, and keeps a running total
 * and risk band in step with them. Each answer setter stores its value, recomputes the total
 * through aggiornaPunteggio, then calls OnPropertyChanged for itself. The total's setter in turn
 * calls OnPropertyChanged for both Punteggio and Rischio, so the computed band is announced
 * without a separate call.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionarioCAT : BaseModel
    {
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        private int m_Tosse;
        public int Tosse
        {
            get { return m_Tosse; }
            // Order matters: the total is recomputed before this property's own OnPropertyChanged
            // call, so a listener reacting to Tosse already sees the updated Punteggio.
            set { m_Tosse = value; aggiornaPunteggio(); OnPropertyChanged("Tosse"); }
        }
        private int m_Catarro;
        public int Catarro
        {
            get { return m_Catarro; }
            set { m_Catarro = value; aggiornaPunteggio(); OnPropertyChanged("Catarro"); }
        }
        private int m_Costrizione;
        public int Costrizione
        {
            get { return m_Costrizione; }
            set { m_Costrizione = value; aggiornaPunteggio(); OnPropertyChanged("Costrizione"); }
        }
        private int m_Fiato;
        public int Fiato
        {
            get { return m_Fiato; }
            set { m_Fiato = value; aggiornaPunteggio(); OnPropertyChanged("Fiato"); }
        }
        private int m_Limitazioni;
        public int Limitazioni
        {
            get { return m_Limitazioni; }
            set { m_Limitazioni = value; aggiornaPunteggio(); OnPropertyChanged("Limitazioni"); }
        }
        private int m_Uscire;
        public int Uscire
        {
            get { return m_Uscire; }
            set { m_Uscire = value; aggiornaPunteggio(); OnPropertyChanged("Uscire"); }
        }
        private int m_Dormire;
        public int Dormire
        {
            get { return m_Dormire; }
            set { m_Dormire = value; aggiornaPunteggio(); OnPropertyChanged("Dormire"); }
        }
        private int m_Energia;
        public int Energia
        {
            get { return m_Energia; }
            set { m_Energia = value; aggiornaPunteggio(); OnPropertyChanged("Energia"); }
        }
        private int m_Punteggio;
        public int Punteggio
        {
            get { return m_Punteggio; }
            // Rischio has no field or setter, so this is the only place its change is announced.
            // Setting Punteggio directly works but is overwritten at the next answer change.
            set { m_Punteggio = value; OnPropertyChanged("Punteggio"); OnPropertyChanged("Rischio"); }
        }
        public Rischio Rischio
        {
            get
            {
                // Bands: above 30 is MoltoAlto, 21 to 30 is Alto, 10 to 20 is Medio and below 10
                // is Basso. For example, a total of 20 gives Medio and 21 gives Alto.
                if (m_Punteggio > 30)
                    return Rischio.MoltoAlto;
                else if (Punteggio > 20)
                    return Rischio.Alto;
                else if (Punteggio >= 10)
                    return Rischio.Medio;
                else
                    return Rischio.Basso;
            }
        }

        private void aggiornaPunteggio()
        {
            // Sums the answers exactly as given, with no limit on their range, so the band follows
            // whatever total results.
            Punteggio = Tosse + Catarro + Costrizione + Fiato + Limitazioni + Uscire + Dormire + Energia;
        }
    }
}
