/*
 * Holds an editable item with nullable IdCosto and IDRep, two strings and an IsEditing flag. Each
 * setter stores its value and passes its own name to the OnPropertyChanged inherited from
 * BaseModel.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class CentroCosto: BaseModel
    {

        #region Membri

        /// <summary>
        /// Fields declared without a modifier are private by C# default. The nullable ones and the
        /// strings start as null, and m_IsEditing starts as false.
        /// </summary>
        int? m_IdCosto;
        string m_Descrizione;
        string m_Codice;
        short? m_IDRep;
        Boolean m_IsEditing;
        

        #endregion

        #region public various

        public int? IdCosto
            {
            get { return m_IdCosto; }
            set
                {
                m_IdCosto = value;
                OnPropertyChanged("IdCosto");
            }
            }
        public string Descrizione
            {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
            }
        
        public string Codice
            {
            get { return m_Codice; }
            set 
                {
                m_Codice = value;
                OnPropertyChanged("Codice");
            }
            }

        /// <summary>
        /// Follows the same store-then-notify pattern as the other setters, only written on fewer
        /// lines.
        /// </summary>
        public short? IDRep
            {
            get { return m_IDRep; }
            set { m_IDRep = value;
            OnPropertyChanged("IDRep");}
            }
        
        public Boolean IsEditing
            {
            get { return m_IsEditing; }
            set
                {
                m_IsEditing = value;
                OnPropertyChanged("IsEditing");
                }
            }

        #endregion
    }
}
