using System;

namespace SymeNix.OneClick.ServerManager.Componenti
{
    /// <summary>
    /// Definisce un campo dinamico, con le informazioni utili per la visualizzazione sui campi che lo utilizzano
    /// </summary>
    public class AnagCampiDinamici
    {
        /// <summary>
        /// Id del campo dinamico
        /// </summary>
        public int IdCampo { get; set; }
        /// <summary>
        /// Nome del campo. Per i campi di tipo XD è il nome in anagrafica utenti senza il prefisso XD_ perchè il controller lo aggiunge automaticamente. Per i campi di tipo FV è l'Id della fonte dati
        /// </summary>
        public string Nome { get; set; }
        /// <summary>
        /// Labels da visualizzare per il campo
        /// </summary>
        public string Descrizione { get; set; }
        /// <summary>
        /// Tipo dati un testo variabile, NumericDecVar o DateTime
        /// </summary>
        public string Tipo { get; set; }
        /// <summary>
        /// Grandezza massima per i campi Alfanumerici
        /// </summary>
        public int Grandezza { get; set; }
        /// <summary>
        /// Indica se il campo è obbligatorio
        /// </summary>
        public bool Obbligatorio { get; set; }
        /// <summary>
        /// Indica se il campo è codificato
        /// </summary>
        public bool Codificato { get; set; }
        /// <summary>
        /// Nome della codifica
        /// </summary>
        public string NomeCodifica { get; set; }
        /// <summary>
        /// Indica se il campo è visualizzato in griglia, come proprietà di progettazione dei campi dinamici
        /// </summary>
        public bool VisualizzaGriglia { get; set; }
        /// <summary>
        /// Indica se il campo è visualizzato in dettaglio, come proprietà di progettazione dei campi dinamici
        /// </summary>
        public bool VisualizzaDettaglio { get; set; }
        /// <summary>
        /// Indica se il campo è al ricerca, come proprietà di progettazione dei campi dinamici
        /// </summary>
        public bool VisualizzaRicerca { get; set; }
        /// <summary>
        /// Nome gruppo di appartenenza per raggruppare i campi dinamici all'interno di un accordion in dettaglio.
        /// Se è NULL o stringa vuota, il campo dinamico viene aggiunto in dettaglio a fine lista.
        /// Se è valorizzato, loc mette tutti gli elementi di quel GruppoDettaglio all'interno di un accordion.
        /// </summary>
        public string GruppoDettaglio { get; set; }
        /// <summary>
        /// Posizione del campo dinamico all'interno del gruppo Default dell'accordion.
        /// </summary>
        public int Posizione { get; set; }
        /// <summary>
        /// Tipo del controllo da visualizzare
        /// </summary>
        public string TipoDettaglio { get; set; }
        /// <summary>
        /// Flag da controllo di sola lettura per utenti non superiori
        /// </summary>
        public bool? SolaLettura { get; set; }
        /// <summary>
        /// Se il campo viene criptato
        /// </summary>
        public bool? Criptato { get; set; }
        /// <summary>
        /// Flag specifico per Archibus
        /// </summary>
        public int SottoGruppo { get; set; }
        /// <summary>
        /// Flag specifico per Archibus
        /// </summary>
        public bool ObbligatorioBloccato { get; set; }
        /// <summary>
        /// Se mettere il campo criptato sulla query generica e quale query usare (ID_QUERY_5) per Routing
        /// </summary>
        public int? QueryRicerca { get; set; }
    }
}
