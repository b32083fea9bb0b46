/*
 * Defines Visita, a ComplicanzaDettaglio that also holds exams, a prescription, other drugs,
 * recent anamnesis and current and previous lifestyle data. Each property setter stores its field
 * and then raises OnPropertyChanged with the property name, so listeners hear of each replacement.
 * The constructor fills Esami, Prescrizione and AnamnesiRecente with empty instances and leaves
 * AltriFarmaci, StileDiVita and StileDiVitaPrecedente null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VisiteSpecialistiche
{
    public class Visita : ComplicanzaDettaglio
    {
        List<EsameDettagliato> m_Esami;
        Prescrizione m_Prescrizione;
        ObservableCollection<FarmacoPrescrizione> m_AltriFarmaci;

        ComplicanzaDettaglio m_AnamnesiRecente;
        StileDiVita m_StileDiVita;
        /// <summary>
        /// This and StileDiVita stay null until assigned, since the constructor sets neither.
        /// </summary>
        StileDiVita m_StileDiVitaPrecedente;

        public Visita()
            : base()
        {
            IdScheda = 999;
            this.Descrizione = this.Testo = string.Empty;
            // Stato is a short, so the StatoComplicanza value is cast.
            this.Stato = (short)StatoComplicanza.InCorso;
            // Going through the setters raises the AnamnesiRecente, Prescrizione and Esami
            // notifications while the object is being built.
            this.AnamnesiRecente = new ComplicanzaDettaglio();
            this.Testo = string.Empty;
            this.Prescrizione = new Prescrizione();
            this.Esami = new List<EsameDettagliato>();
        }

        #region Properties
        /// <summary>
        /// Adding to or removing from the list raises nothing, since List has no change events;
        /// only assigning a new list notifies.
        /// </summary>
        public List<EsameDettagliato> Esami
        {
            get
            {
                return m_Esami;
            }
            set
            {
                m_Esami = value;
                OnPropertyChanged("Esami");
            }
        }

        public Prescrizione Prescrizione
        {
            get
            {
                return m_Prescrizione;
            }
            set
            {
                m_Prescrizione = value;
                OnPropertyChanged("Prescrizione");
            }
        }

        public ObservableCollection<FarmacoPrescrizione> AltriFarmaci
        {
            get
            {
                return m_AltriFarmaci;
            }
            set
            {
                m_AltriFarmaci = value;
                // A null value clears the field without any notification; a non-null collection
                // gets a handler that raises AltriFarmaci on every change to its contents, then
                // one notification for the swap itself.
                if (null != value)
                {
                    m_AltriFarmaci.CollectionChanged += (s, e) =>
                    {
                        OnPropertyChanged("AltriFarmaci");
                    };
                    OnPropertyChanged("AltriFarmaci");
                }
            }
        }


        public ComplicanzaDettaglio AnamnesiRecente
        {
            get
            {
                return m_AnamnesiRecente;
            }
            set
            {
                m_AnamnesiRecente = value;
                OnPropertyChanged("AnamnesiRecente");
            }
        }

        public StileDiVita StileDiVita
        {
            get
            {
                return m_StileDiVita;
            }
            set
            {
                m_StileDiVita = value;
                OnPropertyChanged("StileDiVita");
            }
        }

        public StileDiVita StileDiVitaPrecedente
        {
            get
            {
                return m_StileDiVitaPrecedente;
            }
            set
            {
                m_StileDiVitaPrecedente = value;
                OnPropertyChanged("StileDiVitaPrecedente");
            }
        }
        #endregion
    }
}
