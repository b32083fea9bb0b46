/*
 * Holds a set of answers as Int16 codes plus one Boolean and keeps Punteggio, a weighted score
 * over them, up to date. Every scored setter stores its value, calls aggiornaPunteggio to
 * recompute the whole score from the backing fields, and only then raises its own notification. By
 * the time listeners hear about a changed answer, the score already reflects it. IdAna and Data do
 * not take part in the score.
 */
using System;
using _Core = SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;

using _D = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class Ipercolesterolemia : _Core.BaseClasses.BaseModel
    {
        /// <summary>
        /// Sets every scored answer to 0 and ValoriColesterolo to 1, and each assignment reruns
        /// aggiornaPunteggio. MutazioneCausativa keeps its default of false, so a new instance ends
        /// with Punteggio 8, all of it from ValoriColesterolo being 1.
        /// </summary>
        public Ipercolesterolemia()
        {
            this.StoriaFamiliareA = 0;
            this.StoriaFamiliareB = 0;
            this.StoriaFamiliareC = 0;
            this.StoriaFamiliareD = 0;
            this.StoriaClinicaA = 0;
            this.StoriaClinicaB = 0;
            this.EsameFisicoA = 0;
            this.EsameFisicoB = 0;
            this.ValoriColesterolo = 1;
        }

        #region Campi

        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            { 
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        #region Storia Familiare
        /// <summary>
        /// For the family, clinical and physical-exam answers, only the value 1 scores; 0, 2 or any
        /// other Int16 adds nothing.
        /// </summary>
        private Int16 m_StoriaFamiliareA;
        public Int16 StoriaFamiliareA
        {
            get { return m_StoriaFamiliareA; }
            set
            { 
                m_StoriaFamiliareA = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("StoriaFamiliareA");
            }
        }

        private Int16 m_StoriaFamiliareB;
        public Int16 StoriaFamiliareB
        {
            get { return m_StoriaFamiliareB; }
            set
            { 
                m_StoriaFamiliareB = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("StoriaFamiliareB");
            }
        }

        private Int16 m_StoriaFamiliareC;
        public Int16 StoriaFamiliareC
        {
            get { return m_StoriaFamiliareC; }
            set
            { 
                m_StoriaFamiliareC = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("StoriaFamiliareC");
            }
        }

        private Int16 m_StoriaFamiliareD;
        public Int16 StoriaFamiliareD
        {
            get { return m_StoriaFamiliareD; }
            set
            { 
                m_StoriaFamiliareD = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("StoriaFamiliareD");
            }
        }
        #endregion

        #region Storia Clinica
        private Int16 m_StoriaClinicaA;
        public Int16 StoriaClinicaA
        {
            get { return m_StoriaClinicaA; }
            set
            { 
                m_StoriaClinicaA = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("StoriaClinicaA");
            }
        }

        private Int16 m_StoriaClinicaB;
        public Int16 StoriaClinicaB
        {
            get { return m_StoriaClinicaB; }
            set
            { 
                m_StoriaClinicaB = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("StoriaClinicaB");
            }
        }
        #endregion

        #region Esame Fisico
        private Int16 m_EsameFisicoA;
        public Int16 EsameFisicoA
        {
            get { return m_EsameFisicoA; }
            set
            { 
                m_EsameFisicoA = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("EsameFisicoA");
            }
        }

        private Int16 m_EsameFisicoB;
        public Int16 EsameFisicoB
        {
            get { return m_EsameFisicoB; }
            set
            { 
                m_EsameFisicoB = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("EsameFisicoB");
            }
        }
        #endregion

        private Int16 m_ValoriColesterolo;
        public Int16 ValoriColesterolo
        {
            get { return m_ValoriColesterolo; }
            set
            { 
                m_ValoriColesterolo = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("ValoriColesterolo");
            }
        }

        /// <summary>
        /// The only Boolean input to the score; true adds 8.
        /// </summary>
        private Boolean m_MutazioneCausativa;
        public Boolean MutazioneCausativa
        {
            get { return m_MutazioneCausativa; }
            set
            { 
                m_MutazioneCausativa = value;
                aggiornaPunteggio();
                this.OnPropertyChanged("MutazioneCausativa");
            }
        }

        private Int32 m_Punteggio;
        /// <summary>
        /// The setter is public, but any value assigned here is overwritten at the next change to a
        /// scored property, because aggiornaPunteggio rebuilds the score from zero.
        /// </summary>
        public Int32 Punteggio
        {
            get { return m_Punteggio; }
            set
            { 
                m_Punteggio = value;
                this.OnPropertyChanged("Punteggio");
            }
        }
        #endregion

        #region Metodi

        /// <summary>
        /// Rebuilds the score from scratch rather than adjusting it by the change, so the result
        /// depends only on the current field values and not on the order they were set. Weights:
        /// StoriaFamiliareA 1, B 1, C 2, D 2; StoriaClinicaA 2, B 1; EsameFisicoA 6, B 4;
        /// ValoriColesterolo 1/2/3/4 adds 8/5/3/1; MutazioneCausativa 8. The maximum is 35.
        /// Example: StoriaFamiliareC=1, EsameFisicoA=1 and ValoriColesterolo=2 gives 2+6+5=13.
        /// </summary>
        private void aggiornaPunteggio()
        {
            // Works through the Punteggio property, so the reset and every += raise a Punteggio
            // notification. Listeners see 0 and the intermediate sums before the final value.
            Punteggio = 0;
            if (m_StoriaFamiliareA == 1)
            {
                Punteggio += 1;
            }
            if (m_StoriaFamiliareB == 1)
            {
                Punteggio += 1;
            }
            if (m_StoriaFamiliareC == 1)
            {
                Punteggio += 2;
            }
            if (m_StoriaFamiliareD == 1)
            {
                Punteggio += 2;
            }
            if (m_StoriaClinicaA == 1)
            {
                Punteggio += 2;
            }
            if (m_StoriaClinicaB == 1)
            {
                Punteggio += 1;
            }
            if (m_EsameFisicoA == 1)
            {
                Punteggio += 6;
            }
            if (m_EsameFisicoB == 1)
            {
                Punteggio += 4;
            }
            // Only one of these four branches can match. A ValoriColesterolo outside 1 to 4,
            // including 0, adds nothing.
            if (m_ValoriColesterolo == 1)
            {
                Punteggio += 8;
            }
            if (m_ValoriColesterolo == 2)
            {
                Punteggio += 5;
            }
            if (m_ValoriColesterolo == 3)
            {
                Punteggio += 3;
            }
            if (m_ValoriColesterolo == 4)
            {
                Punteggio += 1;
            }
            if (m_MutazioneCausativa)
            {
                Punteggio += 8;
            }
        }

        #endregion
    }
}
