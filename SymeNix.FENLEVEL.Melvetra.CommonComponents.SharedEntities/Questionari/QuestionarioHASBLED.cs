/*
 * Holds nine integer risk-factor entries for a patient and date and derives a total and a
 * three-level risk band from them. Each factor setter saves its value, calls aggiornaPunteggio to
 * re-add all nine, and only then calls OnPropertyChanged for itself. Assigning the total calls
 * OnPropertyChanged for both Punteggio and Rischio, since Rischio is computed on every read.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionarioHASBLED : BaseModel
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
        private int m_Ipertensione;
        public int Ipertensione
        {
            get { return m_Ipertensione; }
            // Every factor setter re-adds all fields. Setting all nine factors one by one during
            // loading therefore calls OnPropertyChanged for Punteggio and Rischio nine times.
            set { m_Ipertensione = value; aggiornaPunteggio(); OnPropertyChanged("Ipertensione"); }
        }
        private int m_MalattieRenali;
        public int MalattieRenali
        {
            get { return m_MalattieRenali; }
            set { m_MalattieRenali = value; aggiornaPunteggio(); OnPropertyChanged("MalattieRenali"); }
        }
        private int m_MalattieFegato;
        public int MalattieFegato
        {
            get { return m_MalattieFegato; }
            set { m_MalattieFegato = value; aggiornaPunteggio(); OnPropertyChanged("MalattieFegato"); }
        }
        private int m_StrokePregresso;
        public int StrokePregresso
        {
            get { return m_StrokePregresso; }
            set { m_StrokePregresso = value; aggiornaPunteggio(); OnPropertyChanged("StrokePregresso"); }
        }
        private int m_Sanguinamento;
        public int Sanguinamento
        {
            get { return m_Sanguinamento; }
            set { m_Sanguinamento = value; aggiornaPunteggio(); OnPropertyChanged("Sanguinamento"); }
        }
        private int m_INRInstabile;
        public int INRInstabile
        {
            get { return m_INRInstabile; }
            set { m_INRInstabile = value; aggiornaPunteggio(); OnPropertyChanged("INRInstabile"); }
        }
        private int m_Eta;
        public int Eta
        {
            get { return m_Eta; }
            set { m_Eta = value; aggiornaPunteggio(); OnPropertyChanged("Eta"); }
        }
        private int m_UsoAlcool;
        public int UsoAlcool
        {
            get { return m_UsoAlcool; }
            set { m_UsoAlcool = value; aggiornaPunteggio(); OnPropertyChanged("UsoAlcool"); }
        }
        private int m_UsoFarmaci;
        public int UsoFarmaci
        {
            get { return m_UsoFarmaci; }
            set { m_UsoFarmaci = value; aggiornaPunteggio(); OnPropertyChanged("UsoFarmaci"); }
        }
        private int m_Punteggio;
        public int Punteggio
        {
            get { return m_Punteggio; }
            // There is no equality check, so assigning the same total still makes both
            // OnPropertyChanged calls.
            set { m_Punteggio = value; OnPropertyChanged("Punteggio"); OnPropertyChanged("Rischio"); }
        }
        public Rischio Rischio
        {
            get
            {
                // Thresholds: 3 or more is Alto, exactly 2 is Medio, and 0 or 1 is Basso. For
                // example, Ipertensione 1, Eta 1 and UsoFarmaci 1 add up to 3, which gives Alto. A
                // negative total falls into Basso.
                if (m_Punteggio >= 3)
                    return Rischio.Alto;
                else if (Punteggio >= 2)
                    return Rischio.Medio;
                else
                    return Rischio.Basso;
            }
        }

        private void aggiornaPunteggio()
        {
            // Each factor is read through its getter, which returns the backing field unchanged,
            // so the sum includes the value the calling setter has just stored.
            Punteggio = Ipertensione + MalattieRenali + MalattieFegato + StrokePregresso + Sanguinamento + INRInstabile + Eta + UsoAlcool + UsoFarmaci;
        }
    }
}
