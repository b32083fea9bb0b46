/*
 * Holds one selectable, bindable entry with a text, an optional group id and a group text. Every
 * setter stores the value and passes the literal property name to OnPropertyChanged from
 * BaseModel, even when the new value equals the old one.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class PrestazioneRicettaRossa : BaseModel
    {
        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                this.OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// Nullable so an entry can have no group id; nothing here keeps it consistent with the
        /// Gruppo text.
        /// </summary>
        private Nullable<int> m_IdGruppo;
        public Nullable<int> IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                this.OnPropertyChanged("IdGruppo");
            }
        }

        private string m_Gruppo;
        public string Gruppo
        {
            get { return m_Gruppo; }
            set
            {
                m_Gruppo = value;
                this.OnPropertyChanged("Gruppo");
            }
        }

        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }
    }
}
