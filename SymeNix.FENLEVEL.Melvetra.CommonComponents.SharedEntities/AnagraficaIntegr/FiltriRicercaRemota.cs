/*
 * Search filter set that bound views can observe. Each setter stores its value and then raises
 * PropertyChanged with the property's name through OnPropertyChanged. Instances are carried inside
 * ParametriRicercaRemota and ParametriRiconciliaAnagrafica.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class FiltriRicercaRemota : INotifyPropertyChanged
    {
        private String m_cognome;
        private String m_nome;
        private String m_sesso;
        private String m_codFiscale;
        private String m_tesseraSanitaria;
        private DateTime? m_DDN;
        private String m_estCodAna;
        private String m_idRegionale;

        /// <summary>
        /// Setters raise the event on every assignment, even when the value is unchanged, because
        /// no comparison precedes the call.
        /// </summary>
        public String Cognome
        {
            get { return m_cognome; }
            set
            {
                m_cognome = value;  OnPropertyChanged("Cognome");
            }
        }

        public String Nome
        {
            get { return m_nome; }
            set
            {
                m_nome = value; OnPropertyChanged("Nome");
            }
        }

        public String Sesso
        {
            get { return m_sesso; }
            set
            {
                m_sesso = value; OnPropertyChanged("Sesso");
            }
        }

        public String CodFiscale
        {
            get { return m_codFiscale; }
            set
            {
                m_codFiscale = value; OnPropertyChanged("CodFiscale");

            }
        }

        public String TesseraSanitaria
        {
            get { return m_tesseraSanitaria; }
            set
            {
                m_tesseraSanitaria = value; OnPropertyChanged("TesseraSanitaria");

            }
        }

        /// <summary>
        /// DDN is a nullable DateTime, so setting it to null clears the date filter.
        /// </summary>
        public DateTime? DDN
        {
            get { return m_DDN; }
            set
            {
                m_DDN = value; OnPropertyChanged("DDN");
            }
        }

        public String EstCodAna
        {
            get { return m_estCodAna; }
            set
            {
                m_estCodAna = value; OnPropertyChanged("EstCodAna");
            }
        }

        public String IdRegionale
        {
            get { return m_idRegionale; }
            set
            {
                m_idRegionale = value; OnPropertyChanged("IdRegionale");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This method is public, so outside code can raise a notification for any name, including
        /// one that matches no property.
        /// </summary>
        public void OnPropertyChanged(String info)
        {
            // With no subscribers the event field is null, and this test stops a
            // NullReferenceException when a property is set on an instance nobody listens to.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
