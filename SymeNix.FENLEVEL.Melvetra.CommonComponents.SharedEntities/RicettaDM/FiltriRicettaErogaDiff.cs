/*
 * Holds six nullable values: IdCentroErog, ErogaDiff, ErogaDiffInviato, DataDa, DataA and IdRDE.
 * Each setter stores the value and then raises PropertyChanged under the property's name, so bound
 * views follow edits. Every setter notifies even if the value is unchanged. A new instance has
 * every value null except ErogaDiffInviato, which the constructor sets to 0.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    // ATTENZIONE: sono state fatte personalizzazioni manuali
    public class FiltriRicettaErogaDiff : INotifyPropertyChanged
    {
        public FiltriRicettaErogaDiff()
        {
            // Goes through the property setter, so OnPropertyChanged runs. No handler can be
            // attached yet, and the null check there keeps this from throwing. Callers that need
            // null here must assign it explicitly.
            ErogaDiffInviato = 0;
        }

        #region Fields
        // custom start
        private DateTime? m_DataDa = null;
        /// <summary>
        /// Like the other backing fields here, this starts as null; only m_ErogaDiffInviato is
        /// changed by the constructor.
        /// </summary>
        private DateTime? m_DataA = null;
        private int? m_IdCentroErog = null;
        private int? m_IdRDE = null;
        private int? m_ErogaDiff = null;
        private int? m_ErogaDiffInviato = null;
        // custom end

        #endregion Fields

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Events

        #region public methods
        // custom start

        public int? IdCentroErog
        {
            get
            {
                return this.m_IdCentroErog;
            }
            set
            {
                this.m_IdCentroErog = value;
                this.OnPropertyChanged("IdCentroErog");
            }
        }
        public int? ErogaDiff
        {
            get
            {
                return this.m_ErogaDiff;
            }
            set
            {
                this.m_ErogaDiff = value;
                this.OnPropertyChanged("ErogaDiff");
            }
        }
        public int? ErogaDiffInviato
        {
            get
            {
                return this.m_ErogaDiffInviato;
            }
            set
            {
                this.m_ErogaDiffInviato = value;
                this.OnPropertyChanged("ErogaDiffInviato");
            }
        }
        public DateTime? DataDa
        {
            get
            {
                return this.m_DataDa;
            }
            set
            {
                this.m_DataDa = value;
                this.OnPropertyChanged("DataDa");
            }
        }

        public DateTime? DataA
        {
            get
            {
                return this.m_DataA;
            }
            set
            {
                this.m_DataA = value;
                this.OnPropertyChanged("DataA");
            }
        }

        public int? IdRDE
        {
            get
            {
                return this.m_IdRDE;
            }
            set
            {
                this.m_IdRDE = value;
                this.OnPropertyChanged("IdRDE");
            }
        }
        // custom end


        #region OnPropertyChanged

        public void OnPropertyChanged(string info)
        {
            // Skips the call when no handler is attached, which is always the case while the
            // constructor runs.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        #endregion public methods

    }
}
