/*
 * Carries one dated entry with IdAna, IdSPD, IdPrest, a Descrizione and an enVisiteSpecialistiche
 * TipoVisita, plus two alert flags that start false. Only Alert1 and Alert2 call BaseModel's
 * OnPropertyChanged; changes to the auto-properties raise nothing.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class DataVisitaSpecialistica : BaseModel
    {
        private bool m_Alert1 = false;
        private bool m_Alert2 = false;

        public int IdAna { get; set; }

        public int IdSPD { get; set; }

        public DateTime Data { get; set; }

        public int IdPrest { get; set; }

        public string Descrizione { get; set; }

        public enVisiteSpecialistiche TipoVisita { get; set; }

        public bool Alert1
        {
            get
            {
                return m_Alert1;
            }
            set
            {
                // Stores the value before notifying and has no equality check, so assigning the
                // same value still notifies.
                m_Alert1 = value;
                OnPropertyChanged("Alert1");
            }
        }

        public bool Alert2
        {
            get
            {
                return m_Alert2;
            }
            set
            {
                m_Alert2 = value;
                OnPropertyChanged("Alert2");
            }
        }
    }
}
