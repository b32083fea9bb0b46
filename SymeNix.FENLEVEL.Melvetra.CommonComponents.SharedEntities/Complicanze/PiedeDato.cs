/*
 * Holds one PiedeDato record as a bindable model. Each value sits in a private field and is
 * exposed through a property whose setter stores the value, then calls the inherited
 * OnPropertyChanged with the property's own name. Nothing here computes, checks or links values,
 * so the TOT_ totals and RISCHIO are kept exactly as set and never follow from the other fields.
 * Apart from IdPiede, IdAna and Data, every value is nullable or a string, so an unset value stays
 * null rather than zero. The only other state is the Classificazioni list, which the constructor
 * creates empty.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// OnPropertyChanged is the only inherited member used here. Each setter passes it a string
    /// literal, so renaming a property means renaming that literal too, or the notification will
    /// still carry the old name.
    /// </summary>
    public class PiedeDato : BaseModel
    {
        #region Private Members
        /// <summary>
        /// A plain int, so a new instance reads 0 here until a caller sets IdPiede.
        /// </summary>
        private int m_IdPiede;
        /// <summary>
        /// Non-nullable like m_IdPiede, so it also holds 0 until assigned.
        /// </summary>
        private int m_IdAna;
        /// <summary>
        /// DateTime is a value type, so before Data is set this holds default(DateTime), the
        /// minimum value, never null.
        /// </summary>
        private DateTime m_Data;
        /// <summary>
        /// QMNSI1 through QMNSI15 are the only short-typed fields. None of their setters touches
        /// m_TOT_QUESTMNSI, so a caller that changes them must set that total itself if the two are
        /// to agree.
        /// </summary>
        private short? m_QMNSI1;
        private short? m_QMNSI2;
        private short? m_QMNSI3;
        private short? m_QMNSI4;
        private short? m_QMNSI5;
        private short? m_QMNSI6;
        private short? m_QMNSI7;
        private short? m_QMNSI8;
        private short? m_QMNSI9;
        private short? m_QMNSI10;
        private short? m_QMNSI11;
        private short? m_QMNSI12;
        private short? m_QMNSI13;
        private short? m_QMNSI14;
        private short? m_QMNSI15;
        /// <summary>
        /// From here to m_claudicatio_Sx the fields come in _SX/_DX pairs of nullable ints. Each
        /// side has its own field and its own notification, so writing one side leaves the other
        /// unchanged.
        /// </summary>
        private int? m_MONIFILAMENTO_SX;
        private int? m_MONIFILAMENTO_DX;
        private int? m_RIFROTULEI_SX;
        private int? m_RIFROTULEI_DX;
        private int? m_RIGACHILLEI_SX;
        private int? m_RIGACHILLEI_DX;
        private int? m_FMUSCOLARE_SX;
        private int? m_FMUSCOLARE_DX;
        private int? m_SENSDOLORIFICA_SX;
        private int? m_SENSDOLORIFICA_DX;
        private int? m_SENSTATTILE_SX;
        private int? m_SENSTATTILE_DX;
        private int? m_VPTALLUCE_SX;
        private int? m_VPTALLUCE_DX;
        private int? m_VPTMALLEOLO_SX;
        private int? m_VPTMALLEOLO_DX;
        private int? m_POLSOPEDIDIO_SX;
        private int? m_POLSOPEDIDIO_DX;
        private int? m_POLSOTIBPOST_SX;
        private int? m_POLSOTIBPOST_DX;
        /// <summary>
        /// This pair, like the PIEDE and claudicatio pairs, declares the DX member first;
        /// declaration order has no effect on behaviour.
        /// </summary>
        private int? m_IWNONATT_DX;
        private int? m_IWNONATT_SX;
        private int? m_TCPO_SX;
        private int? m_TCPO_DX;
        private int? m_PIEDE_DX;
        private int? m_PIEDE_SX;
        private int? m_claudicatio_Dx;
        private int? m_claudicatio_Sx;
        /// <summary>
        /// The four TOT_ fields and m_RISCHIO are plain stored values. No code in this class sums
        /// the per-side or QMNSI fields into them, and their setters raise only their own names.
        /// </summary>
        private int? m_TOT_QUESTMNSI;
        private int? m_TOT_NEUPER;
        private int? m_TOT_POLPER;
        private int? m_TOT_PIEDE;
        private int? m_RISCHIO;
        /// <summary>
        /// Reference-typed, so these start as null rather than as empty strings.
        /// </summary>
        private string m_RISULTATI;
        private string m_NOTE;
        /// <summary>
        /// Six nullable doubles in Dx/Sx pairs. Unlike the int pairs above, they keep fractional
        /// values.
        /// </summary>
        private double? m_IWDx;
        private double? m_IWSx;
        private double? m_PASCavigliaDx;
        private double? m_PASCavigliaSx;
        private double? m_PASOmeroDx;
        private double? m_PASOmeroSx;
        /// <summary>
        /// Nullable, unlike IdPiede and IdAna, so a record can exist with no IdEvento at all.
        /// </summary>
        private int? m_IdEvento;
        /// <summary>
        /// Stored exactly as assigned, including null or empty strings; no trimming or length check
        /// happens here.
        /// </summary>
        private string m_Orientamento;
        private string m_Approfondimenti;
        private string m_Suggerimento;
        /// <summary>
        /// The only single-precision fields. Copying values between these and the double fields
        /// above can change the trailing digits.
        /// </summary>
        private float? m_DISCRTERM_SX;
        private float? m_DISCRTERM_DX;
        #endregion            
        
        #region Public Properties
        /// <summary>
        /// Id valutazione
        /// </summary>        
        public int IdPiede
        {
            get { return m_IdPiede; }
            set
            {
                // The field is assigned before the notification, so a handler that reads IdPiede
                // during it sees the new value. Every setter below keeps the same order.
                m_IdPiede = value;
                // Raised on every assignment, even when the new value equals the stored one, since
                // no comparison is made first.
                OnPropertyChanged("IdPiede");
            }
        }

        /// <summary>
        /// Id Anagrafica
        /// </summary>
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }
       
        /// <summary>
        /// Data
        /// </summary>
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                // Any DateTime is accepted, with no range or Kind check.
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// Each QMNSI property passes its short? straight through. Assigning null clears the value
        /// and still raises the notification.
        /// </summary>
        public short? QMNSI1
        {
            get { return m_QMNSI1; }
            set
            {
                m_QMNSI1 = value;
                OnPropertyChanged("QMNSI1");
            }
        }
        public short? QMNSI2
        {
            get { return m_QMNSI2; }
            set
            {
                m_QMNSI2 = value;
                OnPropertyChanged("QMNSI2");
            }
        }
        public short? QMNSI3
        {
            get { return m_QMNSI3; }
            set
            {
                m_QMNSI3 = value;
                OnPropertyChanged("QMNSI3");
            }
        }
        public short? QMNSI4
        {
            get { return m_QMNSI4; }
            set
            {
                m_QMNSI4 = value;
                OnPropertyChanged("QMNSI4");
            }
        }
        public short? QMNSI5
        {
            get { return m_QMNSI5; }
            set
            {
                m_QMNSI5 = value;
                OnPropertyChanged("QMNSI5");
            }
        }
        public short? QMNSI6
        {
            get { return m_QMNSI6; }
            set
            {
                m_QMNSI6 = value;
                OnPropertyChanged("QMNSI6");
            }
        }
        public short? QMNSI7
        {
            get { return m_QMNSI7; }
            set
            {
                m_QMNSI7 = value;
                OnPropertyChanged("QMNSI7");
            }
        }
        public short? QMNSI8
        {
            get { return m_QMNSI8; }
            set
            {
                m_QMNSI8 = value;
                OnPropertyChanged("QMNSI8");
            }
        }
        public short? QMNSI9
        {
            get { return m_QMNSI9; }
            set
            {
                m_QMNSI9 = value;
                OnPropertyChanged("QMNSI9");
            }
        }
        public short? QMNSI10
        {
            get { return m_QMNSI10; }
            set
            {
                m_QMNSI10 = value;
                OnPropertyChanged("QMNSI10");
            }
        }
        public short? QMNSI11
        {
            get { return m_QMNSI11; }
            set
            {
                m_QMNSI11 = value;
                OnPropertyChanged("QMNSI11");
            }
        }
        public short? QMNSI12
        {
            get { return m_QMNSI12; }
            set
            {
                m_QMNSI12 = value;
                OnPropertyChanged("QMNSI12");
            }
        }
        public short? QMNSI13
        {
            get { return m_QMNSI13; }
            set
            {
                m_QMNSI13 = value;
                OnPropertyChanged("QMNSI13");
            }
        }
        public short? QMNSI14
        {
            get { return m_QMNSI14; }
            set
            {
                m_QMNSI14 = value;
                OnPropertyChanged("QMNSI14");
            }
        }
        public short? QMNSI15
        {
            get { return m_QMNSI15; }
            set
            {
                m_QMNSI15 = value;
                OnPropertyChanged("QMNSI15");
            }
        }
        /// <summary>
        /// MONIFILAMENTO_SX and MONIFILAMENTO_DX are independent; if both sides should hold the
        /// same value, the caller must set both.
        /// </summary>
        public int? MONIFILAMENTO_SX
        {
            get { return m_MONIFILAMENTO_SX; }
            set
            {
                m_MONIFILAMENTO_SX = value;
                OnPropertyChanged("MONIFILAMENTO_SX");
            }
        }
        public int? MONIFILAMENTO_DX
        {
            get { return m_MONIFILAMENTO_DX; }
            set
            {
                m_MONIFILAMENTO_DX = value;
                OnPropertyChanged("MONIFILAMENTO_DX");
            }
        }
        public int? RIFROTULEI_SX
        {
            get { return m_RIFROTULEI_SX; }
            set
            {
                m_RIFROTULEI_SX = value;
                OnPropertyChanged("RIFROTULEI_SX");
            }
        }
        public int? RIFROTULEI_DX
        {
            get { return m_RIFROTULEI_DX; }
            set
            {
                m_RIFROTULEI_DX = value;
                OnPropertyChanged("RIFROTULEI_DX");
            }
        }
        public int? RIGACHILLEI_SX
        {
            get { return m_RIGACHILLEI_SX; }
            set
            {
                m_RIGACHILLEI_SX = value;
                OnPropertyChanged("RIGACHILLEI_SX");
            }
        }
        public int? RIGACHILLEI_DX
        {
            get { return m_RIGACHILLEI_DX; }
            set
            {
                m_RIGACHILLEI_DX = value;
                OnPropertyChanged("RIGACHILLEI_DX");
            }
        }
        public int? FMUSCOLARE_SX
        {
            get { return m_FMUSCOLARE_SX; }
            set
            {
                m_FMUSCOLARE_SX = value;
                OnPropertyChanged("FMUSCOLARE_SX");
            }
        }
        public int? FMUSCOLARE_DX
        {
            get { return m_FMUSCOLARE_DX; }
            set
            {
                m_FMUSCOLARE_DX = value;
                OnPropertyChanged("FMUSCOLARE_DX");
            }
        }
        public int? SENSDOLORIFICA_SX
        {
            get { return m_SENSDOLORIFICA_SX; }
            set
            {
                m_SENSDOLORIFICA_SX = value;
                OnPropertyChanged("SENSDOLORIFICA_SX");
            }
        }
        public int? SENSDOLORIFICA_DX
        {
            get { return m_SENSDOLORIFICA_DX; }
            set
            {
                m_SENSDOLORIFICA_DX = value;
                OnPropertyChanged("SENSDOLORIFICA_DX");
            }
        }
        public int? SENSTATTILE_SX
        {
            get { return m_SENSTATTILE_SX; }
            set
            {
                m_SENSTATTILE_SX = value;
                OnPropertyChanged("SENSTATTILE_SX");
            }
        }
        public int? SENSTATTILE_DX
        {
            get { return m_SENSTATTILE_DX; }
            set
            {
                m_SENSTATTILE_DX = value;
                OnPropertyChanged("SENSTATTILE_DX");
            }
        }
        public int? VPTALLUCE_SX
        {
            get { return m_VPTALLUCE_SX; }
            set
            {
                m_VPTALLUCE_SX = value;
                OnPropertyChanged("VPTALLUCE_SX");
            }
        }
        public int? VPTALLUCE_DX
        {
            get { return m_VPTALLUCE_DX; }
            set
            {
                m_VPTALLUCE_DX = value;
                OnPropertyChanged("VPTALLUCE_DX");
            }
        }
        public int? VPTMALLEOLO_SX
        {
            get { return m_VPTMALLEOLO_SX; }
            set
            {
                m_VPTMALLEOLO_SX = value;
                OnPropertyChanged("VPTMALLEOLO_SX");
            }
        }
        public int? VPTMALLEOLO_DX
        {
            get { return m_VPTMALLEOLO_DX; }
            set
            {
                m_VPTMALLEOLO_DX = value;
                OnPropertyChanged("VPTMALLEOLO_DX");
            }
        }
        public int? POLSOPEDIDIO_SX
        {
            get { return m_POLSOPEDIDIO_SX; }
            set
            {
                m_POLSOPEDIDIO_SX = value;
                OnPropertyChanged("POLSOPEDIDIO_SX");
            }
        }
        public int? POLSOPEDIDIO_DX
        {
            get { return m_POLSOPEDIDIO_DX; }
            set
            {
                m_POLSOPEDIDIO_DX = value;
                OnPropertyChanged("POLSOPEDIDIO_DX");
            }
        }
        public int? POLSOTIBPOST_SX
        {
            get { return m_POLSOTIBPOST_SX; }
            set
            {
                m_POLSOTIBPOST_SX = value;
                OnPropertyChanged("POLSOTIBPOST_SX");
            }
        }
        public int? POLSOTIBPOST_DX
        {
            get { return m_POLSOTIBPOST_DX; }
            set
            {
                m_POLSOTIBPOST_DX = value;
                OnPropertyChanged("POLSOTIBPOST_DX");
            }
        }
        public int? IWNONATT_DX
        {
            get { return m_IWNONATT_DX; }
            set
            {
                m_IWNONATT_DX = value;
                OnPropertyChanged("IWNONATT_DX");
            }
        }
        public int? IWNONATT_SX
        {
            get { return m_IWNONATT_SX; }
            set
            {
                m_IWNONATT_SX = value;
                OnPropertyChanged("IWNONATT_SX");
            }
        }
        /// <summary>
        /// Written on one line, but it behaves exactly like the expanded setters: assign, then
        /// notify under the property's own name.
        /// </summary>
        public int? TCPO_SX { get { return m_TCPO_SX; } set { m_TCPO_SX = value; OnPropertyChanged("TCPO_SX"); } }
        public int? TCPO_DX { get { return m_TCPO_DX; } set { m_TCPO_DX = value; OnPropertyChanged("TCPO_DX"); } }
        public int? PIEDE_DX { get { return m_PIEDE_DX; } set { m_PIEDE_DX = value; OnPropertyChanged("PIEDE_DX"); } }
        public int? PIEDE_SX { get { return m_PIEDE_SX; } set { m_PIEDE_SX = value; OnPropertyChanged("PIEDE_SX"); } }
        /// <summary>
        /// The literal passed to OnPropertyChanged keeps this exact casing, claudicatio_Dx, so
        /// anything matching on the name must use the same casing.
        /// </summary>
        public int? claudicatio_Dx
        {
            get { return m_claudicatio_Dx; }
            set
            {
                m_claudicatio_Dx = value;
                OnPropertyChanged("claudicatio_Dx");
            }
        }
        public int? claudicatio_Sx
        {
            get { return m_claudicatio_Sx; }
            set
            {
                m_claudicatio_Sx = value;
                OnPropertyChanged("claudicatio_Sx");
            }
        }
        /// <summary>
        /// TOT_QUESTMNSI is int? while the QMNSI values are short?. An int can hold the sum of all
        /// fifteen even at short's limit (15 × 32767 = 491505), though nothing here computes it.
        /// </summary>
        public int? TOT_QUESTMNSI { get { return m_TOT_QUESTMNSI; } set { m_TOT_QUESTMNSI = value; OnPropertyChanged("TOT_QUESTMNSI"); } }
        public int? TOT_NEUPER { get { return m_TOT_NEUPER; } set { m_TOT_NEUPER = value; OnPropertyChanged("TOT_NEUPER"); } }
        public int? TOT_POLPER { get { return m_TOT_POLPER; } set { m_TOT_POLPER = value; OnPropertyChanged("TOT_POLPER"); } }
        public int? TOT_PIEDE { get { return m_TOT_PIEDE; } set { m_TOT_PIEDE = value; OnPropertyChanged("TOT_PIEDE"); } }
        /// <summary>
        /// Stored as given. Unlike PiedeDatoInfo.RISCHIO, this setter raises no second notification
        /// for a derived flag.
        /// </summary>
        public int? RISCHIO { get { return m_RISCHIO; } set { m_RISCHIO = value; OnPropertyChanged("RISCHIO"); } }
        public string RISULTATI
        {
            get { return m_RISULTATI; }
            set
            {
                m_RISULTATI = value;
                OnPropertyChanged("RISULTATI");
            }
        }
        public string NOTE
        {
            get { return m_NOTE; }
            set
            {
                m_NOTE = value;
                OnPropertyChanged("NOTE");
            }
        }
        /// <summary>
        /// IWDx and IWSx are doubles, separate from the int? IWNONATT_DX/SX properties; this class
        /// never keeps the two sets in step.
        /// </summary>
        public double? IWDx
        {
            get { return m_IWDx; }
            set
            {
                m_IWDx = value;
                OnPropertyChanged("IWDx");
            }
        }
        public double? IWSx
        {
            get { return m_IWSx; }
            set
            {
                m_IWSx = value;
                OnPropertyChanged("IWSx");
            }
        }
        public double? PASCavigliaDx
        {
            get { return m_PASCavigliaDx; }
            set
            {
                m_PASCavigliaDx = value;
                OnPropertyChanged("PASCavigliaDx");
            }
        }
        public double? PASCavigliaSx
        {
            get { return m_PASCavigliaSx; }
            set
            {
                m_PASCavigliaSx = value;
                OnPropertyChanged("PASCavigliaSx");
            }
        }
        public double? PASOmeroDx
        {
            get { return m_PASOmeroDx; }
            set
            {
                m_PASOmeroDx = value;
                OnPropertyChanged("PASOmeroDx");
            }
        }
        public double? PASOmeroSx
        {
            get { return m_PASOmeroSx; }
            set
            {
                m_PASOmeroSx = value;
                OnPropertyChanged("PASOmeroSx");
            }
        }
        public int? IdEvento
        {
            get { return m_IdEvento; }
            set
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }
        /// <summary>
        /// Unlike in PiedeDatoInfo, changes to Orientamento, Approfondimenti and Suggerimento raise
        /// only their own names.
        /// </summary>
        public string Orientamento
        {
            get { return m_Orientamento; }
            set
            {
                m_Orientamento = value;
                OnPropertyChanged("Orientamento");
            }
        }
        public string Approfondimenti
        {
            get { return m_Approfondimenti; }
            set
            {
                m_Approfondimenti = value;
                OnPropertyChanged("Approfondimenti");
            }
        }
        public string Suggerimento
        {
            get { return m_Suggerimento; }
            set
            {
                m_Suggerimento = value;
                OnPropertyChanged("Suggerimento");
            }
        }
        public float? DISCRTERM_SX
        {
            get { return m_DISCRTERM_SX; }
            set
            {
                m_DISCRTERM_SX = value;
                OnPropertyChanged("DISCRTERM_SX");
            }
        }
        public float? DISCRTERM_DX
        {
            get { return m_DISCRTERM_DX; }
            set
            {
                m_DISCRTERM_DX = value;
                OnPropertyChanged("DISCRTERM_DX");
            }
        }


        #endregion

        /// <summary>
        /// An auto-property with no notification. Neither replacing the list nor Add/Remove on a
        /// List&lt;T&gt; raises any event, so nothing in this class signals either change.
        /// </summary>
        public List<ClassificazioneGenerale> Classificazioni { get; set; }
        /// <summary>
        /// Only the list is initialised. The other fields keep their defaults: 0 for the ids,
        /// default(DateTime) for Data and null for everything else.
        /// </summary>
        public PiedeDato()
        {
            // Starting with an empty list lets callers Add without a null check; it becomes null
            // only if a caller assigns null.
            Classificazioni = new List<ClassificazioneGenerale>();
        }
    }
}
