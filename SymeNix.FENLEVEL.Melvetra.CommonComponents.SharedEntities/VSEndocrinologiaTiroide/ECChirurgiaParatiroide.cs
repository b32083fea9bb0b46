/*
 * Bindable model of a parathyroid surgery record for one patient and record id. It holds the PTH
 * exams, surgical approach and type codes, early complications, laryngoscopy checks and comments,
 * the post-operative stay, and groups of per-side flags. Every property follows the same pattern:
 * the setter stores the value in its backing field and then calls OnPropertyChanged from BaseModel
 * with the property's own name, so a binding refreshed by the event reads the new value. The event
 * fires on each assignment, even when the value is unchanged. There is no constructor, so the
 * bools start false and the nullable codes and Esame references start null.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;

using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
    #region ECChirurgiaParatiroide
    /// <summary>
    /// Each name string passed to OnPropertyChanged must match its property exactly. If a property
    /// is renamed without updating its string, the old name is sent and bindings to the new name
    /// stop refreshing.
    /// </summary>
    public class ECChirurgiaParatiroide : BaseModel
    {        
        private int m_IdSPD;
        /// <summary>
        /// IdSPD and IdAna are plain ints, so a record that has not been assigned ids reads 0 for
        /// both.
        /// </summary>
        public int IdSPD
        {
            get { return m_IdSPD; }
            set { m_IdSPD = value; OnPropertyChanged("IdSPD"); }
        }

        /// <summary>
        /// PTHBasale and PTH20Minuti hold whole Esame objects. Replacing the reference notifies,
        /// but changes made inside an Esame raise nothing at this level.
        /// </summary>
        private Esame m_PTHBasale;
        public Esame PTHBasale
        {
            get { return m_PTHBasale; }
            set { m_PTHBasale = value; OnPropertyChanged("PTHBasale"); }
        }

        public Esame m_PTH20Minuti;
        public Esame PTH20Minuti
        {
            get { return m_PTH20Minuti; }
            set { m_PTH20Minuti = value; OnPropertyChanged("PTH20Minuti"); }
        }              

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        /// <summary>
        /// ApproccioChirurgico and TipoIntervento are nullable short codes, so null means no choice
        /// has been made, which is distinct from a stored 0.
        /// </summary>
        private Nullable<short> m_ApproccioChirurgico;
        public Nullable<short> ApproccioChirurgico
        {
            get { return m_ApproccioChirurgico; }
            set { m_ApproccioChirurgico = value; OnPropertyChanged("ApproccioChirurgico"); }
        }

        private Nullable<short> m_TipoIntervento;
        public Nullable<short> TipoIntervento
        {
            get { return m_TipoIntervento; }
            set { m_TipoIntervento = value; OnPropertyChanged("TipoIntervento"); }
        }

        /// <summary>
        /// Stored on its own. The specific complication flags below are not tied to it, so setting
        /// one of them neither sets nor clears this flag.
        /// </summary>
        private bool m_ComplicanzePrecoci;
        public bool ComplicanzePrecoci
        {
            get { return m_ComplicanzePrecoci; }
            set { m_ComplicanzePrecoci = value; OnPropertyChanged("ComplicanzePrecoci"); }
        }

        /// <summary>
        /// A plain bool like the flags that follow, so an unrecorded answer and an explicit no both
        /// read false.
        /// </summary>
        private bool m_InsuffRespiratoria;
        public bool InsuffRespiratoria
        {
            get { return m_InsuffRespiratoria; }
            set { m_InsuffRespiratoria = value; OnPropertyChanged("InsuffRespiratoria"); }
        }

        /// <summary>
        /// Each laryngoscopy side, Pre and Post, has a bool check and a free-text comment that are
        /// independent of each other, so a comment can hold text while its check is false.
        /// </summary>
        private string m_CommentoFibrolaringoscopiaPre;
        public string CommentoFibrolaringoscopiaPre
        {
            get { return m_CommentoFibrolaringoscopiaPre; }
            set { m_CommentoFibrolaringoscopiaPre = value; OnPropertyChanged("CommentoFibrolaringoscopiaPre"); }
        }

        private string m_CommentoFibrolaringoscopiaPost;
        public string CommentoFibrolaringoscopiaPost
        {
            get { return m_CommentoFibrolaringoscopiaPost; }
            set { m_CommentoFibrolaringoscopiaPost = value; OnPropertyChanged("CommentoFibrolaringoscopiaPost"); }
        }

        private bool m_CheckFibrolaringoscopiaPre;
        public bool CheckFibrolaringoscopiaPre
        {
            get { return m_CheckFibrolaringoscopiaPre; }
            set { m_CheckFibrolaringoscopiaPre = value; OnPropertyChanged("CheckFibrolaringoscopiaPre"); }
        }

        private bool m_CheckFibrolaringoscopiaPost;
        public bool CheckFibrolaringoscopiaPost
        {
            get { return m_CheckFibrolaringoscopiaPost; }
            set { m_CheckFibrolaringoscopiaPost = value; OnPropertyChanged("CheckFibrolaringoscopiaPost"); }
        }

        private bool m_Disfonia;
        public bool Disfonia
        {
            get { return m_Disfonia; }
            set { m_Disfonia = value; OnPropertyChanged("Disfonia"); }
        }

        private bool m_Emorragia;
        public bool Emorragia
        {
            get { return m_Emorragia; }
            set { m_Emorragia = value; OnPropertyChanged("Emorragia"); }
        }

        private bool m_InfezioneFerita;
        public bool InfezioneFerita
        {
            get { return m_InfezioneFerita; }
            set { m_InfezioneFerita = value; OnPropertyChanged("InfezioneFerita"); }
        }

        private bool m_Sieroma;
        public bool Sieroma
        {
            get { return m_Sieroma; }
            set { m_Sieroma = value; OnPropertyChanged("Sieroma"); }
        }

        /// <summary>
        /// TerapiaSostitutivaCa and IpocalcemiaA6Mesi are non-nullable, so "not recorded" cannot be
        /// told apart from false.
        /// </summary>
        private bool m_TerapiaSostitutivaCa;
        public bool TerapiaSostitutivaCa
        {
            get { return m_TerapiaSostitutivaCa; }
            set { m_TerapiaSostitutivaCa = value; OnPropertyChanged("TerapiaSostitutivaCa"); }
        }

        private bool m_IpocalcemiaA6Mesi;
        public bool IpocalcemiaA6Mesi
        {
            get { return m_IpocalcemiaA6Mesi; }
            set { m_IpocalcemiaA6Mesi = value; OnPropertyChanged("IpocalcemiaA6Mesi"); }
        }

        /// <summary>
        /// Null when the stay is unknown. No range is enforced, so any int, including a negative
        /// one, is accepted and notified.
        /// </summary>
        private Nullable<int> m_DegenzaPostOperatoria;
        public Nullable<int> DegenzaPostOperatoria
        {
            get { return m_DegenzaPostOperatoria; }
            set { m_DegenzaPostOperatoria = value; OnPropertyChanged("DegenzaPostOperatoria"); }
        }

        #region Paratiroidi

        /// <summary>
        /// This region holds ten independent flags, five ending in DX and five in SX, and nothing
        /// limits how many can be true at once.
        /// </summary>
        private bool m_IIDX;
        public bool IIDX
        {
            get { return m_IIDX; }
            set { m_IIDX = value; OnPropertyChanged("IIDX"); }
        }

        private bool m_IIIDX;
        public bool IIIDX
        {
            get { return m_IIIDX; }
            set { m_IIIDX = value; OnPropertyChanged("IIIDX"); }
        }

        private bool m_IVDX;
        public bool IVDX
        {
            get { return m_IVDX; }
            set { m_IVDX = value; OnPropertyChanged("IVDX"); }
        }

        private bool m_VDX;
        public bool VDX
        {
            get { return m_VDX; }
            set { m_VDX = value; OnPropertyChanged("VDX"); }
        }

        private bool m_VIDX;
        public bool VIDX
        {
            get { return m_VIDX; }
            set { m_VIDX = value; OnPropertyChanged("VIDX"); }
        }

        private bool m_IISX;
        public bool IISX
        {
            get { return m_IISX; }
            set { m_IISX = value; OnPropertyChanged("IISX"); }
        }

        private bool m_IIISX;
        public bool IIISX
        {
            get { return m_IIISX; }
            set { m_IIISX = value; OnPropertyChanged("IIISX"); }
        }

        private bool m_IVSX;
        public bool IVSX
        {
            get { return m_IVSX; }
            set { m_IVSX = value; OnPropertyChanged("IVSX"); }
        }

        private bool m_VSX;
        public bool VSX
        {
            get { return m_VSX; }
            set { m_VSX = value; OnPropertyChanged("VSX"); }
        }

        private bool m_VISX;
        public bool VISX
        {
            get { return m_VISX; }
            set { m_VISX = value; OnPropertyChanged("VISX"); }
        }

        #endregion

        #region Emitiroidectomia

        /// <summary>
        /// Six independent flags covering the plain, Sup and Inf variants per side. Setting ChkSX
        /// does not change ChkSupSX or ChkInfSX, and the reverse also holds.
        /// </summary>
        private bool m_ChkSX;
        public bool ChkSX
        {
            get { return m_ChkSX; }
            set { m_ChkSX = value; OnPropertyChanged("ChkSX"); }
        }

        private bool m_ChkDX;
        public bool ChkDX
        {
            get { return m_ChkDX; }
            set { m_ChkDX = value; OnPropertyChanged("ChkDX"); }
        }

        private bool m_ChkSupDX;
        public bool ChkSupDX
        {
            get { return m_ChkSupDX; }
            set { m_ChkSupDX = value; OnPropertyChanged("ChkSupDX"); }
        }

        private bool m_ChkSupSX;
        public bool ChkSupSX
        {
            get { return m_ChkSupSX; }
            set { m_ChkSupSX = value; OnPropertyChanged("ChkSupSX"); }
        }

        private bool m_ChkInfDX;
        public bool ChkInfDX
        {
            get { return m_ChkInfDX; }
            set { m_ChkInfDX = value; OnPropertyChanged("ChkInfDX"); }
        }

        private bool m_ChkInfSX;
        public bool ChkInfSX
        {
            get { return m_ChkInfSX; }
            set { m_ChkInfSX = value; OnPropertyChanged("ChkInfSX"); }
        }

        #endregion
        
        #region Ectopica
        
        /// <summary>
        /// Each side has a flag and a comment, and as elsewhere the comment is kept even when its
        /// flag is false.
        /// </summary>
        private bool m_ChkEctopicaDX;
        public bool ChkEctopicaDX
        {
            get { return m_ChkEctopicaDX; }
            set { m_ChkEctopicaDX = value; OnPropertyChanged("ChkEctopicaDX"); }
        }

        private bool m_ChkEctopicaSX;
        public bool ChkEctopicaSX
        {
            get { return m_ChkEctopicaSX; }
            set { m_ChkEctopicaSX = value; OnPropertyChanged("ChkEctopicaSX"); }
        }

        private string m_CommentoEctopicaDX;
        public string CommentoEctopicaDX
        {
            get { return m_CommentoEctopicaDX; }
            set { m_CommentoEctopicaDX = value; OnPropertyChanged("CommentoEctopicaDX"); }
        }

        /// <summary>
        /// This is the last property of the model. A new field should follow the same pattern of a
        /// backing field plus a notification carrying the property's exact name.
        /// </summary>
        private string m_CommentoEctopicaSX;
        public string CommentoEctopicaSX
        {
            get { return m_CommentoEctopicaSX; }
            set { m_CommentoEctopicaSX = value; OnPropertyChanged("CommentoEctopicaSX"); }
        }
        
        #endregion
    }
    #endregion
}
