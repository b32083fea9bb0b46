/*
 * Holds one DAPT questionnaire for the record IdAna on date Data and keeps its score in Punteggio,
 * which older age lowers and each of ten other inputs raises. As in the other questionnaires,
 * every input setter stores its value, reruns aggiornaPunteggio, then calls OnPropertyChanged for
 * itself. The Punteggio setter also calls it for the derived Rischio. Unlike the other
 * questionnaires, Rischio has only two bands and the score can be negative.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionarioDAPT : BaseModel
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
            // Age counts only through its band in aggiornaPunteggio, not as a raw value.
            set { m_Eta = value; aggiornaPunteggio(); OnPropertyChanged("Eta"); }
        }

        private int m_DiabeteMellito;

        public int DiabeteMellito
        {
            get { return m_DiabeteMellito; }
            set { m_DiabeteMellito = value; aggiornaPunteggio(); OnPropertyChanged("DiabeteMellito"); }
        }

        private int m_InfartoMiocardio;

        public int InfartoMiocardio
        {
            get { return m_InfartoMiocardio; }
            set { m_InfartoMiocardio = value; aggiornaPunteggio(); OnPropertyChanged("InfartoMiocardio"); }
        }

        private int m_Ipertensione;

        public int Ipertensione
        {
            get { return m_Ipertensione; }
            set { m_Ipertensione = value; aggiornaPunteggio(); OnPropertyChanged("Ipertensione"); }
        }


        private int m_MalattiaArteriosa;

        public int MalattiaArteriosa
        {
            get { return m_MalattiaArteriosa; }
            set { m_MalattiaArteriosa = value; aggiornaPunteggio(); OnPropertyChanged("MalattiaArteriosa"); }
        }


        private int m_FumoUltimiAnni;

        public int FumoUltimiAnni
        {
            get { return m_FumoUltimiAnni; }
            set { m_FumoUltimiAnni = value; aggiornaPunteggio(); OnPropertyChanged("FumoUltimiAnni"); }
        }


        private int m_StoriaInsufficienzaCardiaca;

        public int StoriaInsufficienzaCardiaca
        {
            get { return m_StoriaInsufficienzaCardiaca; }
            set { m_StoriaInsufficienzaCardiaca = value; aggiornaPunteggio(); OnPropertyChanged("StoriaInsufficienzaCardiaca"); }
        }

        private int m_InsufficienzaRenale;

        public int InsufficienzaRenale
        {
            get { return m_InsufficienzaRenale; }
            set { m_InsufficienzaRenale = value; aggiornaPunteggio(); OnPropertyChanged("InsufficienzaRenale"); }
        }


        private int m_InfartoMiocardico;

        public int InfartoMiocardico
        {
            get { return m_InfartoMiocardico; }
            set { m_InfartoMiocardico = value; aggiornaPunteggio(); OnPropertyChanged("InfartoMiocardico"); }
        }

        private int m_DiametroStent;

        public int DiametroStent
        {
            get { return m_DiametroStent; }
            set { m_DiametroStent = value; aggiornaPunteggio(); OnPropertyChanged("DiametroStent"); }
        }


        private int m_StentVenoso;

        public int StentVenoso
        {
            get { return m_StentVenoso; }
            set { m_StentVenoso = value; aggiornaPunteggio(); OnPropertyChanged("StentVenoso"); }
        }

        private int m_Punteggio;

        public int Punteggio
        {
            get { return m_Punteggio; }
            // The setter is public, but a value assigned directly is kept only until the next
            // input change, when aggiornaPunteggio overwrites it.
            set 
            { 
                m_Punteggio = value;
                OnPropertyChanged("Punteggio");
                OnPropertyChanged("Rischio");
            }
        }

        public Rischio Rischio
        {
            get 
            {
                // There are two bands only: 2 or more is Alto, and anything lower, including
                // negative totals, is Basso.
                if (m_Punteggio >= 2)
                    return Rischio.Alto;

                return Rischio.Basso;
            }
        }

        private void aggiornaPunteggio()
        {
            // Age sets the starting value and so discards the previous total. Ages 65 to 74 start
            // at -1, 75 to 109 start at -2, and any other age, including 110 and above, starts at
            // 0.
            if (Eta < 65)
                Punteggio = 0;
            else
                if (Eta >= 65 && Eta <= 74)
                Punteggio = -1;
            else
                    if (Eta >= 75 && Eta < 110)
                Punteggio = -2;
            else
                Punteggio = 0;

            // All ten inputs count once and are added as given, with no range check. Example: Eta
            // 80 with DiabeteMellito, FumoUltimiAnni and DiametroStent at 1 gives -2 + 3 = 1,
            // which is Basso. Eta 75 with nothing else set gives -2.
            Punteggio += DiabeteMellito +
                         InfartoMiocardio +
                         Ipertensione +
                         MalattiaArteriosa +
                         FumoUltimiAnni +
                         StoriaInsufficienzaCardiaca +
                         InsufficienzaRenale +
                         InfartoMiocardico +
                         DiametroStent +
                         StentVenoso;

        }
    }
}
