/*
 * Holds eight integer answers for a patient and date and keeps two totals: Punteggio over all
 * eight answers, and PunteggioSTOP over Russa, Stanco, Osservato and Pressione only. Each answer
 * setter stores its value, recomputes both totals through aggiornaPunteggio, then calls
 * OnPropertyChanged for itself. Both total setters also call OnPropertyChanged for Rischio, which
 * is evaluated on each read from the totals and some raw answers.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionarioSTOPBang : BaseModel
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
        private int m_Russa;
        public int Russa
        {
            get { return m_Russa; }
            set { m_Russa = value; aggiornaPunteggio(); OnPropertyChanged("Russa"); }
        }
        private int m_Stanco;
        public int Stanco
        {
            get { return m_Stanco; }
            set { m_Stanco = value; aggiornaPunteggio(); OnPropertyChanged("Stanco"); }
        }
        private int m_Osservato;
        public int Osservato
        {
            get { return m_Osservato; }
            set { m_Osservato = value; aggiornaPunteggio(); OnPropertyChanged("Osservato"); }
        }
        private int m_Pressione;
        public int Pressione
        {
            get { return m_Pressione; }
            set { m_Pressione = value; aggiornaPunteggio(); OnPropertyChanged("Pressione"); }
        }
        private int m_BMI;
        public int BMI
        {
            get { return m_BMI; }
            set { m_BMI = value; aggiornaPunteggio(); OnPropertyChanged("BMI"); }
        }
        private int m_Eta;
        public int Eta
        {
            get { return m_Eta; }
            set { m_Eta = value; aggiornaPunteggio(); OnPropertyChanged("Eta"); }
        }
        private int m_DimensioneCollo;
        public int DimensioneCollo
        {
            get { return m_DimensioneCollo; }
            set { m_DimensioneCollo = value; aggiornaPunteggio(); OnPropertyChanged("DimensioneCollo"); }
        }
        private int m_Maschio;
        public int Maschio
        {
            get { return m_Maschio; }
            set { m_Maschio = value; aggiornaPunteggio(); OnPropertyChanged("Maschio"); }
        }
        private int m_Punteggio;
        public int Punteggio
        {
            get { return m_Punteggio; }
            set { m_Punteggio = value; OnPropertyChanged("Punteggio"); OnPropertyChanged("Rischio"); }
        }
        private int m_PunteggioSTOP;
        public int PunteggioSTOP
        {
            get { return m_PunteggioSTOP; }
            // Rischio also reads Maschio, BMI and DimensioneCollo directly. Changes to those
            // answers reach Rischio only through the Rischio calls made here and in Punteggio's
            // setter when aggiornaPunteggio runs.
            set { m_PunteggioSTOP = value; OnPropertyChanged("PunteggioSTOP"); OnPropertyChanged("Rischio"); }
        }
        public Rischio Rischio
        {
            get
            {
                // The band is Alto if the full total is at least 5, or if the four-answer total is
                // at least 2 and any of Maschio, BMI or DimensioneCollo is positive. Otherwise it
                // is Medio at 3 or 4 and Basso below 3. For example, Russa 1, Stanco 1 and BMI 1
                // give a total of 3 and a STOP total of 2 with BMI positive, so the result is Alto
                // rather than Medio.
                if (Punteggio >= 5 || (PunteggioSTOP >= 2 && Maschio > 0) || (PunteggioSTOP >= 2 && BMI > 0) || (PunteggioSTOP >= 2 && DimensioneCollo > 0))
                    return Rischio.Alto;
                else if (Punteggio >= 3)
                    return Rischio.Medio;
                else
                    return Rischio.Basso;
            }
        }

        private void aggiornaPunteggio()
        {
            Punteggio = Russa + Stanco + Osservato + Pressione + BMI + Eta + DimensioneCollo + Maschio;
            // Both totals are assigned on every answer change, so OnPropertyChanged for Rischio is
            // called twice per change.
            PunteggioSTOP = Russa + Stanco + Osservato + Pressione;
        }
    }
}
