/*
 * Holds one bindable row of the kind kept in RicettaRossa.Dati, with owner keys, a position, two
 * flags, several optional integer amounts and free-text fields. It has no logic beyond its
 * setters, each of which stores the value and passes the literal property name to
 * OnPropertyChanged from BaseModel, notifying even when the value has not changed.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class RicettaRossaDato : BaseModel
    { 
        /// <summary>
        /// Duplicates the keys on RicettaRossa; nothing here checks that they match the record
        /// whose Dati collection holds this row.
        /// </summary>
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private int m_IdRicetta;
        public int IdRicetta
        {
            get { return m_IdRicetta; }
            set
            {
                m_IdRicetta = value;
                this.OnPropertyChanged("IdRicetta");
            }
        }

        /// <summary>
        /// A plain int with no range or uniqueness check; any ordering of rows by it is left to the
        /// code that fills and reads them.
        /// </summary>
        private int m_Posizione;
        public int Posizione
        {
            get { return m_Posizione; }
            set
            {
                m_Posizione = value;
                this.OnPropertyChanged("Posizione");
            }
        }

        /// <summary>
        /// Both this flag and EsenzioneRipetuta default to false because their fields have no
        /// initializer.
        /// </summary>
        private bool m_DaStampare;
        public bool DaStampare
        {
            get { return m_DaStampare; }
            set
            {
                m_DaStampare = value;
                this.OnPropertyChanged("DaStampare");
            }
        }

        private bool m_EsenzioneRipetuta;
        public bool EsenzioneRipetuta
        {
            get { return m_EsenzioneRipetuta; }
            set
            {
                m_EsenzioneRipetuta = value;
                this.OnPropertyChanged("EsenzioneRipetuta");
            }
        }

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
        /// Nullable, like BookmarkDet, IdPeriodo, Unita and Quantita, so a row can leave the amount
        /// unset; null stays distinct from 0, and each new instance starts with null.
        /// </summary>
        private Nullable<int> m_Confezioni;
        public Nullable<int> Confezioni
        {
            get { return m_Confezioni; }
            set
            {
                m_Confezioni = value;
                this.OnPropertyChanged("Confezioni");
            }
        }

        /// <summary>
        /// This field, NotaFar, Nota and CodNota start as null, and their setters store any value,
        /// null included, without checks.
        /// </summary>
        private string m_Esenzione;
        public string Esenzione
        {
            get { return m_Esenzione; }
            set
            {
                m_Esenzione = value;
                this.OnPropertyChanged("Esenzione");
            }
        }

        private string m_NotaFar;
        public string NotaFar
        {
            get { return m_NotaFar; }
            set
            {
                m_NotaFar = value;
                this.OnPropertyChanged("NotaFar");
            }
        }

        private string m_Nota;
        public string Nota
        {
            get { return m_Nota; }
            set
            {
                m_Nota = value;
                this.OnPropertyChanged("Nota");
            }
        }

        private string m_CodNota;
        public string CodNota
        {
            get { return m_CodNota; }
            set
            {
                m_CodNota = value;
                this.OnPropertyChanged("CodNota");
            }
        }

        /// <summary>
        /// Only stored and notified here; nothing in this class reads it.
        /// </summary>
        private Nullable<int> m_BookmarkDet;
        public Nullable<int> BookmarkDet
        {
            get { return m_BookmarkDet; }
            set
            {
                m_BookmarkDet = value;
                this.OnPropertyChanged("BookmarkDet");
            }
        }

        private Nullable<int> m_IdPeriodo;
        public Nullable<int> IdPeriodo
        {
            get { return m_IdPeriodo; }
            set
            {
                m_IdPeriodo = value;
                this.OnPropertyChanged("IdPeriodo");
            }
        }

        /// <summary>
        /// Unita and Quantita are stored separately; nothing in this class multiplies, validates or
        /// relates them to Confezioni.
        /// </summary>
        private Nullable<int> m_Unita;
        public Nullable<int> Unita
        {
            get { return m_Unita; }
            set
            {
                m_Unita = value;
                this.OnPropertyChanged("Unita");
            }
        }

        private Nullable<int> m_Quantita;
        public Nullable<int> Quantita
        {
            get { return m_Quantita; }
            set
            {
                m_Quantita = value;
                this.OnPropertyChanged("Quantita");
            }
        }
    }
}
