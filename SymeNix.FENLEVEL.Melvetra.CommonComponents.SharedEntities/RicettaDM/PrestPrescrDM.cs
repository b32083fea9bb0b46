/*
 * Represents one prescribed service line. It copies the catalogue fields of a PrestazioneDM and
 * adds the prescription's own notifying values: exemption, access type, note, quantity, sessions
 * and priority class. It also keeps the lists of exemptions, access types and priority classes
 * allowed for the line. Setting TipoAccesso can rewrite ClassePriorita through a region rule,
 * which acts only if SetPrioritaByTipoAccesso and PrioritaByTipoAccessoCliente were set before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class PrestPrescrDM : PrestazioneDM, INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Chains to the full constructor with all nulls, so the allowed lists stay null and no
        /// catalogue fields are copied, while the quantity and switch defaults still apply.
        /// </summary>
        public PrestPrescrDM() : this(null, null, null, null)
        { 
        }

        public PrestPrescrDM(PrestazioneDM prestazioneDM, List<EsenzioneDM> listaEsenzioniAmmesse, 
            List<TipoAccessoItem> listaTipoAccesso, List<ClassePrioritaItem> listaClassePrioritaAmmesse)
        {
            // The three lists are stored by reference, so the caller and this object share them;
            // they have no setters and cannot be replaced after construction.
            this.listaEsenzioniAmmesse = listaEsenzioniAmmesse;
            this.listaTipoAccesso = listaTipoAccesso;
            this.listaClassePrioritaAmmesse = listaClassePrioritaAmmesse;
            // Quantity starts at 1 and the priority rule starts switched off; no handler can be
            // attached yet, so these change events reach nobody.
            QuantitaPrescritta = 1;
            SetPrioritaByTipoAccesso = false;

            // Copies the catalogue fields one by one; Selezionata, RDTipoPrest and Ciclica are not
            // among them and keep their defaults, and ListaIdEsenzione becomes the same list
            // instance as the source's.
            if (prestazioneDM != null)
            {
                Branca = prestazioneDM.Branca;
                Codice = prestazioneDM.Codice;
                CodiceCatalogoPrescr = prestazioneDM.CodiceCatalogoPrescr;
                DescrProdPrest = prestazioneDM.DescrProdPrest;
                Descrizione = prestazioneDM.Descrizione;
                IdPrest = prestazioneDM.IdPrest;
                Tariffa = prestazioneDM.Tariffa;
                PNGLA = prestazioneDM.PNGLA;
                IdPrestCP = prestazioneDM.IdPrestCP;
                IdPrestDema = prestazioneDM.IdPrestDema;
                PrioritaU = prestazioneDM.PrioritaU;
                PrioritaB = prestazioneDM.PrioritaB;
                PrioritaD = prestazioneDM.PrioritaD;
                PrioritaP = prestazioneDM.PrioritaP;
                Altro = prestazioneDM.Altro;
                NumeroSedute = prestazioneDM.NumeroSedute;
                BrancaJolly = prestazioneDM.BrancaJolly;
                NotaDefault = prestazioneDM.NotaDefault;
                // The prescribed session count is seeded from the catalogue value as a double,
                // e.g. 10 becomes 10.0; when the source has none it stays null.
                if (prestazioneDM.NumeroSedute.HasValue)
                    NumeroSedutePrescr = (double?)prestazioneDM.NumeroSedute.GetValueOrDefault();
                TipoAccessoDef = prestazioneDM.TipoAccessoDef;
                ListaIdEsenzione = prestazioneDM.ListaIdEsenzione;
            }
        }
        
        public int? IdRDP { get; set; }
        public int? IdLoginInput { get; set; }

        private List<EsenzioneDM> listaEsenzioniAmmesse;
        public List<EsenzioneDM> ListaEsenzioniAmmesse
        {
            get { return listaEsenzioniAmmesse; }
        }

        private List<TipoAccessoItem> listaTipoAccesso;
        public List<TipoAccessoItem> ListaTipoAccesso
        {
            get { return listaTipoAccesso; }
        }

        private List<ClassePrioritaItem> listaClassePrioritaAmmesse;
        public List<ClassePrioritaItem> ListaClassePrioritaAmmesse
        {
            get { return listaClassePrioritaAmmesse; }
        }

        private EsenzioneDM m_EsenzioneDM;
        public EsenzioneDM EsenzioneDM
        {
            get { return m_EsenzioneDM; }
            set
            {
                m_EsenzioneDM = value;
                OnPropertyChanged("EsenzioneDM");
            }
        }

        private TipoAccesso? m_TipoAccesso;
        public TipoAccesso? TipoAccesso
        {
            get { return m_TipoAccesso; }
            set
            {
                m_TipoAccesso = value;
                OnPropertyChanged("TipoAccesso");
                
                // Runs after the TipoAccesso event, so its handlers still see the old
                // ClassePriorita; a separate ClassePriorita event follows if the rule assigns it.
                SetPrioritaByTipoAccessoChanged();
            }
        }

        private string m_DescrTestoLiberoNote;
        public string DescrTestoLiberoNote
        {
            get { return m_DescrTestoLiberoNote; }
            set
            {
                m_DescrTestoLiberoNote = value;
                OnPropertyChanged("DescrTestoLiberoNote");
            }
        }

        private double m_QuantitaPrescritta;
        public double QuantitaPrescritta
        {
            get { return m_QuantitaPrescritta; }
            set
            {
                m_QuantitaPrescritta = value;
                OnPropertyChanged("QuantitaPrescritta");
            }
        }

        private double? m_NumeroSedutePrescr;
        public double? NumeroSedutePrescr
        {
            get { return m_NumeroSedutePrescr; }
            set
            {
                m_NumeroSedutePrescr = value;
                OnPropertyChanged("NumeroSedutePrescr");
            }
        }

        private string m_ClassePriorita;
        public string ClassePriorita
        {
            get { return m_ClassePriorita; }
            set
            {
                m_ClassePriorita = value;
                OnPropertyChanged("ClassePriorita");
            }
        }

        /// <summary>
        /// Both switches are kept out of JSON, so after deserialization the rule stays off until a
        /// caller sets them again, and they must be set before TipoAccesso to have effect.
        /// </summary>
        [JsonIgnore]
        public bool SetPrioritaByTipoAccesso { get; set; }
        [JsonIgnore]
        public string PrioritaByTipoAccessoCliente { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the allowed lists, ListaIdEsenzione and
        /// EsenzioneDM are shared with the original, and the PropertyChanged delegate is copied
        /// too, so the clone notifies the same handlers.
        /// </summary>
        public object Clone()
        {
            return (PrestPrescrDM)this.MemberwiseClone();
        }

        /// <summary>
        /// Acts only when the switch is on, the client key equals REGIONEUMBRIA, PNGLA is 1, Altro
        /// is nonzero and at least one of the U, B, D or P flags is nonzero. Any exception inside
        /// is caught and dropped, so the TipoAccesso setter never throws from here.
        /// </summary>
        private void SetPrioritaByTipoAccessoChanged()
        {
            try
            {
                if (SetPrioritaByTipoAccesso && PrioritaByTipoAccessoCliente == "REGIONEUMBRIA")
                {
                    // in umbria lavoriamo sulla classe di priorità
                    if (PNGLA != null && PNGLA.Value == 1 && Altro != 0 && 
                        (PrioritaB != 0 || PrioritaD != 0 || PrioritaP != 0 || PrioritaU != 0))
                    {
                        bool classePrioritaAssegnata = false;
                        // For Primo, a class is assigned only if the allowed list holds exactly
                        // one entry with Id U, D, B or P. For example, [U, ALTRO] counts 1 and
                        // sets U, while [U, B] counts 2 and so does [U, U], so ClassePriorita is
                        // cleared; a null list clears it too.
                        if (TipoAccesso == SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM.TipoAccesso.Primo)
                        {
                            // se c'è una e una sola classe di priorità U, D, B, P, la assegniamo
                            int totPrioritaTrovate = 0;
                            if (ListaClassePrioritaAmmesse != null)
                            {
                                for (int i = 0; i < ListaClassePrioritaAmmesse.Count; i++)
                                {
                                    // Ids are compared as exact, case-sensitive strings.
                                    if (ListaClassePrioritaAmmesse[i].Id == "U" || ListaClassePrioritaAmmesse[i].Id == "D" || ListaClassePrioritaAmmesse[i].Id == "B" || ListaClassePrioritaAmmesse[i].Id == "P")
                                    {
                                        totPrioritaTrovate++;
                                    }
                                }

                                if (totPrioritaTrovate == 1)
                                {
                                    for (int i = 0; i < ListaClassePrioritaAmmesse.Count; i++)
                                    {
                                        if (ListaClassePrioritaAmmesse[i].Id == "U" || ListaClassePrioritaAmmesse[i].Id == "D" || ListaClassePrioritaAmmesse[i].Id == "B" || ListaClassePrioritaAmmesse[i].Id == "P")
                                        {
                                            ClassePriorita = ListaClassePrioritaAmmesse[i].Id;
                                            classePrioritaAssegnata = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            // nel caso non è stata trovata nessuna priorità e anche classe di 
                            // priorità non è ammessa -> va svuotata
                            if (!classePrioritaAssegnata)
                            {
                                ClassePriorita = null;
                            }
                        }
                        else if (TipoAccesso == SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM.TipoAccesso.Successivo)
                        {
                            // in caso di successivo, se c'è la classe di priorità "Altro", la assegniamo
                            if (ListaClassePrioritaAmmesse != null)
                            {
                                // For Successivo, ClassePriorita becomes ALTRO only if the allowed
                                // list contains that Id; otherwise, and for any other or null
                                // TipoAccesso, the current value is left unchanged.
                                if (ListaClassePrioritaAmmesse.Find(lcp => lcp.Id == "ALTRO") != null)
                                    ClassePriorita = "ALTRO";
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
