using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    /// <summary>
    /// Search filter for prescriptions. DataDa, DataA, DescrProdPrest, NRE1, NRE2,
    /// StatoProcessoInterno, Cognome and Nome notify bound views. The id fields, the flags and
    /// ListaIdRDP do not.
    /// </summary>
    public class FiltriRicetta : INotifyPropertyChanged
    {
        private DateTime? m_DataDa;

        public DateTime? DataDa
        {
            get { return m_DataDa; }
            set { m_DataDa = value; OnPropertyChanged(nameof(DataDa)); }
        }

        private DateTime? m_DataA;
        public DateTime? DataA
        {
            get { return m_DataA; }
            set { m_DataA = value; OnPropertyChanged(nameof(DataA)); }
        }

        private string m_DescrProdPrest;
        public string DescrProdPrest
        {
            get { return m_DescrProdPrest; }
            set { m_DescrProdPrest = value; OnPropertyChanged(nameof(DescrProdPrest)); }
        }
        public int? IdAna { get; set; }
        public int? IdLoginPrescrittore { get; set; }
        public int? IdLoginInput { get; set; }
        private string m_NRE1;

        public string NRE1
        {
            get { return m_NRE1; }
            set { m_NRE1 = value; OnPropertyChanged(nameof(NRE1)); }
        }
        private string m_NRE2;

        public string NRE2
        {
            get { return m_NRE2; }
            set { m_NRE2 = value; OnPropertyChanged(nameof(NRE2)); }
        }

        /// <summary>
        /// Never created here; null unless the caller sets it.
        /// </summary>
        public List<int> ListaIdRDP { get; set; }

        private int? m_StatoProcessoInterno;
        public int? StatoProcessoInterno
        {
            get { return m_StatoProcessoInterno; }
            set { m_StatoProcessoInterno = value; OnPropertyChanged(nameof(StatoProcessoInterno)); }
        }



        /// <summary>
        /// Valorizzare a true se si vogliono essere ritornati anche i dati anagrafici minimi del prescrittore della ricetta
        /// </summary>
        public bool IsRitornaDatiPiatti { get; set; }

        /// <summary>
        /// default false
        /// Ritorna la proprietà Struttura Erogatrice all'intero della ListaPrestazioniDM
        /// </summary>
        public bool IsShowStrutturaErogatrice { get; set; }


        /// <summary>
        /// Valorizzare l'IdCentro se si vuole che la proprietà Struttura Erogatrice sia approfondita in dati più completi e non solo la descrizione
        /// </summary>
        public int? IdCentro { get; set; }

        private string m_Cognome;
        public string Cognome
        {
            get { return m_Cognome; }
            set { m_Cognome = value; OnPropertyChanged(nameof(Cognome)); }
        }
        private string m_Nome;

        public string Nome
        {
            get { return m_Nome; }
            set { m_Nome = value; OnPropertyChanged(nameof(Nome)); }
        }

        /// <summary>
        /// Includere nel filtro solo per l'operazione del servizio WCF IOperationProvider::GetRicetta
        /// </summary>
        public Ricetta? Ricetta { get; set; }

        public FiltriRicetta()
        {
            // Prescriber data is returned by default unless the caller sets this to false.
            IsRitornaDatiPiatti = true;
        }

        /// <summary>
        /// Joins the two NRE parts after trimming, e.g. " 12 " and "34" give "1234". Returns null
        /// unless both parts hold non-blank text.
        /// </summary>
        public string GetNRE()
        {
            if (!string.IsNullOrWhiteSpace(NRE1) && !string.IsNullOrWhiteSpace(NRE2))
            {
                return NRE1.Trim() + NRE2.Trim();
            }
            return null;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
