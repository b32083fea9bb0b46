/*
 * Holds one event definition: IdEvento, Descrizione and three optional values, ChiusuraGiorni,
 * IdPrest and IdReparto. Null in any of these is kept apart from zero. Every setter stores its
 * value and reports the change by name through OnPropertyChanged, and no property depends on
 * another.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    public class Evento : BaseModel
    {
        private Int32 m_IdEvento;
        public Int32 IdEvento
        {
            get { return m_IdEvento; }
            set 
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }


        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set 
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }


        /// <summary>
        /// This is a nullable Int16, so values above 32767 do not fit. EventoClient holds a
        /// property of the same name as int?.
        /// </summary>
        private Int16? m_ChiusuraGiorni;
        public Int16? ChiusuraGiorni
        {
            get { return m_ChiusuraGiorni; }
            set 
            {
                m_ChiusuraGiorni = value;
                OnPropertyChanged("ChiusuraGiorni");
            }
        }

        private Int32? m_IdPrest;
        public Int32? IdPrest
        {
            get { return m_IdPrest; }
            set 
            {
                m_IdPrest = value;
                OnPropertyChanged("IdPrest");
            }
        }

        private Int16? m_IdReparto;
        public Int16? IdReparto
        {
            get { return m_IdReparto; }
            set 
            {
                m_IdReparto = value;
                OnPropertyChanged("IdReparto");
            }
        }
    }
}
