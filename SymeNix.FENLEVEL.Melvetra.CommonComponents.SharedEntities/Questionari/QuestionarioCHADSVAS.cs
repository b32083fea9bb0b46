/*
 * Holds one CHADSVAS questionnaire for the record IdAna on date Data and keeps its weighted score
 * in Punteggio. Every clinical input setter stores the value, reruns aggiornaPunteggio over all
 * inputs, then calls OnPropertyChanged for itself. There is no constructor, so until a setter runs
 * every input and the score are 0 and Rischio reads Basso.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionarioCHADSVAS : BaseModel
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


        private int m_Eta;

        public int Eta
        {
            get { return m_Eta; }
            set { m_Eta = value; aggiornaPunteggio(); OnPropertyChanged("Eta"); }
        }


        private int m_Sesso;

        public int Sesso
        {
            get { return m_Sesso; }
            set { m_Sesso = value; aggiornaPunteggio(); OnPropertyChanged("Sesso"); }
        }

        private int m_StoriaCHF;

        public int StoriaCHF
        {
            get { return m_StoriaCHF; }
            set { m_StoriaCHF = value; aggiornaPunteggio(); OnPropertyChanged("StoriaCHF"); }
        }


        private int m_StoriaIpertensione;

        public int StoriaIpertensione
        {
            get { return m_StoriaIpertensione; }
            set { m_StoriaIpertensione = value; aggiornaPunteggio(); OnPropertyChanged("StoriaIpertensione"); }
        }

        private int m_StrokeTiaTrombosi;

        public int StrokeTiaTrombosi
        {
            get { return m_StrokeTiaTrombosi; }
            set { m_StrokeTiaTrombosi = value; aggiornaPunteggio(); OnPropertyChanged("StrokeTiaTrombosi"); }
        }


        private int m_Vascolarizzazione;

        public int Vascolarizzazione
        {
            get { return m_Vascolarizzazione; }
            set { m_Vascolarizzazione = value; aggiornaPunteggio(); OnPropertyChanged("Vascolarizzazione"); }
        }

        private int m_Diabete;

        public int Diabete
        {
            get { return m_Diabete; }
            set { m_Diabete = value; aggiornaPunteggio(); OnPropertyChanged("Diabete"); }
        }


        private int m_Punteggio;

        public int Punteggio
        {
            get { return m_Punteggio; }
            set 
            { 
                m_Punteggio = value;
                OnPropertyChanged("Punteggio");
                OnPropertyChanged("Rischio");
            }
        }

        private void aggiornaPunteggio()
        {
            // For ages below 110 the age band overwrites the previous score before anything is
            // added, so the total is rebuilt from the inputs on every change. Below 65 gives 0, 65
            // to 74 gives 1, and 75 to 109 gives 2.
            if (Eta < 65)
                Punteggio = 0;
            else
                if (Eta >= 65 && Eta <= 74)
                Punteggio = 1;
            else
                    if (Eta >= 75 && Eta < 110)
                Punteggio = 2;

            // A Sesso value of exactly 0 adds one point; any other value adds nothing.
            if (Sesso == 0)
                Punteggio += 1;

            // StrokeTiaTrombosi counts double and the other four inputs count once each. Each
            // Punteggio assignment in this method calls OnPropertyChanged again, so one input
            // change produces several notifications. Example: Eta 70, Sesso 0 and
            // StoriaIpertensione 1 give 1 + 1 + 1 = 3.
            Punteggio += StoriaCHF +
                         StoriaIpertensione +
                         (2 * StrokeTiaTrombosi) +
                         Vascolarizzazione +
                         Diabete;
        }

        public Rischio Rischio
        {
            get {
                // A score of 2 or more is Alto, exactly 1 is Medio, and 0 or less is Basso; the
                // example total of 3 reads Alto.
                if (Punteggio > 1)
                    return Rischio.Alto;

                if (Punteggio > 0)
                    return Rischio.Medio;

                return Rischio.Basso;
            }
        }
    }
}
