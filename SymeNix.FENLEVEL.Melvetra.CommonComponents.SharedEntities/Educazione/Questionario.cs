/*
 * Carries one questionnaire's descriptive fields, scores, thresholds and question list as bindable
 * properties, where each setter stores its value and raises a change notification under the
 * property's name. The four score setters also notify ToolTipPunteggio, whose getter builds
 * display text from the scores, maxima, IdEQ, answer counts, media and deviazione. Clone copies
 * every settable property into a new instance, and CloneAsValutazione builds on Clone to return a
 * copy with sezione forced to 2. NeedToBeSaved is a plain flag outside that notification and
 * copying scheme.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
    public class Questionario : BaseModel, ICloneable
    {

        private string m_descrQuest;
        public string descrQuest
        {
            get { return m_descrQuest; }
            set
            {
                m_descrQuest = value;
                OnPropertyChanged("descrQuest");
            }
        }

        private string m_testoQuest;
        public string testoQuest
        {
            get { return m_testoQuest; }
            set
            {
                m_testoQuest = value;
                OnPropertyChanged("testoQuest");
            }
        }


        private int m_tipoQuest;
        public int tipoQuest
        {
            get { return m_tipoQuest; }
            set
            {
                m_tipoQuest = value;
                OnPropertyChanged("tipoQuest");
            }
        }

        private string m_NomeQuest;
        public string NomeQuest
        {
            get { return m_NomeQuest; }
            set
            {
                m_NomeQuest = value;
                OnPropertyChanged("NomeQuest");
            }
        }

        private int m_TipoDiabQuest;
        public int TipoDiabQuest
        {
			get { return m_TipoDiabQuest; }
            set
            {
                m_TipoDiabQuest = value;
                OnPropertyChanged("TipoDiabQuest");
            }
        }

        private int m_IdEP;
        public int IdEP
        {
            get { return m_IdEP; }
            set
            {
                m_IdEP = value;
                OnPropertyChanged("IdEP");
            }
        }

        private int m_IdEPD;
        public int IdEPD
        {
            get { return m_IdEPD; }
            set
            {
                m_IdEPD = value;
                OnPropertyChanged("IdEPD");
            }
        }

        private string m_NomeEP;
        public string NomeEP
        {
            get { return m_NomeEP; }
            set
            {
                m_NomeEP = value;
                OnPropertyChanged("NomeEP");
            }
        }

        private int m_IdEQ;
        public int IdEQ
        {
			get { return m_IdEQ; }
            set
            {
                m_IdEQ = value;
                OnPropertyChanged("IdEQ");
            }
        }

        private int m_layoutQuest;
        public int layoutQuest
		{
			get { return m_layoutQuest; }
            set
            {
                m_layoutQuest = value;
                OnPropertyChanged("layoutQuest");
            }
        }

        private DateTime m_data;
        public DateTime data
        {
            get { return m_data; }
            set
            {
                m_data = value;
                OnPropertyChanged("data");
            }
        }

        private int m_sezione;
        public int sezione
        {
			get { return m_sezione; }
            set
            {
                m_sezione = value;
                OnPropertyChanged("sezione");
            }
        }

        private double? m_punteggioMax;
        public double? punteggioMax
        {
			get { return m_punteggioMax; }
            set
            {
                m_punteggioMax = value;
                OnPropertyChanged("punteggioMax");
				// Raising ToolTipPunteggio here, and in the other three score setters, lets a
				// bound tooltip refresh; IdEQ, numeroDomande, numeroRisposte, media and deviazione
				// feed the tooltip too, but their setters notify only themselves.
				OnPropertyChanged("ToolTipPunteggio");
            }
        }

        /// <summary>
        /// Nullable; any non-null punteggioMax2 switches ToolTipPunteggio to one of its two-score
        /// texts, whatever deviazione holds.
        /// </summary>
        private double? m_punteggioMax2;
        public double? punteggioMax2
        {
			get { return m_punteggioMax2; }
            set
            {
                m_punteggioMax2 = value;
                OnPropertyChanged("punteggioMax2");
				OnPropertyChanged("ToolTipPunteggio");
            }
        }

        private double m_punteggio;
        public double punteggio
        {
			get { return m_punteggio; }
            set
            {
                m_punteggio = value;
                OnPropertyChanged("punteggio");
				OnPropertyChanged("ToolTipPunteggio");
            }
        }
		
		
        private double m_punteggio2;
        public double punteggio2
        {
			get { return m_punteggio2; }
            set
            {
                m_punteggio2 = value;
                OnPropertyChanged("punteggio2");
				OnPropertyChanged("ToolTipPunteggio");
            }
        }

        private int m_numeroRisposte;
        public int numeroRisposte
        {
			get { return m_numeroRisposte; }
            set
            {
                m_numeroRisposte = value;
                OnPropertyChanged("numeroRisposte"); 
            }
        }

        private int m_numeroDomande;
        public int numeroDomande
        {
			get { return m_numeroDomande; }
            set
            {
                m_numeroDomande = value;
                OnPropertyChanged("numeroDomande");
            }
        }

        private double? m_sogliaRossoGiallo;
        public double? sogliaRossoGiallo
        {
			get { return m_sogliaRossoGiallo; }
            set
            {
                m_sogliaRossoGiallo = value;
                OnPropertyChanged("sogliaRossoGiallo"); 
            }
        }


        private double? m_sogliaGialloVerde;
        public double? sogliaGialloVerde
        {
			get { return m_sogliaGialloVerde; }
            set
            {
                m_sogliaGialloVerde = value;
                OnPropertyChanged("sogliaGialloVerde");
            }
        }

        private double? m_rossoGiallo;
        public double? rossoGiallo
        {
            get { return m_rossoGiallo; }
            set
            {
                m_rossoGiallo = value;
                OnPropertyChanged("rossoGiallo"); 
            }
        }

        private double? m_gialloVerde;
        public double? gialloVerde
        {
            get { return m_gialloVerde; }
            set
            {
                m_gialloVerde = value;
                OnPropertyChanged("gialloVerde");
            }
        }

        private int? m_media;
        public int? media
        {
			get { return m_media; }
            set
            {
                m_media = value;
                OnPropertyChanged("media"); 
            }
        }

        private int? m_deviazione;
        public int? deviazione
        {
			get { return m_deviazione; }
            set
            {
                m_deviazione = value;
                OnPropertyChanged("deviazione");
            }
        }

        private string m_nomeTipoQuest;
        public string nomeTipoQuest
        {
            get { return m_nomeTipoQuest; }
            set
            {
                m_nomeTipoQuest = value;
                OnPropertyChanged("nomeTipoQuest"); 
            }
        }

		/// <summary>
		/// Starts as a new empty list from the constructor, but a Clone shares the same list
		/// instance with its source, so adding or removing a Domande in one shows in the other.
		/// </summary>
		private List<Domande> m_dom;
		public List<Domande> dom
		{
			get { return m_dom; }
			set
			{
				m_dom = value;
				OnPropertyChanged("dom");
			}
		}

		public Questionario()
		{
			// Gives every new instance a non-null question list; object initializers such as the
			// one in Clone run after this and replace it.
			this.dom = new List<Domande>();
		}

		public string ToolTipPunteggio
		{
			get
			{
				// Branches are tried in order: a second maximum with IdEQ 6 gives the PCS/MCS
				// text; any other second maximum gives two generic score lines; otherwise a
				// non-null deviazione gives the banded text; otherwise one score over
				// punteggioMax, where a null maximum prints nothing after "su".
				if (punteggioMax2 != null && IdEQ == 6)
				{
					// Only a questionnaire whose question and answer counts are equal shows both
					// scores; for example 10 questions with 9 answers give "Questionario
					// incompleto".
					if (numeroDomande == numeroRisposte)
					return "Punteggio PCS: " + punteggio + " su " + punteggioMax + "\nPunteggio MCS: " + punteggio2 + " su " + punteggioMax2;
					else return "Questionario incompleto";
				}
				else if (punteggioMax2 != null) return "Punteggio1: " + punteggio + " su " + punteggioMax + "\nPunteggio2: " + punteggio2 + " su " + punteggioMax2;
				else if (deviazione != null) return "Punteggio: " + punteggio + (punteggio < media - deviazione && punteggio >= media - (2 * deviazione) || (punteggio > media + deviazione && punteggio <= media + (2 * deviazione)) ? "\nAranc.:\t" + (media-(2*deviazione)) + " < P ≤ " + (media - deviazione) + "\n\t" + (media+deviazione) + " ≤ P < " + (media + (2*deviazione)) : punteggio < media - (2 * deviazione) || punteggio > media + (2 * deviazione) ? "\nRosso:\tP < " + (media - (2 * deviazione)) + "\n\tP > " + (media + (2 * deviazione)) : "") + "\nVerde:\t" + (media - deviazione) + " ≤ P ≤ " + (media + deviazione);
				else return "Punteggio: " + punteggio + " su " + punteggioMax;
			}
		}
		
        #region ICloneable Members

        /// <summary>
        /// Builds a new instance through the property setters, so each copied value raises its
        /// notification on the copy; every settable property is copied except NeedToBeSaved, which
        /// stays false, and dom is shared by reference rather than duplicated.
        /// </summary>
        public object Clone()
        {
            return new Questionario()
            {
                data = this.data,
                descrQuest = this.descrQuest,
                deviazione = this.deviazione,
                dom = this.dom,
                gialloVerde = this.gialloVerde,
                IdEP = this.IdEP,
                IdEPD = this.IdEPD,
                NomeEP = this.NomeEP,
                NomeQuest = this.NomeQuest,
                TipoDiabQuest = this.TipoDiabQuest,
                IdEQ = this.IdEQ,
                layoutQuest = this.layoutQuest,
                media = this.media,
                nomeTipoQuest = this.nomeTipoQuest,
                numeroDomande = this.numeroDomande,
                numeroRisposte = this.numeroRisposte,
                punteggio = this.punteggio,
                punteggio2 = this.punteggio2,
                punteggioMax = this.punteggioMax,
                punteggioMax2 = this.punteggioMax2,
                sogliaGialloVerde = this.sogliaGialloVerde,
                sogliaRossoGiallo = this.sogliaRossoGiallo,
                rossoGiallo = this.rossoGiallo,
                sezione = this.sezione,
                testoQuest = this.testoQuest,
                tipoQuest = this.tipoQuest
            };
        }

		/// <summary>
		/// Restituisce una copia clonata di quella di partenza, ma il campo sezione verrà esplicitamente settato a "2" cioè di tipo Valutazione
		/// </summary>
        public Questionario CloneAsValutazione()
        {
            // Clone always returns a Questionario, so the as cast cannot yield null here; setting
            // sezione afterwards overrides the copied value and raises its notification on the
            // copy only, leaving the source untouched.
            var response = (this.Clone() as Questionario);
            response.sezione = 2;
            return response;
        }

        #endregion
		
		
		
		/// <summary>
		/// An auto-property with no change notification and not carried over by Clone, so a copy
		/// starts with false whatever the source holds.
		/// </summary>
		public bool NeedToBeSaved { get; set; }
    }
}
