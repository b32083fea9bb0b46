/*
 * Models a Spirometria record as a BaseModel tree. A Spirometria with its ids and an
 * EsameStrumentale holds a list of SpirometriaGruppo, and each group holds a list of
 * SpirometriaValori. Every property raises a change notification with its own name on set. Both
 * constructors create their child list empty, while Esame and Descrizione start null. IdSPD and
 * IdAna appear on both the record and each group, and nothing here keeps them in step.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Spirometria
{
    public class Spirometria : BaseModel
    {
        #region Constructors

        public Spirometria()
        {
            this.Gruppo = new List<SpirometriaGruppo>();
        }

        #endregion
        #region Properties

        private int m_IdSPD;

        public int IdSPD
        {
            get { return this.m_IdSPD; }
            set { this.m_IdSPD = value; OnPropertyChanged("IdSPD"); }
        }

        private int m_IdAna;

        public int IdAna
        {
            get { return this.m_IdAna; }
            set { this.m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        private EsameStrumentale m_Esame;

        public EsameStrumentale Esame
        {
            get { return this.m_Esame; }
            set { this.m_Esame = value; OnPropertyChanged("Esame"); }
        }

        private List<SpirometriaGruppo> m_Gruppo;

        public List<SpirometriaGruppo> Gruppo
        {
            get { return this.m_Gruppo; }
            // Replacing the list raises Gruppo; adding groups to the existing list raises nothing.
            set { this.m_Gruppo = value; OnPropertyChanged("Gruppo"); }
        }

        #endregion
    }
    /// <summary>
    /// One group of values within a Spirometria, carrying its own IdGruppo and repeating the
    /// parent's IdSPD and IdAna.
    /// </summary>
    public class SpirometriaGruppo : BaseModel
    {
        private string m_Descrizione;

        public string Descrizione
        {
            get { return this.m_Descrizione; }
            set { this.m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        private int m_IdSPD;

        public int IdSPD
        {
            get { return this.m_IdSPD; }
            set { this.m_IdSPD = value; OnPropertyChanged("IdSPD"); }
        }

        private int m_IdAna;

        public int IdAna
        {
            get { return this.m_IdAna; }
            set { this.m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        private int m_IdGruppo;

        public int IdGruppo
        {
            get { return this.m_IdGruppo; }
            set { this.m_IdGruppo = value; OnPropertyChanged("IdGruppo"); }
        }

        private List<SpirometriaValori> m_SpirometriaValori;

        public List<SpirometriaValori> SpirometriaValori
        {
            get { return this.m_SpirometriaValori; }
            set { this.m_SpirometriaValori = value; OnPropertyChanged("SpirometriaValori"); }
        }

        public SpirometriaGruppo()
        {
            // Starts empty so values can be appended without a null check.
            this.SpirometriaValori = new List<SpirometriaValori>();
        }
    }
}
