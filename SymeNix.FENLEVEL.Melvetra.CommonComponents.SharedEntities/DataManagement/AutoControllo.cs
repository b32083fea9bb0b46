/*
 * Holds an IDDato with its Descr as a bindable model; each setter stores the value, checks nothing
 * and raises the notification named after its property.
 */
using System;
using _Core = SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;

using _D = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class AutoControllo : _Core.BaseClasses.BaseModel
    {
        #region Campi
        private Int32 m_IDDato;
        public Int32 IDDato
        {
            get { return m_IDDato; }
            set
            { 
                m_IDDato = value;
                this.OnPropertyChanged("IDDato");
            }
        }

        private String m_Descr;
        public String Descr
        {
            get { return m_Descr; }
            set
            { 
                m_Descr = value;
                this.OnPropertyChanged("Descr");
            }
        }
        #endregion
    }
}
