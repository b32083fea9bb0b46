/*
 * Holds one patient's answers to a mortality-risk questionnaire and keeps two weighted scores and
 * their risk bands in step with them. Setting any of the ten answer properties runs
 * aggiornaPunteggio, which rebuilds Punteggio6Anni and Punteggio10Anni through their setters.
 * Those setters raise change notifications for the score and for the matching Rischio property,
 * which is computed from the score on every read. An answer of -1 counts as 0 in both sums. IdAna
 * and Data are only stored and never affect the scores.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionarioRischioMorte : BaseModel
    {
        #region Properties

        /// <summary>
        /// IdAna and Data are plain notifying properties; unlike the answers below, setting them
        /// does not recalculate the scores.
        /// </summary>
        private int m_IdAna;
        public int IdAna
        {
            get
            {
                return m_IdAna;
            }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private DateTime m_Data;
        public DateTime Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        private int m_Eta;
        public int Eta
        {
            get
            {
                return m_Eta;
            }
            set
            {
                m_Eta = value;
                // The recalculation runs before the property's own notification, so listeners
                // first hear about Punteggio6Anni, Rischio6Anni, Punteggio10Anni and
                // Rischio10Anni, then about Eta; every answer setter below uses this same order.
                aggiornaPunteggio();
                OnPropertyChanged("Eta");
            }
        }

        private int m_Uomo;
        public int Uomo
        {
            get
            {
                return m_Uomo;
            }
            set
            {
                m_Uomo = value;
                aggiornaPunteggio();
                OnPropertyChanged("Uomo");
            }
        }

        private int m_CVD;
        public int CVD
        {
            get
            {
                return m_CVD;
            }
            set
            {
                m_CVD = value;
                aggiornaPunteggio();
                OnPropertyChanged("CVD");
            }
        }

        private int m_Fumo;
        public int Fumo
        {
            get
            {
                return m_Fumo;
            }
            set
            {
                m_Fumo = value;
                aggiornaPunteggio();
                OnPropertyChanged("Fumo");
            }
        }

        private int m_Glicemia;
        public int Glicemia
        {
            get
            {
                return m_Glicemia;
            }
            set
            {
                m_Glicemia = value;
                aggiornaPunteggio();
                OnPropertyChanged("Glicemia");
            }
        }

        private int m_Ipercolesterolemia;
        public int Ipercolesterolemia
        {
            get
            {
                return m_Ipercolesterolemia;
            }
            set
            {
                m_Ipercolesterolemia = value;
                aggiornaPunteggio();
                OnPropertyChanged("Ipercolesterolemia");
            }
        }

        private int m_Reddito;
        public int Reddito
        {
            get
            {
                return m_Reddito;
            }
            set
            {
                m_Reddito = value;
                aggiornaPunteggio();
                OnPropertyChanged("Reddito");
            }
        }

        private int m_CRP;
        public int CRP
        {
            get
            {
                return m_CRP;
            }
            set
            {
                m_CRP = value;
                aggiornaPunteggio();
                OnPropertyChanged("CRP");
            }
        }

        private int m_AttivitaFisica;
        public int AttivitaFisica
        {
            get
            {
                return m_AttivitaFisica;
            }
            set
            {
                m_AttivitaFisica = value;
                aggiornaPunteggio();
                OnPropertyChanged("AttivitaFisica");
            }
        }

        private int m_DietaMediterranea;
        public int DietaMediterranea
        {
            get
            {
                return m_DietaMediterranea;
            }
            set
            {
                m_DietaMediterranea = value;
                aggiornaPunteggio();
                OnPropertyChanged("DietaMediterranea");
            }
        }

        /// <summary>
        /// Stays 0 until an answer is set, because only the answer setters call aggiornaPunteggio.
        /// A value written here directly is overwritten the next time any answer changes.
        /// </summary>
        private int m_Punteggio6Anni;
        public int Punteggio6Anni
        {
            get
            {
                return m_Punteggio6Anni;
            }
            set
            {
                m_Punteggio6Anni = value;
                OnPropertyChanged("Punteggio6Anni");
                // Rischio6Anni has no setter or field of its own, so raising its name here is what
                // makes bound views read the new band.
                OnPropertyChanged("Rischio6Anni");
            }
        }

        private int m_Punteggio10Anni;
        public int Punteggio10Anni
        {
            get
            {
                return m_Punteggio10Anni;
            }
            set
            {
                m_Punteggio10Anni = value;
                OnPropertyChanged("Punteggio10Anni");
                OnPropertyChanged("Rischio10Anni");
            }
        }

        /// <summary>
        /// Bands for the six-year score, checked from the top down: 8 and above MoltoAlto, 6 to 7
        /// Alto, 2 to 5 Medio, and anything lower Basso. For example, 5 gives Medio.
        /// </summary>
        public Rischio Rischio6Anni
        {
            get
            {
                if (Punteggio6Anni >= 8)    //8 o superiore
                    return Rischio.MoltoAlto;
                if (Punteggio6Anni >= 6)    //da 6 a 7
                    return Rischio.Alto;
                if (Punteggio6Anni >= 2)    //da 2 a 5
                    return Rischio.Medio;
                return Rischio.Basso;       //minore di 2
            }
        }

        /// <summary>
        /// Same shape as Rischio6Anni but with a higher top threshold: 10 and above MoltoAlto, 6 to
        /// 9 Alto, 2 to 5 Medio. Because aggiornaPunteggio subtracts two terms, this score can go
        /// negative, which falls into Basso.
        /// </summary>
        public Rischio Rischio10Anni
        {
            get
            {
                if (Punteggio10Anni >= 10)   //10 o superiore
                    return Rischio.MoltoAlto;
                if (Punteggio10Anni >= 6)    //da 6 a 9
                    return Rischio.Alto;
                if (Punteggio10Anni >= 2)    //da 2 a 5
                    return Rischio.Medio;
                return Rischio.Basso;        //minore di 2
            }
        }
        #endregion

        /// <summary>
        /// Builds both weighted sums, replacing each -1 with 0 so that an unanswered item adds
        /// nothing. Glicemia, Ipercolesterolemia and Reddito enter only the six-year sum, while
        /// CRP, AttivitaFisica and DietaMediterranea enter only the ten-year one. Setting any of
        /// them still recomputes both sums.
        /// </summary>
        private void aggiornaPunteggio()
        {
            // Example: Eta=1, Uomo=1, CVD=0, Fumo=1, Glicemia=-1, Ipercolesterolemia=1, Reddito=0
            // gives 2+1+0+1+0+1+0 = 5, so Rischio6Anni is Medio.
            Punteggio6Anni = 2 * (Eta != -1 ? Eta : 0) + (Uomo != -1 ? Uomo : 0) + 3 * (CVD != -1 ? CVD : 0)
                + (Fumo != -1 ? Fumo : 0) + (Glicemia != -1 ? Glicemia : 0) + (Ipercolesterolemia != -1 ? Ipercolesterolemia : 0)
                + 2 * (Reddito != -1 ? Reddito : 0);

            // Example with the same answers plus CRP=1, AttivitaFisica=1 and DietaMediterranea=-1:
            // 5+2+0+2+2-1-0 = 10, so Rischio10Anni is MoltoAlto.
            Punteggio10Anni = 5 * (Eta != -1 ? Eta : 0) + 2 * (Uomo != -1 ? Uomo : 0) + 3 * (CVD != -1 ? CVD : 0)
                + 2 * (Fumo != -1 ? Fumo : 0) + 2 * (CRP != -1 ? CRP : 0)
                - (AttivitaFisica != -1 ? AttivitaFisica : 0) - (DietaMediterranea != -1 ? DietaMediterranea : 0);
        }
    }
}
