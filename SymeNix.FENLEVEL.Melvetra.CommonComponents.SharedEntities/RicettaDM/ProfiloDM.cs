/*
 * Holds a prescription profile in two shapes: ProfiloDM is a serializable notifying entity, and
 * ProfiloDMDati is a BaseModel copy built by passing a ProfiloDM to its constructor. In both, an
 * IdCentro of 0 marks a profile for all centres, while null does not. ProfiloDM derives that flag
 * on every read, whereas ProfiloDMDati computes it once at construction and then keeps it as its
 * own settable value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{    
    [Serializable]
    public class ProfiloDM : INotifyPropertyChanged
    {
        public int? IdRDP { get; set; } 

        private int? m_IdCentro;
        public int? IdCentro 
        {       
            get
            {
                return m_IdCentro;
            }
            // Also raises TuttiCentri, since that property is derived from IdCentro and has no
            // setter of its own to notify bindings.
            set
            {
                m_IdCentro = value;
                OnPropertyChanged("IdCentro");                
                OnPropertyChanged("TuttiCentri");                
            }
        } 

        private string m_Descrizione;
        public string Descrizione 
        {
            get
            {
                return m_Descrizione;
            }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            } 
        }

        private bool m_Predefinito;
        public bool Predefinito 
        {
            get
            {
                return m_Predefinito;
            }
            set
            {
                m_Predefinito = value;
                OnPropertyChanged("Predefinito");
            }
        }
        
        private int m_IdCentroCreator;
        public int IdCentroCreator 
        {
            get
            {
                return m_IdCentroCreator;
            }
            set
            {
                m_IdCentroCreator = value;
                OnPropertyChanged("IdCentroCreator");
            }
        }

        /// <summary>
        /// True only when IdCentro holds 0. Null also yields 0 from GetValueOrDefault but fails the
        /// null check, so null gives false, 0 gives true and 5 gives false. The property is kept
        /// out of JSON because it is recomputed.
        /// </summary>
        [JsonIgnore]
        public bool TuttiCentri
        {
            get
            {
                return (this.IdCentro.GetValueOrDefault() == 0 && this.IdCentro != null);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }

    public class ProfiloDMDati : BaseModel
    {
        /// <summary>
        /// Passing null leaves every field at its default, so TuttiCentri is false and IdTipo is
        /// default(Tipologia).
        /// </summary>
        public ProfiloDMDati(): this(null)
        {
        }

        /// <summary>
        /// IdTipo is not copied, since ProfiloDM has no such value, and both list properties stay
        /// null.
        /// </summary>
        public ProfiloDMDati(ProfiloDM profiloDM)
        {
            if (profiloDM != null)
            {
                IdRDP = profiloDM.IdRDP;
                Descrizione = profiloDM.Descrizione;
                Predefinito = profiloDM.Predefinito;
                IdCentro = profiloDM.IdCentro;
                IdCentroCreator = profiloDM.IdCentroCreator;
                
                // Uses the same rule as ProfiloDM.TuttiCentri, but writes the field directly so no
                // TuttiCentri event fires during construction; later changes to IdCentro do not
                // update it.
                if (this.IdCentro.GetValueOrDefault() == 0 && IdCentro != null)
                {
                    m_TuttiCentri = true;
                }
                else
                {
                    m_TuttiCentri = false;
                }
            }
        }
        
        private int? m_IdRDP;
        public int? IdRDP
        {
            get
            {
                return m_IdRDP;
            }
            set
            {
                m_IdRDP = value;
                OnPropertyChanged("IdRDP");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get
            {
                return m_Descrizione;
            }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private bool m_Predefinito;
        public bool Predefinito
        {
            get
            {
                return m_Predefinito;
            }
            set
            {
                m_Predefinito = value;
                OnPropertyChanged("Predefinito");
            }
        }

        private Tipologia m_IdTipo;
        public Tipologia IdTipo
        {
            get
            {
                return m_IdTipo;
            }
            set
            {
                m_IdTipo = value;
                OnPropertyChanged("IdTipo");
            }
        }

        /// <summary>
        /// Unlike ProfiloDM, this flag is stored and settable, so editing it leaves IdCentro
        /// unchanged.
        /// </summary>
        private bool m_TuttiCentri;
        public bool TuttiCentri
        {
            get
            {
                return m_TuttiCentri;
            }
            set
            {
                m_TuttiCentri = value;
                OnPropertyChanged("TuttiCentri");
            }
        }

        private int m_IdCentroCreator;
        public int IdCentroCreator
        {
            get
            {
                return m_IdCentroCreator;
            }
            set
            {
                m_IdCentroCreator = value;
                OnPropertyChanged("IdCentroCreator");
            }
        }

        // necessario per contenere i dati nell'adapter
        public List<int> ListaIdentificativi { get; set; }
        // necessario per ritornare i dati dello store
        public List<PrestazioneDM> ListaPrestDM { get; set; }
    }
}
