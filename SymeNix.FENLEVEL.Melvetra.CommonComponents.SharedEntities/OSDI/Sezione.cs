/*
 * Groups a section id and description with its Domanda items and a list of OSDIValore entries.
 * Visita holds these in Sezioni and in Esito. Each setter replaces the whole reference and then
 * passes the property name to OnPropertyChanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Interfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class Sezione : BaseModel
    {
        #region Variabili Private

        private int m_IdSezione;
        private string m_DescrSezione;
        private ObservableCollection<Domanda> m_Domande;
        private List<OSDIValore> m_OSDIValori;

        #endregion

        #region Ctor

        /// <summary>
        /// Only Domande is created here, so OSDIValori stays null until assigned and must be
        /// checked before iterating.
        /// </summary>
        public Sezione()
        {
            Domande = new ObservableCollection<Domanda>();
        }

        #endregion

        #region Proprietà Pubbliche

        public int IdSezione 
        {
            get { return m_IdSezione; }
            set { m_IdSezione = value; OnPropertyChanged("IdSezione"); }
        }
        public string DescrSezione 
        {
            get { return m_DescrSezione; }
            set { m_DescrSezione = value; OnPropertyChanged("DescrSezione"); }
        }

        public ObservableCollection<Domanda> Domande
        {
            get { return m_Domande; }
            set {m_Domande = value; OnPropertyChanged("Domande"); }
        }

        public List<OSDIValore> OSDIValori
        {
            get { return m_OSDIValori; }
            set {m_OSDIValori = value; OnPropertyChanged("OSDIValori"); }
        }
        
        #endregion
    }
}
