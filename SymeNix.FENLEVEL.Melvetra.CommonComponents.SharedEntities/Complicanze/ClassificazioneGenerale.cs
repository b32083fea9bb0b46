/*
 * Holds one classification entry as a set of bindable properties. Every setter stores into its
 * backing field and then calls the inherited OnPropertyChanged with the property's name, so a
 * bound view sees each change. The constructor gives the three IdCodice_r fields 0 and the three
 * text fields empty strings, and the read-only properties at the end depend on those starting
 * values. Four computed properties build the display text, the free-text flag, the onset date and
 * the permanence flag from the stored values. All four are marked JsonIgnore, so Newtonsoft.Json
 * leaves them out of serialized output.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    using System;
    using System.Linq;

    /// <summary>
    /// Change notification comes from BaseModel through its OnPropertyChanged; this class declares
    /// no event of its own.
    /// </summary>
    public class ClassificazioneGenerale : SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses.BaseModel
    {
        public ClassificazioneGenerale()
        {
            // The sub-tree codes start at 0 rather than null, so a new entry reports HasValue true
            // on IdCodice_r1 to IdCodice_r3, while the IdICD9CM_r fields stay null.
            IdCodice_r1 = 0;
            IdCodice_r2 = 0;
            IdCodice_r3 = 0;

            // The chained assignment sets Descrizione, then Nota, then DescrCompleta, all to the
            // empty string. Valorizzabile calls Contains on Descrizione, which throws on null, so
            // a new instance must start with a non-null value there.
            DescrCompleta = Nota = Descrizione = String.Empty;
            // This goes through the setter, so creating the object already raises change
            // notifications for DataFine and IsPermanente.
            DataFine = null;
        }

        /// <summary>
        /// Chiave univoca di TBSDC
        /// </summary>
        private int m_IdSDC;
        public int IdSDC { get { return m_IdSDC; } set { m_IdSDC = value; OnPropertyChanged("IdSDC"); } }

        /// <summary>
        /// Campo descrittivo composizione di Descrizione = Valore     
        /// </summary>
        private string m_DescrCompleta;
        public string DescrCompleta { get { return m_DescrCompleta; } set { m_DescrCompleta = value; OnPropertyChanged("DescrCompleta"); } }

        /// <summary>
        /// Riferimenti CODICI DEL PADRE DELL'ALBERO GENERALE        
        /// </summary>
        private DateTime m_Data;
        /// <summary>
        /// Data is not nullable and holds DateTime.MinValue until it is set. DataInsorgenza falls
        /// back to this value whenever DataInizio is null.
        /// </summary>
        public DateTime Data { get { return m_Data; } set { m_Data = value; OnPropertyChanged("Data"); } }        
       
        private DateTime? m_DataInizio;
        public DateTime? DataInizio { get { return m_DataInizio; } set { m_DataInizio = value; OnPropertyChanged("DataInizio"); } }
       
        private DateTime? m_DataFine;
        public DateTime? DataFine { get { return m_DataFine; } set { m_DataFine = value; OnPropertyChanged("DataFine"); OnPropertyChanged("IsPermanente"); } }

        private int m_IdAna;
        public int IdAna { get { return m_IdAna; } set { m_IdAna = value; OnPropertyChanged("IdAna"); } }

        private short m_IdScheda;
        public short IdScheda { get { return m_IdScheda; } set { m_IdScheda = value; OnPropertyChanged("IdScheda"); } }  
    
        private int m_IdSCR;
        public int IdSCR { get { return m_IdSCR; } set { m_IdSCR = value; OnPropertyChanged("IdSCR"); } }

        private int m_IdCodice;
        public int IdCodice { get { return m_IdCodice; } set { m_IdCodice = value; OnPropertyChanged("IdCodice"); } }

        private Nullable<int> m_IdCodicePadre;
        public Nullable<int> IdCodicePadre { get { return m_IdCodicePadre; } set { m_IdCodicePadre = value; OnPropertyChanged("IdCodicePadre"); } }

        private Nullable<int> m_IdEvento;
        public Nullable<int> IdEvento { get { return m_IdEvento; } set { m_IdEvento = value; OnPropertyChanged("IdEvento"); } }

        private Nullable<int> m_Ripetuto;
        public Nullable<int> Ripetuto { get { return m_Ripetuto; } set { m_Ripetuto = value; OnPropertyChanged("Ripetuto"); } }

        private bool m_RicoveroOspedaliero;
        public bool RicoveroOspedaliero { get { return m_RicoveroOspedaliero; } set { m_RicoveroOspedaliero = value; OnPropertyChanged("RicoveroOspedaliero"); } }

        private Nullable<float> m_Valore;
        public Nullable<float> Valore { get { return m_Valore; } set { m_Valore = value; OnPropertyChanged("Valore"); } }
       
        private string m_Nota;
        public string Nota { get { return m_Nota; } set { m_Nota = value; OnPropertyChanged("Nota"); } }

        private Nullable<short> m_Permanente;
        /// <summary>
        /// The setter also raises IsPermanente, because that flag is computed from this value and
        /// bound views would otherwise keep showing the old flag.
        /// </summary>
        public Nullable<short> Permanente { get { return m_Permanente; } set { m_Permanente = value; OnPropertyChanged("Permanente"); OnPropertyChanged("IsPermanente"); } }

        /// <summary>
        /// Campo descrittivo Descrizione nel database
        /// </summary>
        private string m_Descrizione;
        public string Descrizione { get { return m_Descrizione; } set { m_Descrizione = value; OnPropertyChanged("Descrizione"); } }

        /// <summary> 
        /// Il gruppo
        /// </summary>       
        private Nullable<short> m_Gruppo;
        public Nullable<short> Gruppo { get { return m_Gruppo; } set { m_Gruppo = value; OnPropertyChanged("Gruppo"); } }

        /// <summary>
        /// Ordine all'interno del gruppo
        /// </summary>
        private short m_Ordine;
        public short Ordine { get { return m_Ordine; } set { m_Ordine = value; OnPropertyChanged("Ordine"); } }

        /// <summary>
        /// Identifica il sottogruppo
        /// </summary>
        private Nullable<short> m_Ramo;
        public Nullable<short> Ramo { get { return m_Ramo; } set { m_Ramo = value; OnPropertyChanged("Ramo"); } }

        #region Sottoalberi
        private Nullable<int> m_IdCodice_r1;
        public Nullable<int> IdCodice_r1 { get { return m_IdCodice_r1; } set { m_IdCodice_r1 = value; OnPropertyChanged("IdCodice_r1"); } }

        private Nullable<int> m_IdCodice_r2;
        public Nullable<int> IdCodice_r2 { get { return m_IdCodice_r2; } set { m_IdCodice_r2 = value; OnPropertyChanged("IdCodice_r2"); } }

        private Nullable<int> m_IdCodice_r3;
        public Nullable<int> IdCodice_r3 { get { return m_IdCodice_r3; } set { m_IdCodice_r3 = value; OnPropertyChanged("IdCodice_r3"); } }

        private Nullable<int> m_IdICD9CM_r1;
        public Nullable<int> IdICD9CM_r1 { get { return m_IdICD9CM_r1; } set { m_IdICD9CM_r1 = value; OnPropertyChanged("IdICD9CM_r1"); } }

        private Nullable<int> m_IdICD9CM_r2;
        public Nullable<int> IdICD9CM_r2 { get { return m_IdICD9CM_r2; } set { m_IdICD9CM_r2 = value; OnPropertyChanged("IdICD9CM_r2"); } }

        private Nullable<int> m_IdICD9CM_r3;
        public Nullable<int> IdICD9CM_r3 { get { return m_IdICD9CM_r3; } set { m_IdICD9CM_r3 = value; OnPropertyChanged("IdICD9CM_r3"); } }
        #endregion

        private string m_CodiceICD9CM;
        public string CodiceICD9CM { get { return m_CodiceICD9CM; } set { m_CodiceICD9CM = value; OnPropertyChanged("CodiceICD9CM"); } }

        private Nullable<int> m_IdPrest;
        public Nullable<int> IdPrest { get { return m_IdPrest; } set { m_IdPrest = value; OnPropertyChanged("IdPrest"); } }

        private Nullable<short> m_IdSchedaAssociata;
        public Nullable<short> IdSchedaAssociata { get { return m_IdSchedaAssociata; } set { m_IdSchedaAssociata = value; OnPropertyChanged("IdSchedaAssociata"); } }

        private string m_CodiceLANLETRA;
        public string CodiceLANLETRA { get { return m_CodiceLANLETRA; } set { m_CodiceLANLETRA = value; OnPropertyChanged("CodiceLANLETRA"); } }

        private Nullable<short> m_Visibile;
        public Nullable<short> Visibile { get { return m_Visibile; } set { m_Visibile = value; OnPropertyChanged("Visibile"); } }

        private Nullable<short> m_StatoRemoto;
        public Nullable<short> StatoRemoto { get { return m_StatoRemoto; } set { m_StatoRemoto = value; OnPropertyChanged("StatoRemoto"); } }

        private Nullable<short> m_TipoDiab;
        public Nullable<short> TipoDiab { get { return m_TipoDiab; } set { m_TipoDiab = value; OnPropertyChanged("TipoDiab"); } }

        private Nullable<short> m_ClassificazioneNormale;
        public Nullable<short> ClassificazioneNormale { get { return m_ClassificazioneNormale; } set { m_ClassificazioneNormale = value; OnPropertyChanged("ClassificazioneNormale"); } }

        private string m_Codice1;
        public string Codice1 { get { return m_Codice1; } set { m_Codice1 = value; OnPropertyChanged("Codice1"); } }

        private string m_Codice2;
        public string Codice2 { get { return m_Codice2; } set { m_Codice2 = value; OnPropertyChanged("Codice2"); } }

        private string m_Codice3;
        public string Codice3 { get { return m_Codice3; } set { m_Codice3 = value; OnPropertyChanged("Codice3"); } }
        

        /// <summary>
        /// Per il solo uso di visualizzazione nei campi visibili
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DescrizioneValore
        {
            get
            {
                // This reads the backing fields directly. The float is turned into text with the
                // current culture, and a null Valore becomes an empty string. For example,
                // "Glaucoma" with 2.5 gives "Glaucoma 2.5" (or "Glaucoma 2,5" under an Italian
                // culture), and with no value it gives "Glaucoma " with a trailing space.
                return this.m_DescrCompleta + " " + this.m_Valore;
            }
        }

        /// <summary>
        /// Se il campo Nota è valorizzabile in termini di testo libero, es Glaucoma=Campo Libero
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool Valorizzabile
        {
            get
            {                
                // This is true as soon as Descrizione contains any '=' character. "Glaucoma=Campo
                // Libero" gives true, "Glaucoma" gives false, and an empty Descrizione gives
                // false. A null Descrizione makes the call throw.
                return this.Descrizione.Contains('=');                
            }
        }
        /// <summary>
        /// Ritorna la Data di Inizio se presente altrimenti ritorna la Data dell'evento
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DateTime DataInsorgenza
        {
            get
            {
                // DataInizio wins whenever it has a value. With DataInizio null and Data set to a
                // visit date, the visit date is returned; with both unset, the result is
                // DateTime.MinValue.
                return this.DataInizio ?? this.Data;
            }
        }
        /// <summary>
        /// Verifica se è permanente
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsPermanente 
        {
            get 
            {                
                // Only the exact value -1 yields true. A null Permanente compared with -1 is false
                // under nullable comparison, so null gives false, and so do 0, 1 and every other
                // value.
                if (Permanente == -1 && Permanente != null)
                    return true;
                else
                    return false; 
            } 
        }
    }
}
