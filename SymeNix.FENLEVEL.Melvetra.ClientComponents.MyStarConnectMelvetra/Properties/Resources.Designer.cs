namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Properties {
    
    
    /// <summary>
    ///   Classe di risorse con restrizione di tipo e così via per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse con restrizione di tipo.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string A_Volte {
            get {
                return ResourceManager.GetString("A_Volte", resourceCulture);
            }
        }
        
        public static string AGGIORNAMENTO_FARMACI {
            get {
                return ResourceManager.GetString("AGGIORNAMENTO_FARMACI", resourceCulture);
            }
        }
        
        public static string ALERT {
            get {
                return ResourceManager.GetString("ALERT", resourceCulture);
            }
        }
        
        public static string altre_settembre {
            get {
                return ResourceManager.GetString("altre_settembre", resourceCulture);
            }
        }
        
        public static string Altro {
            get {
                return ResourceManager.GetString("Altro", resourceCulture);
            }
        }
        
        public static string ALTRO_PERSONALE_PROFESSIONALE {
            get {
                return ResourceManager.GetString("ALTRO_PERSONALE_PROFESSIONALE", resourceCulture);
            }
        }
        
        public static string AMBULATORI_ATTIVI_ON_DEMAND {
            get {
                return ResourceManager.GetString("AMBULATORI_ATTIVI_ON_DEMAND", resourceCulture);
            }
        }
        
        public static string ANAGRAFICA {
            get {
                return ResourceManager.GetString("ANAGRAFICA", resourceCulture);
            }
        }
        
        public static string ANNI_USO_CARTELLA_CLINICA_INFORMATIZZATA {
            get {
                return ResourceManager.GetString("ANNI_USO_CARTELLA_CLINICA_INFORMATIZZATA", resourceCulture);
            }
        }
        
        public static string ANNO_DI_NASCITA {
            get {
                return ResourceManager.GetString("ANNO_DI_NASCITA", resourceCulture);
            }
        }
        
        public static string ANTEPRIMA {
            get {
                return ResourceManager.GetString("ANTEPRIMA", resourceCulture);
            }
        }
        
        public static string APPLICATION_NAME {
            get {
                return ResourceManager.GetString("APPLICATION_NAME", resourceCulture);
            }
        }
        
        public static string ASSISTENZIALE {
            get {
                return ResourceManager.GetString("ASSISTENZIALE", resourceCulture);
            }
        }
        
        public static string ATTENZIONE {
            get {
                return ResourceManager.GetString("ATTENZIONE", resourceCulture);
            }
        }
        
        public static string ATTIVITA {
            get {
                return ResourceManager.GetString("ATTIVITA", resourceCulture);
            }
        }
        
        public static string BLOCCA_POSTAZIONE {
            get {
                return ResourceManager.GetString("BLOCCA_POSTAZIONE", resourceCulture);
            }
        }
        
        public static string BORDERLINE {
            get {
                return ResourceManager.GetString("BORDERLINE", resourceCulture);
            }
        }
        
        public static string BUTTON_AGGIUNGI {
            get {
                return ResourceManager.GetString("BUTTON_AGGIUNGI", resourceCulture);
            }
        }
        
        public static string BUTTON_ANNULLA {
            get {
                return ResourceManager.GetString("BUTTON_ANNULLA", resourceCulture);
            }
        }
        
        public static string BUTTON_CHIUDI {
            get {
                return ResourceManager.GetString("BUTTON_CHIUDI", resourceCulture);
            }
        }
        
        public static string BUTTON_CONFIGURA_NOTA_DEFUALT_PREST_DM {
            get {
                return ResourceManager.GetString("BUTTON_CONFIGURA_NOTA_DEFUALT_PREST_DM", resourceCulture);
            }
        }
        
        public static string BUTTON_CONFIGURA_STRUTTUTE_EROGATRICI_DM {
            get {
                return ResourceManager.GetString("BUTTON_CONFIGURA_STRUTTUTE_EROGATRICI_DM", resourceCulture);
            }
        }
        
        public static string BUTTON_EROGAZIONE_DIFFERITA_RICETTE_DM {
            get {
                return ResourceManager.GetString("BUTTON_EROGAZIONE_DIFFERITA_RICETTE_DM", resourceCulture);
            }
        }
        
        public static string BUTTON_INVIA {
            get {
                return ResourceManager.GetString("BUTTON_INVIA", resourceCulture);
            }
        }
        
        public static string BUTTON_MODIFICA {
            get {
                return ResourceManager.GetString("BUTTON_MODIFICA", resourceCulture);
            }
        }
        
        public static string BUTTON_PRENOTA_PRESCRIZIONI_DM {
            get {
                return ResourceManager.GetString("BUTTON_PRENOTA_PRESCRIZIONI_DM", resourceCulture);
            }
        }
        
        public static string BUTTON_SALVA {
            get {
                return ResourceManager.GetString("BUTTON_SALVA", resourceCulture);
            }
        }
        
        public static string CARDIOLOGIA_MENU {
            get {
                return ResourceManager.GetString("CARDIOLOGIA_MENU", resourceCulture);
            }
        }
        
        public static string Cardiovascolare {
            get {
                return ResourceManager.GetString("Cardiovascolare", resourceCulture);
            }
        }
        
        public static string CENTRO_DI_RIFERIMENTO {
            get {
                return ResourceManager.GetString("CENTRO_DI_RIFERIMENTO", resourceCulture);
            }
        }
        
        public static string Cinque {
            get {
                return ResourceManager.GetString("Cinque", resourceCulture);
            }
        }
        
        public static string CLASSIFICAZIONI_SUPPLEMENTARI {
            get {
                return ResourceManager.GetString("CLASSIFICAZIONI_SUPPLEMENTARI", resourceCulture);
            }
        }
        
        public static string COD_ICD9CM {
            get {
                return ResourceManager.GetString("COD_ICD9CM", resourceCulture);
            }
        }
        
        public static string CODICE {
            get {
                return ResourceManager.GetString("CODICE", resourceCulture);
            }
        }
        
        public static string CODICE_ISP {
            get {
                return ResourceManager.GetString("CODICE_ISP", resourceCulture);
            }
        }
        
        public static string CODICEREGIONALE {
            get {
                return ResourceManager.GetString("CODICEREGIONALE", resourceCulture);
            }
        }
        
        public static string CODIFICAANAGRAFICA_IMPORTANTE {
            get {
                return ResourceManager.GetString("CODIFICAANAGRAFICA_IMPORTANTE", resourceCulture);
            }
        }
        
        public static string CODIFICAANAGRAFICA_MEDIO {
            get {
                return ResourceManager.GetString("CODIFICAANAGRAFICA_MEDIO", resourceCulture);
            }
        }
        
        public static string CODIFICAANAGRAFICA_NON_VALORIZZATO {
            get {
                return ResourceManager.GetString("CODIFICAANAGRAFICA_NON_VALORIZZATO", resourceCulture);
            }
        }
        
        public static string CODIFICAANAGRAFICA_NORMALE {
            get {
                return ResourceManager.GetString("CODIFICAANAGRAFICA_NORMALE", resourceCulture);
            }
        }
        
        public static string CODREG {
            get {
                return ResourceManager.GetString("CODREG", resourceCulture);
            }
        }
        
        public static string COMPLICANZA_CLASSIFICAZIONE_NORMALE {
            get {
                return ResourceManager.GetString("COMPLICANZA_CLASSIFICAZIONE_NORMALE", resourceCulture);
            }
        }
        
        public static string CONFERMA_ANNULLAMENTO_ESTRAZIONE {
            get {
                return ResourceManager.GetString("CONFERMA_ANNULLAMENTO_ESTRAZIONE", resourceCulture);
            }
        }
        
        public static string CONFIGURAZIONE {
            get {
                return ResourceManager.GetString("CONFIGURAZIONE", resourceCulture);
            }
        }
        
        public static string CONFIGURAZIONE_APPLICATIVO {
            get {
                return ResourceManager.GetString("CONFIGURAZIONE_APPLICATIVO", resourceCulture);
            }
        }
        
        public static string CONFIGURAZIONE_ESENZIONI {
            get {
                return ResourceManager.GetString("CONFIGURAZIONE_ESENZIONI", resourceCulture);
            }
        }
        
        public static string CONFIGURAZIONI {
            get {
                return ResourceManager.GetString("CONFIGURAZIONI", resourceCulture);
            }
        }
        
        public static string CONSULENZE_A_RICOVERATI_ALTRI_REPARTI {
            get {
                return ResourceManager.GetString("CONSULENZE_A_RICOVERATI_ALTRI_REPARTI", resourceCulture);
            }
        }
        
        public static string COSTOPERIODO {
            get {
                return ResourceManager.GetString("COSTOPERIODO", resourceCulture);
            }
        }
        
        public static string COUNTING_CARBOIDRATI {
            get {
                return ResourceManager.GetString("COUNTING_CARBOIDRATI", resourceCulture);
            }
        }
        
        public static string DASHBORD {
            get {
                return ResourceManager.GetString("DASHBORD", resourceCulture);
            }
        }
        
        public static string DATA_FINE {
            get {
                return ResourceManager.GetString("DATA_FINE", resourceCulture);
            }
        }
        
        public static string DATA_INIZIO {
            get {
                return ResourceManager.GetString("DATA_INIZIO", resourceCulture);
            }
        }
        
        public static string DATA_MANAGMENT {
            get {
                return ResourceManager.GetString("DATA_MANAGMENT", resourceCulture);
            }
        }
        
        public static string DATA_PREVISTA {
            get {
                return ResourceManager.GetString("DATA_PREVISTA", resourceCulture);
            }
        }
        
        public static string DATI_DEL_CENTRO {
            get {
                return ResourceManager.GetString("DATI_DEL_CENTRO", resourceCulture);
            }
        }
        
        public static string DATI_ORGANIZZATIVI_CENTRO_DIABETOLOGIA {
            get {
                return ResourceManager.GetString("DATI_ORGANIZZATIVI_CENTRO_DIABETOLOGIA", resourceCulture);
            }
        }
        
        public static string DAY_HOSPITAL {
            get {
                return ResourceManager.GetString("DAY_HOSPITAL", resourceCulture);
            }
        }
        
        public static string Decesso {
            get {
                return ResourceManager.GetString("Decesso", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_INFORMAZIONI_CENTRO {
            get {
                return ResourceManager.GetString("DESCRIPTION_INFORMAZIONI_CENTRO", resourceCulture);
            }
        }
        
        public static string DESCRIPTION_LAYOUT_TESTO {
            get {
                return ResourceManager.GetString("DESCRIPTION_LAYOUT_TESTO", resourceCulture);
            }
        }
        
        public static string DESCRIZIONE {
            get {
                return ResourceManager.GetString("DESCRIZIONE", resourceCulture);
            }
        }
        
        public static string DESCRIZIONE_ORIGINALE {
            get {
                return ResourceManager.GetString("DESCRIZIONE_ORIGINALE", resourceCulture);
            }
        }
        
        public static string DESCRORIGINALE {
            get {
                return ResourceManager.GetString("DESCRORIGINALE", resourceCulture);
            }
        }
        
        public static string DIABETE_E_GRAVIDANZA {
            get {
                return ResourceManager.GetString("DIABETE_E_GRAVIDANZA", resourceCulture);
            }
        }
        
        public static string DIABETE_TIPO_1 {
            get {
                return ResourceManager.GetString("DIABETE_TIPO_1", resourceCulture);
            }
        }
        
        public static string DIALOGO_DI_CONFERMA {
            get {
                return ResourceManager.GetString("DIALOGO_DI_CONFERMA", resourceCulture);
            }
        }
        
        public static string DIETISTA {
            get {
                return ResourceManager.GetString("DIETISTA", resourceCulture);
            }
        }
        
        public static string DIMENSIONE_TESTI {
            get {
                return ResourceManager.GetString("DIMENSIONE_TESTI", resourceCulture);
            }
        }
        
        public static string DISFUNZIONE_ERETTILE {
            get {
                return ResourceManager.GetString("DISFUNZIONE_ERETTILE", resourceCulture);
            }
        }
        
        public static string DM_SELEZIONA_PAZIENTE {
            get {
                return ResourceManager.GetString("DM_SELEZIONA_PAZIENTE", resourceCulture);
            }
        }
        
        public static string DOCUMENTI {
            get {
                return ResourceManager.GetString("DOCUMENTI", resourceCulture);
            }
        }
        
        public static string Due {
            get {
                return ResourceManager.GetString("Due", resourceCulture);
            }
        }
        
        public static string DW_CHAT {
            get {
                return ResourceManager.GetString("DW_CHAT", resourceCulture);
            }
        }
        
        public static string DW_CHAT_TOOLTIP {
            get {
                return ResourceManager.GetString("DW_CHAT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string ELIMINA {
            get {
                return ResourceManager.GetString("ELIMINA", resourceCulture);
            }
        }
        
        public static string ELIMINA_ASSOCIAZIONE {
            get {
                return ResourceManager.GetString("ELIMINA_ASSOCIAZIONE", resourceCulture);
            }
        }
        
        public static string ENTRAMBI {
            get {
                return ResourceManager.GetString("ENTRAMBI", resourceCulture);
            }
        }
        
        public static string Errore {
            get {
                return ResourceManager.GetString("Errore", resourceCulture);
            }
        }
        
        public static string ESAME_ASSOCIATO_A {
            get {
                return ResourceManager.GetString("ESAME_ASSOCIATO_A", resourceCulture);
            }
        }
        
        public static string ESAMI {
            get {
                return ResourceManager.GetString("ESAMI", resourceCulture);
            }
        }
        
        public static string ESAMI_IMPOSAZIONI {
            get {
                return ResourceManager.GetString("ESAMI_IMPOSAZIONI", resourceCulture);
            }
        }
        
        public static string ESAMI_STRUMENTALI {
            get {
                return ResourceManager.GetString("ESAMI_STRUMENTALI", resourceCulture);
            }
        }
        
        public static string ESEGUI_IL_LOGOUT {
            get {
                return ResourceManager.GetString("ESEGUI_IL_LOGOUT", resourceCulture);
            }
        }
        
        public static string ETEROZIGOTEF {
            get {
                return ResourceManager.GetString("ETEROZIGOTEF", resourceCulture);
            }
        }
        
        public static string ETEROZIGOTEM {
            get {
                return ResourceManager.GetString("ETEROZIGOTEM", resourceCulture);
            }
        }
        
        public static string EVENTI {
            get {
                return ResourceManager.GetString("EVENTI", resourceCulture);
            }
        }
        
        public static string EXTRA_LARGE {
            get {
                return ResourceManager.GetString("EXTRA_LARGE", resourceCulture);
            }
        }
        
        public static string FARMACI {
            get {
                return ResourceManager.GetString("FARMACI", resourceCulture);
            }
        }
        
        public static string FOGLIO_LAVORO {
            get {
                return ResourceManager.GetString("FOGLIO_LAVORO", resourceCulture);
            }
        }
        
        public static string FOGLIO_LAVORO_TOOLTIP {
            get {
                return ResourceManager.GetString("FOGLIO_LAVORO_TOOLTIP", resourceCulture);
            }
        }
        
        public static string FOLLOWUP {
            get {
                return ResourceManager.GetString("FOLLOWUP", resourceCulture);
            }
        }
        
        public static string FORMATO {
            get {
                return ResourceManager.GetString("FORMATO", resourceCulture);
            }
        }
        
        public static string GESTIONE_ASSOCIAZIONE {
            get {
                return ResourceManager.GetString("GESTIONE_ASSOCIAZIONE", resourceCulture);
            }
        }
        
        public static string GESTIONE_EVENTI {
            get {
                return ResourceManager.GetString("GESTIONE_EVENTI", resourceCulture);
            }
        }
        
        public static string GESTIONE_PROFILI {
            get {
                return ResourceManager.GetString("GESTIONE_PROFILI", resourceCulture);
            }
        }
        
        public static string GESTIONE_TIPOLOGIE {
            get {
                return ResourceManager.GetString("GESTIONE_TIPOLOGIE", resourceCulture);
            }
        }
        
        public static string GESTISCI_DOCUMENTO_PRIVACY {
            get {
                return ResourceManager.GetString("GESTISCI_DOCUMENTO_PRIVACY", resourceCulture);
            }
        }
        
        public static string GESTISCI_ESAMI {
            get {
                return ResourceManager.GetString("GESTISCI_ESAMI", resourceCulture);
            }
        }
        
        public static string GESTISCI_INTESTAZIONE_CENTRO {
            get {
                return ResourceManager.GetString("GESTISCI_INTESTAZIONE_CENTRO", resourceCulture);
            }
        }
        
        public static string Giorno {
            get {
                return ResourceManager.GetString("Giorno", resourceCulture);
            }
        }
        
        public static string Giorno_Notte {
            get {
                return ResourceManager.GetString("Giorno_Notte", resourceCulture);
            }
        }
        
        public static string GLICEMICO {
            get {
                return ResourceManager.GetString("GLICEMICO", resourceCulture);
            }
        }
        
        public static string Glucagone {
            get {
                return ResourceManager.GetString("Glucagone", resourceCulture);
            }
        }
        
        public static string Glucosio_EV {
            get {
                return ResourceManager.GetString("Glucosio_EV", resourceCulture);
            }
        }
        
        public static string Glucosio_OS {
            get {
                return ResourceManager.GetString("Glucosio_OS", resourceCulture);
            }
        }
        
        public static string GRUPPI_DIABETE_1 {
            get {
                return ResourceManager.GetString("GRUPPI_DIABETE_1", resourceCulture);
            }
        }
        
        public static string GRUPPI_EDUCATIVI_DUE_AL_MESE {
            get {
                return ResourceManager.GetString("GRUPPI_EDUCATIVI_DUE_AL_MESE", resourceCulture);
            }
        }
        
        public static string GRUPPO_DIABETE_2 {
            get {
                return ResourceManager.GetString("GRUPPO_DIABETE_2", resourceCulture);
            }
        }
        
        public static string HEADER_CODICE_ICD9CM {
            get {
                return ResourceManager.GetString("HEADER_CODICE_ICD9CM", resourceCulture);
            }
        }
        
        public static string IMMAGINE {
            get {
                return ResourceManager.GetString("IMMAGINE", resourceCulture);
            }
        }
        
        public static string IMPORTA_ICD9CM {
            get {
                return ResourceManager.GetString("IMPORTA_ICD9CM", resourceCulture);
            }
        }
        
        public static string IMPOSTAZIONI {
            get {
                return ResourceManager.GetString("IMPOSTAZIONI", resourceCulture);
            }
        }
        
        public static string IN_CASO_AFFERMATIVO_SPECIFICARE {
            get {
                return ResourceManager.GetString("IN_CASO_AFFERMATIVO_SPECIFICARE", resourceCulture);
            }
        }
        
        public static string INFERMIERISTICO {
            get {
                return ResourceManager.GetString("INFERMIERISTICO", resourceCulture);
            }
        }
        
        public static string Informazione {
            get {
                return ResourceManager.GetString("Informazione", resourceCulture);
            }
        }
        
        public static string INFORMAZIONI_CENTRO_TITLE {
            get {
                return ResourceManager.GetString("INFORMAZIONI_CENTRO_TITLE", resourceCulture);
            }
        }
        
        public static string INTERVENTI {
            get {
                return ResourceManager.GetString("INTERVENTI", resourceCulture);
            }
        }
        
        public static string INTESTAZIONI {
            get {
                return ResourceManager.GetString("INTESTAZIONI", resourceCulture);
            }
        }
        
        public static string INVIA_FEEDBACK {
            get {
                return ResourceManager.GetString("INVIA_FEEDBACK", resourceCulture);
            }
        }
        
        public static string INVIO_FEEDBACK {
            get {
                return ResourceManager.GetString("INVIO_FEEDBACK", resourceCulture);
            }
        }
        
        public static string LABEL_COMUNE {
            get {
                return ResourceManager.GetString("LABEL_COMUNE", resourceCulture);
            }
        }
        
        public static string LABEL_DESCRIZIONE_CENTRO {
            get {
                return ResourceManager.GetString("LABEL_DESCRIZIONE_CENTRO", resourceCulture);
            }
        }
        
        public static string LANLETRA_MESSAGE_3 {
            get {
                return ResourceManager.GetString("LANLETRA_MESSAGE_3", resourceCulture);
            }
        }
        
        public static string LANLETRA_MESSAGE_4 {
            get {
                return ResourceManager.GetString("LANLETRA_MESSAGE_4", resourceCulture);
            }
        }
        
        public static string LANLETRA_MESSAGE_5 {
            get {
                return ResourceManager.GetString("LANLETRA_MESSAGE_5", resourceCulture);
            }
        }
        
        public static string LARGE {
            get {
                return ResourceManager.GetString("LARGE", resourceCulture);
            }
        }
        
        public static string LEGGERO {
            get {
                return ResourceManager.GetString("LEGGERO", resourceCulture);
            }
        }
        
        public static string LISTA_CENTRI {
            get {
                return ResourceManager.GetString("LISTA_CENTRI", resourceCulture);
            }
        }
        
        public static string LISTA_CLASSIFICAZIONI {
            get {
                return ResourceManager.GetString("LISTA_CLASSIFICAZIONI", resourceCulture);
            }
        }
        
        public static string LISTA_ESAMI_STRUMENTALI {
            get {
                return ResourceManager.GetString("LISTA_ESAMI_STRUMENTALI", resourceCulture);
            }
        }
        
        public static string LISTA_IMPOSTAZIONI {
            get {
                return ResourceManager.GetString("LISTA_IMPOSTAZIONI", resourceCulture);
            }
        }
        
        public static string LISTA_SCHEDE {
            get {
                return ResourceManager.GetString("LISTA_SCHEDE", resourceCulture);
            }
        }
        
        public static string LOGOUT {
            get {
                return ResourceManager.GetString("LOGOUT", resourceCulture);
            }
        }
        
        public static string Mai {
            get {
                return ResourceManager.GetString("Mai", resourceCulture);
            }
        }
        
        public static string MALATTIE_E_TRAUMI {
            get {
                return ResourceManager.GetString("MALATTIE_E_TRAUMI", resourceCulture);
            }
        }
        
        public static string MANUALE {
            get {
                return ResourceManager.GetString("MANUALE", resourceCulture);
            }
        }
        
        public static string MDP_CHAT {
            get {
                return ResourceManager.GetString("MDP_CHAT", resourceCulture);
            }
        }
        
        public static string MDP_CHAT_TOOLTIP {
            get {
                return ResourceManager.GetString("MDP_CHAT_TOOLTIP", resourceCulture);
            }
        }
        
        public static string MDP_PAZIENTI_MONITORAGGIO {
            get {
                return ResourceManager.GetString("MDP_PAZIENTI_MONITORAGGIO", resourceCulture);
            }
        }
        
        public static string MEDI {
            get {
                return ResourceManager.GetString("MEDI", resourceCulture);
            }
        }
        
        public static string MEDICO {
            get {
                return ResourceManager.GetString("MEDICO", resourceCulture);
            }
        }
        
        public static string MESSAGE_TITLE_ELIMINAZIONE {
            get {
                return ResourceManager.GetString("MESSAGE_TITLE_ELIMINAZIONE", resourceCulture);
            }
        }
        
        public static string MODIFICA_PAZIENTE {
            get {
                return ResourceManager.GetString("MODIFICA_PAZIENTE", resourceCulture);
            }
        }
        
        public static string MODIFICA_UTENTE {
            get {
                return ResourceManager.GetString("MODIFICA_UTENTE", resourceCulture);
            }
        }
        
        public static string NEFROPATIA {
            get {
                return ResourceManager.GetString("NEFROPATIA", resourceCulture);
            }
        }
        
        public static string NESSUN_DATO_DA_STAMPARE {
            get {
                return ResourceManager.GetString("NESSUN_DATO_DA_STAMPARE", resourceCulture);
            }
        }
        
        public static string NESSUN_ESAME_PRESENTE {
            get {
                return ResourceManager.GetString("NESSUN_ESAME_PRESENTE", resourceCulture);
            }
        }
        
        public static string NESSUNA_CLASSIFICAZIONE_PRESENTE {
            get {
                return ResourceManager.GetString("NESSUNA_CLASSIFICAZIONE_PRESENTE", resourceCulture);
            }
        }
        
        public static string Nessuna_Sequela {
            get {
                return ResourceManager.GetString("Nessuna_Sequela", resourceCulture);
            }
        }
        
        public static string NESSUNO {
            get {
                return ResourceManager.GetString("NESSUNO", resourceCulture);
            }
        }
        
        public static string Neurologica {
            get {
                return ResourceManager.GetString("Neurologica", resourceCulture);
            }
        }
        
        public static string NEUROPATIA {
            get {
                return ResourceManager.GetString("NEUROPATIA", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NOME {
            get {
                return ResourceManager.GetString("NOME", resourceCulture);
            }
        }
        
        public static string NON_VALORIZZATO {
            get {
                return ResourceManager.GetString("NON_VALORIZZATO", resourceCulture);
            }
        }
        
        public static string NORMALE {
            get {
                return ResourceManager.GetString("NORMALE", resourceCulture);
            }
        }
        
        public static string NOTA_DEL_PAZIENTE {
            get {
                return ResourceManager.GetString("NOTA_DEL_PAZIENTE", resourceCulture);
            }
        }
        
        public static string NOTIFY_TEXT_CLASSIFICAZIONE_IN_USO {
            get {
                return ResourceManager.GetString("NOTIFY_TEXT_CLASSIFICAZIONE_IN_USO", resourceCulture);
            }
        }
        
        public static string NOTIFY_TEXT_CONFIRM_LOGOUT {
            get {
                return ResourceManager.GetString("NOTIFY_TEXT_CONFIRM_LOGOUT", resourceCulture);
            }
        }
        
        public static string NOTIFY_TITLE_CONFIGURAZIONI {
            get {
                return ResourceManager.GetString("NOTIFY_TITLE_CONFIGURAZIONI", resourceCulture);
            }
        }
        
        public static string NOTIFY_TITLE_GESTIONE_CLASSIFICAZIONI {
            get {
                return ResourceManager.GetString("NOTIFY_TITLE_GESTIONE_CLASSIFICAZIONI", resourceCulture);
            }
        }
        
        public static string Notte {
            get {
                return ResourceManager.GetString("Notte", resourceCulture);
            }
        }
        
        public static string NUMERO {
            get {
                return ResourceManager.GetString("NUMERO", resourceCulture);
            }
        }
        
        public static string NUMERO_ABITANTI_TERRITORIO_DEL_CENTRO {
            get {
                return ResourceManager.GetString("NUMERO_ABITANTI_TERRITORIO_DEL_CENTRO", resourceCulture);
            }
        }
        
        public static string NUMERO_DI_SEDI_DELLA_STRUTTURA {
            get {
                return ResourceManager.GetString("NUMERO_DI_SEDI_DELLA_STRUTTURA", resourceCulture);
            }
        }
        
        public static string NUMERO_INFERMIERI_DIABETOLOGIA {
            get {
                return ResourceManager.GetString("NUMERO_INFERMIERI_DIABETOLOGIA", resourceCulture);
            }
        }
        
        public static string NUMERO_INFERMIERI_PARZIALMENTE_DIABETOLOGIA {
            get {
                return ResourceManager.GetString("NUMERO_INFERMIERI_PARZIALMENTE_DIABETOLOGIA", resourceCulture);
            }
        }
        
        public static string NUMERO_MELVETRA_RAPPORTO_LAVORATIVO_DIVERSO {
            get {
                return ResourceManager.GetString("NUMERO_MELVETRA_RAPPORTO_LAVORATIVO_DIVERSO", resourceCulture);
            }
        }
        
        public static string NUMERO_MELVETRA_SPECIALISTI_TERRITORIALI {
            get {
                return ResourceManager.GetString("NUMERO_MELVETRA_SPECIALISTI_TERRITORIALI", resourceCulture);
            }
        }
        
        public static string NUMERO_MELVETRA_TEMPO_PARZIALE {
            get {
                return ResourceManager.GetString("NUMERO_MELVETRA_TEMPO_PARZIALE", resourceCulture);
            }
        }
        
        public static string NUMERO_MELVETRA_TEMPO_PIENO {
            get {
                return ResourceManager.GetString("NUMERO_MELVETRA_TEMPO_PIENO", resourceCulture);
            }
        }
        
        public static string NUMERO_ORE_SETTIMANALI_ATTIVITA_DIABETOLOGICA {
            get {
                return ResourceManager.GetString("NUMERO_ORE_SETTIMANALI_ATTIVITA_DIABETOLOGICA", resourceCulture);
            }
        }
        
        public static string OMOZIGOTE {
            get {
                return ResourceManager.GetString("OMOZIGOTE", resourceCulture);
            }
        }
        
        public static string OPZIONI_DI_STAMPA {
            get {
                return ResourceManager.GetString("OPZIONI_DI_STAMPA", resourceCulture);
            }
        }
        
        public static string ORDINAMENTO {
            get {
                return ResourceManager.GetString("ORDINAMENTO", resourceCulture);
            }
        }
        
        public static string Parzialmente_Sintomatica {
            get {
                return ResourceManager.GetString("Parzialmente_Sintomatica", resourceCulture);
            }
        }
        
        public static string PATOLOGICO {
            get {
                return ResourceManager.GetString("PATOLOGICO", resourceCulture);
            }
        }
        
        public static string PAZIENTI {
            get {
                return ResourceManager.GetString("PAZIENTI", resourceCulture);
            }
        }
        
        public static string PAZIENTI_CON_ALERT {
            get {
                return ResourceManager.GetString("PAZIENTI_CON_ALERT", resourceCulture);
            }
        }
        
        public static string PAZIENTI_TELEMEDICINA {
            get {
                return ResourceManager.GetString("PAZIENTI_TELEMEDICINA", resourceCulture);
            }
        }
        
        public static string PEDIATRIA {
            get {
                return ResourceManager.GetString("PEDIATRIA", resourceCulture);
            }
        }
        
        public static string PERCORSO_DEL_FILE {
            get {
                return ResourceManager.GetString("PERCORSO_DEL_FILE", resourceCulture);
            }
        }
        
        public static string PERSONA_O_INIEZIONE {
            get {
                return ResourceManager.GetString("PERSONA_O_INIEZIONE", resourceCulture);
            }
        }
        
        public static string PERSONALE {
            get {
                return ResourceManager.GetString("PERSONALE", resourceCulture);
            }
        }
        
        public static string PESANTE {
            get {
                return ResourceManager.GetString("PESANTE", resourceCulture);
            }
        }
        
        public static string PIANO_TERAPEUTICO {
            get {
                return ResourceManager.GetString("PIANO_TERAPEUTICO", resourceCulture);
            }
        }
        
        public static string PIANO_TERAPEUTICO_IMPOSTAZIONI_ACCOUNT {
            get {
                return ResourceManager.GetString("PIANO_TERAPEUTICO_IMPOSTAZIONI_ACCOUNT", resourceCulture);
            }
        }
        
        public static string PICCOLI {
            get {
                return ResourceManager.GetString("PICCOLI", resourceCulture);
            }
        }
        
        public static string PIEDE {
            get {
                return ResourceManager.GetString("PIEDE", resourceCulture);
            }
        }
        
        public static string PODOLOGO {
            get {
                return ResourceManager.GetString("PODOLOGO", resourceCulture);
            }
        }
        
        public static string POSTI_LETTO_ALTRE_STRUTTURE_NON_EXCL_PER_DIABETICI {
            get {
                return ResourceManager.GetString("POSTI_LETTO_ALTRE_STRUTTURE_NON_EXCL_PER_DIABETICI", resourceCulture);
            }
        }
        
        public static string POSTI_LETTO_STRUTTURA_AL_DIABETICO {
            get {
                return ResourceManager.GetString("POSTI_LETTO_STRUTTURA_AL_DIABETICO", resourceCulture);
            }
        }
        
        public static string PREZZO {
            get {
                return ResourceManager.GetString("PREZZO", resourceCulture);
            }
        }
        
        public static string PROGRESSO_ESPORTAZIONE {
            get {
                return ResourceManager.GetString("PROGRESSO_ESPORTAZIONE", resourceCulture);
            }
        }
        
        public static string PROMEMORIA {
            get {
                return ResourceManager.GetString("PROMEMORIA", resourceCulture);
            }
        }
        
        public static string PRONTOSOCCORSO_RICOVERO_118 {
            get {
                return ResourceManager.GetString("PRONTOSOCCORSO_RICOVERO_118", resourceCulture);
            }
        }
        
        public static string PSICOLOGO {
            get {
                return ResourceManager.GetString("PSICOLOGO", resourceCulture);
            }
        }
        
        public static string QUANTE_ORE_SETT_DIABETOLOGIA {
            get {
                return ResourceManager.GetString("QUANTE_ORE_SETT_DIABETOLOGIA", resourceCulture);
            }
        }
        
        public static string QUANTI_GIORNI_SETT_DIABETOLOGIA {
            get {
                return ResourceManager.GetString("QUANTI_GIORNI_SETT_DIABETOLOGIA", resourceCulture);
            }
        }
        
        public static string Quattro {
            get {
                return ResourceManager.GetString("Quattro", resourceCulture);
            }
        }
        
        public static string QUESTIONARIO {
            get {
                return ResourceManager.GetString("QUESTIONARIO", resourceCulture);
            }
        }
        
        public static string RETINOPATIA {
            get {
                return ResourceManager.GetString("RETINOPATIA", resourceCulture);
            }
        }
        
        public static string RICERCA {
            get {
                return ResourceManager.GetString("RICERCA", resourceCulture);
            }
        }
        
        public static string RICETTA_DEMA {
            get {
                return ResourceManager.GetString("RICETTA_DEMA", resourceCulture);
            }
        }
        
        public static string RICETTA_DEMATERIALIZZATA {
            get {
                return ResourceManager.GetString("RICETTA_DEMATERIALIZZATA", resourceCulture);
            }
        }
        
        public static string RICETTE_DA_PRESCRIVERE {
            get {
                return ResourceManager.GetString("RICETTE_DA_PRESCRIVERE", resourceCulture);
            }
        }
        
        public static string Ricovero_118 {
            get {
                return ResourceManager.GetString("Ricovero_118", resourceCulture);
            }
        }
        
        public static string S1 {
            get {
                return ResourceManager.GetString("S1", resourceCulture);
            }
        }
        
        public static string S10 {
            get {
                return ResourceManager.GetString("S10", resourceCulture);
            }
        }
        
        public static string S100 {
            get {
                return ResourceManager.GetString("S100", resourceCulture);
            }
        }
        
        public static string S101 {
            get {
                return ResourceManager.GetString("S101", resourceCulture);
            }
        }
        
        public static string S102 {
            get {
                return ResourceManager.GetString("S102", resourceCulture);
            }
        }
        
        public static string S103 {
            get {
                return ResourceManager.GetString("S103", resourceCulture);
            }
        }
        
        public static string S104 {
            get {
                return ResourceManager.GetString("S104", resourceCulture);
            }
        }
        
        public static string S105 {
            get {
                return ResourceManager.GetString("S105", resourceCulture);
            }
        }
        
        public static string S106 {
            get {
                return ResourceManager.GetString("S106", resourceCulture);
            }
        }
        
        public static string S107 {
            get {
                return ResourceManager.GetString("S107", resourceCulture);
            }
        }
        
        public static string S108 {
            get {
                return ResourceManager.GetString("S108", resourceCulture);
            }
        }
        
        public static string S109 {
            get {
                return ResourceManager.GetString("S109", resourceCulture);
            }
        }
        
        public static string S11 {
            get {
                return ResourceManager.GetString("S11", resourceCulture);
            }
        }
        
        public static string S110 {
            get {
                return ResourceManager.GetString("S110", resourceCulture);
            }
        }
        
        public static string S111 {
            get {
                return ResourceManager.GetString("S111", resourceCulture);
            }
        }
        
        public static string S112 {
            get {
                return ResourceManager.GetString("S112", resourceCulture);
            }
        }
        
        public static string S113 {
            get {
                return ResourceManager.GetString("S113", resourceCulture);
            }
        }
        
        public static string S114 {
            get {
                return ResourceManager.GetString("S114", resourceCulture);
            }
        }
        
        public static string S115 {
            get {
                return ResourceManager.GetString("S115", resourceCulture);
            }
        }
        
        public static string S116 {
            get {
                return ResourceManager.GetString("S116", resourceCulture);
            }
        }
        
        public static string S117 {
            get {
                return ResourceManager.GetString("S117", resourceCulture);
            }
        }
        
        public static string S118 {
            get {
                return ResourceManager.GetString("S118", resourceCulture);
            }
        }
        
        public static string S119 {
            get {
                return ResourceManager.GetString("S119", resourceCulture);
            }
        }
        
        public static string S12 {
            get {
                return ResourceManager.GetString("S12", resourceCulture);
            }
        }
        
        public static string S120 {
            get {
                return ResourceManager.GetString("S120", resourceCulture);
            }
        }
        
        public static string S121 {
            get {
                return ResourceManager.GetString("S121", resourceCulture);
            }
        }
        
        public static string S122 {
            get {
                return ResourceManager.GetString("S122", resourceCulture);
            }
        }
        
        public static string S123 {
            get {
                return ResourceManager.GetString("S123", resourceCulture);
            }
        }
        
        public static string S124 {
            get {
                return ResourceManager.GetString("S124", resourceCulture);
            }
        }
        
        public static string S125 {
            get {
                return ResourceManager.GetString("S125", resourceCulture);
            }
        }
        
        public static string S126 {
            get {
                return ResourceManager.GetString("S126", resourceCulture);
            }
        }
        
        public static string S127 {
            get {
                return ResourceManager.GetString("S127", resourceCulture);
            }
        }
        
        public static string S128 {
            get {
                return ResourceManager.GetString("S128", resourceCulture);
            }
        }
        
        public static string S129 {
            get {
                return ResourceManager.GetString("S129", resourceCulture);
            }
        }
        
        public static string S13 {
            get {
                return ResourceManager.GetString("S13", resourceCulture);
            }
        }
        
        public static string S130 {
            get {
                return ResourceManager.GetString("S130", resourceCulture);
            }
        }
        
        public static string S131 {
            get {
                return ResourceManager.GetString("S131", resourceCulture);
            }
        }
        
        public static string S132 {
            get {
                return ResourceManager.GetString("S132", resourceCulture);
            }
        }
        
        public static string S133 {
            get {
                return ResourceManager.GetString("S133", resourceCulture);
            }
        }
        
        public static string S134 {
            get {
                return ResourceManager.GetString("S134", resourceCulture);
            }
        }
        
        public static string S135 {
            get {
                return ResourceManager.GetString("S135", resourceCulture);
            }
        }
        
        public static string S136 {
            get {
                return ResourceManager.GetString("S136", resourceCulture);
            }
        }
        
        public static string S137 {
            get {
                return ResourceManager.GetString("S137", resourceCulture);
            }
        }
        
        public static string S138 {
            get {
                return ResourceManager.GetString("S138", resourceCulture);
            }
        }
        
        public static string S139 {
            get {
                return ResourceManager.GetString("S139", resourceCulture);
            }
        }
        
        public static string S14 {
            get {
                return ResourceManager.GetString("S14", resourceCulture);
            }
        }
        
        public static string S140 {
            get {
                return ResourceManager.GetString("S140", resourceCulture);
            }
        }
        
        public static string S141 {
            get {
                return ResourceManager.GetString("S141", resourceCulture);
            }
        }
        
        public static string S142 {
            get {
                return ResourceManager.GetString("S142", resourceCulture);
            }
        }
        
        public static string S143 {
            get {
                return ResourceManager.GetString("S143", resourceCulture);
            }
        }
        
        public static string S144 {
            get {
                return ResourceManager.GetString("S144", resourceCulture);
            }
        }
        
        public static string S145 {
            get {
                return ResourceManager.GetString("S145", resourceCulture);
            }
        }
        
        public static string S146 {
            get {
                return ResourceManager.GetString("S146", resourceCulture);
            }
        }
        
        public static string S147 {
            get {
                return ResourceManager.GetString("S147", resourceCulture);
            }
        }
        
        public static string S148 {
            get {
                return ResourceManager.GetString("S148", resourceCulture);
            }
        }
        
        public static string S149 {
            get {
                return ResourceManager.GetString("S149", resourceCulture);
            }
        }
        
        public static string S15 {
            get {
                return ResourceManager.GetString("S15", resourceCulture);
            }
        }
        
        public static string S150 {
            get {
                return ResourceManager.GetString("S150", resourceCulture);
            }
        }
        
        public static string S151 {
            get {
                return ResourceManager.GetString("S151", resourceCulture);
            }
        }
        
        public static string S152 {
            get {
                return ResourceManager.GetString("S152", resourceCulture);
            }
        }
        
        public static string S153 {
            get {
                return ResourceManager.GetString("S153", resourceCulture);
            }
        }
        
        public static string S154 {
            get {
                return ResourceManager.GetString("S154", resourceCulture);
            }
        }
        
        public static string S155 {
            get {
                return ResourceManager.GetString("S155", resourceCulture);
            }
        }
        
        public static string S156 {
            get {
                return ResourceManager.GetString("S156", resourceCulture);
            }
        }
        
        public static string S157 {
            get {
                return ResourceManager.GetString("S157", resourceCulture);
            }
        }
        
        public static string S158 {
            get {
                return ResourceManager.GetString("S158", resourceCulture);
            }
        }
        
        public static string S159 {
            get {
                return ResourceManager.GetString("S159", resourceCulture);
            }
        }
        
        public static string S16 {
            get {
                return ResourceManager.GetString("S16", resourceCulture);
            }
        }
        
        public static string S160 {
            get {
                return ResourceManager.GetString("S160", resourceCulture);
            }
        }
        
        public static string S161 {
            get {
                return ResourceManager.GetString("S161", resourceCulture);
            }
        }
        
        public static string S162 {
            get {
                return ResourceManager.GetString("S162", resourceCulture);
            }
        }
        
        public static string S163 {
            get {
                return ResourceManager.GetString("S163", resourceCulture);
            }
        }
        
        public static string S164 {
            get {
                return ResourceManager.GetString("S164", resourceCulture);
            }
        }
        
        public static string S165 {
            get {
                return ResourceManager.GetString("S165", resourceCulture);
            }
        }
        
        public static string S166 {
            get {
                return ResourceManager.GetString("S166", resourceCulture);
            }
        }
        
        public static string S167 {
            get {
                return ResourceManager.GetString("S167", resourceCulture);
            }
        }
        
        public static string S168 {
            get {
                return ResourceManager.GetString("S168", resourceCulture);
            }
        }
        
        public static string S17 {
            get {
                return ResourceManager.GetString("S17", resourceCulture);
            }
        }
        
        public static string S18 {
            get {
                return ResourceManager.GetString("S18", resourceCulture);
            }
        }
        
        public static string S19 {
            get {
                return ResourceManager.GetString("S19", resourceCulture);
            }
        }
        
        public static string S2 {
            get {
                return ResourceManager.GetString("S2", resourceCulture);
            }
        }
        
        public static string S20 {
            get {
                return ResourceManager.GetString("S20", resourceCulture);
            }
        }
        
        public static string S21 {
            get {
                return ResourceManager.GetString("S21", resourceCulture);
            }
        }
        
        public static string S22 {
            get {
                return ResourceManager.GetString("S22", resourceCulture);
            }
        }
        
        public static string S23 {
            get {
                return ResourceManager.GetString("S23", resourceCulture);
            }
        }
        
        public static string S24 {
            get {
                return ResourceManager.GetString("S24", resourceCulture);
            }
        }
        
        public static string S25 {
            get {
                return ResourceManager.GetString("S25", resourceCulture);
            }
        }
        
        public static string S26 {
            get {
                return ResourceManager.GetString("S26", resourceCulture);
            }
        }
        
        public static string S27 {
            get {
                return ResourceManager.GetString("S27", resourceCulture);
            }
        }
        
        public static string S28 {
            get {
                return ResourceManager.GetString("S28", resourceCulture);
            }
        }
        
        public static string S29 {
            get {
                return ResourceManager.GetString("S29", resourceCulture);
            }
        }
        
        public static string S3 {
            get {
                return ResourceManager.GetString("S3", resourceCulture);
            }
        }
        
        public static string S30 {
            get {
                return ResourceManager.GetString("S30", resourceCulture);
            }
        }
        
        public static string S31 {
            get {
                return ResourceManager.GetString("S31", resourceCulture);
            }
        }
        
        public static string S32 {
            get {
                return ResourceManager.GetString("S32", resourceCulture);
            }
        }
        
        public static string S33 {
            get {
                return ResourceManager.GetString("S33", resourceCulture);
            }
        }
        
        public static string S34 {
            get {
                return ResourceManager.GetString("S34", resourceCulture);
            }
        }
        
        public static string S35 {
            get {
                return ResourceManager.GetString("S35", resourceCulture);
            }
        }
        
        public static string S36 {
            get {
                return ResourceManager.GetString("S36", resourceCulture);
            }
        }
        
        public static string S37 {
            get {
                return ResourceManager.GetString("S37", resourceCulture);
            }
        }
        
        public static string S38 {
            get {
                return ResourceManager.GetString("S38", resourceCulture);
            }
        }
        
        public static string S39 {
            get {
                return ResourceManager.GetString("S39", resourceCulture);
            }
        }
        
        public static string S4 {
            get {
                return ResourceManager.GetString("S4", resourceCulture);
            }
        }
        
        public static string S40 {
            get {
                return ResourceManager.GetString("S40", resourceCulture);
            }
        }
        
        public static string S41 {
            get {
                return ResourceManager.GetString("S41", resourceCulture);
            }
        }
        
        public static string S42 {
            get {
                return ResourceManager.GetString("S42", resourceCulture);
            }
        }
        
        public static string S43 {
            get {
                return ResourceManager.GetString("S43", resourceCulture);
            }
        }
        
        public static string S44 {
            get {
                return ResourceManager.GetString("S44", resourceCulture);
            }
        }
        
        public static string S45 {
            get {
                return ResourceManager.GetString("S45", resourceCulture);
            }
        }
        
        public static string S46 {
            get {
                return ResourceManager.GetString("S46", resourceCulture);
            }
        }
        
        public static string S47 {
            get {
                return ResourceManager.GetString("S47", resourceCulture);
            }
        }
        
        public static string S48 {
            get {
                return ResourceManager.GetString("S48", resourceCulture);
            }
        }
        
        public static string S49 {
            get {
                return ResourceManager.GetString("S49", resourceCulture);
            }
        }
        
        public static string S5 {
            get {
                return ResourceManager.GetString("S5", resourceCulture);
            }
        }
        
        public static string S50 {
            get {
                return ResourceManager.GetString("S50", resourceCulture);
            }
        }
        
        public static string S51 {
            get {
                return ResourceManager.GetString("S51", resourceCulture);
            }
        }
        
        public static string S52 {
            get {
                return ResourceManager.GetString("S52", resourceCulture);
            }
        }
        
        public static string S53 {
            get {
                return ResourceManager.GetString("S53", resourceCulture);
            }
        }
        
        public static string S54 {
            get {
                return ResourceManager.GetString("S54", resourceCulture);
            }
        }
        
        public static string S55 {
            get {
                return ResourceManager.GetString("S55", resourceCulture);
            }
        }
        
        public static string S56 {
            get {
                return ResourceManager.GetString("S56", resourceCulture);
            }
        }
        
        public static string S57 {
            get {
                return ResourceManager.GetString("S57", resourceCulture);
            }
        }
        
        public static string S58 {
            get {
                return ResourceManager.GetString("S58", resourceCulture);
            }
        }
        
        public static string S59 {
            get {
                return ResourceManager.GetString("S59", resourceCulture);
            }
        }
        
        public static string S6 {
            get {
                return ResourceManager.GetString("S6", resourceCulture);
            }
        }
        
        public static string S60 {
            get {
                return ResourceManager.GetString("S60", resourceCulture);
            }
        }
        
        public static string S61 {
            get {
                return ResourceManager.GetString("S61", resourceCulture);
            }
        }
        
        public static string S62 {
            get {
                return ResourceManager.GetString("S62", resourceCulture);
            }
        }
        
        public static string S63 {
            get {
                return ResourceManager.GetString("S63", resourceCulture);
            }
        }
        
        public static string S64 {
            get {
                return ResourceManager.GetString("S64", resourceCulture);
            }
        }
        
        public static string S65 {
            get {
                return ResourceManager.GetString("S65", resourceCulture);
            }
        }
        
        public static string S66 {
            get {
                return ResourceManager.GetString("S66", resourceCulture);
            }
        }
        
        public static string S67 {
            get {
                return ResourceManager.GetString("S67", resourceCulture);
            }
        }
        
        public static string S68 {
            get {
                return ResourceManager.GetString("S68", resourceCulture);
            }
        }
        
        public static string S69 {
            get {
                return ResourceManager.GetString("S69", resourceCulture);
            }
        }
        
        public static string S7 {
            get {
                return ResourceManager.GetString("S7", resourceCulture);
            }
        }
        
        public static string S70 {
            get {
                return ResourceManager.GetString("S70", resourceCulture);
            }
        }
        
        public static string S71 {
            get {
                return ResourceManager.GetString("S71", resourceCulture);
            }
        }
        
        public static string S72 {
            get {
                return ResourceManager.GetString("S72", resourceCulture);
            }
        }
        
        public static string S73 {
            get {
                return ResourceManager.GetString("S73", resourceCulture);
            }
        }
        
        public static string S74 {
            get {
                return ResourceManager.GetString("S74", resourceCulture);
            }
        }
        
        public static string S75 {
            get {
                return ResourceManager.GetString("S75", resourceCulture);
            }
        }
        
        public static string S76 {
            get {
                return ResourceManager.GetString("S76", resourceCulture);
            }
        }
        
        public static string S77 {
            get {
                return ResourceManager.GetString("S77", resourceCulture);
            }
        }
        
        public static string S78 {
            get {
                return ResourceManager.GetString("S78", resourceCulture);
            }
        }
        
        public static string S79 {
            get {
                return ResourceManager.GetString("S79", resourceCulture);
            }
        }
        
        public static string S8 {
            get {
                return ResourceManager.GetString("S8", resourceCulture);
            }
        }
        
        public static string S80 {
            get {
                return ResourceManager.GetString("S80", resourceCulture);
            }
        }
        
        public static string S81 {
            get {
                return ResourceManager.GetString("S81", resourceCulture);
            }
        }
        
        public static string S82 {
            get {
                return ResourceManager.GetString("S82", resourceCulture);
            }
        }
        
        public static string S83 {
            get {
                return ResourceManager.GetString("S83", resourceCulture);
            }
        }
        
        public static string S84 {
            get {
                return ResourceManager.GetString("S84", resourceCulture);
            }
        }
        
        public static string S85 {
            get {
                return ResourceManager.GetString("S85", resourceCulture);
            }
        }
        
        public static string S86 {
            get {
                return ResourceManager.GetString("S86", resourceCulture);
            }
        }
        
        public static string S87 {
            get {
                return ResourceManager.GetString("S87", resourceCulture);
            }
        }
        
        public static string S88 {
            get {
                return ResourceManager.GetString("S88", resourceCulture);
            }
        }
        
        public static string S9 {
            get {
                return ResourceManager.GetString("S9", resourceCulture);
            }
        }
        
        public static string S97 {
            get {
                return ResourceManager.GetString("S97", resourceCulture);
            }
        }
        
        public static string S98 {
            get {
                return ResourceManager.GetString("S98", resourceCulture);
            }
        }
        
        public static string S99 {
            get {
                return ResourceManager.GetString("S99", resourceCulture);
            }
        }
        
        public static string SALVA_FILE_ISP {
            get {
                return ResourceManager.GetString("SALVA_FILE_ISP", resourceCulture);
            }
        }
        
        public static string SCHEDA_SELEZIONATA {
            get {
                return ResourceManager.GetString("SCHEDA_SELEZIONATA", resourceCulture);
            }
        }
        
        public static string SCHEDE {
            get {
                return ResourceManager.GetString("SCHEDE", resourceCulture);
            }
        }
        
        public static string SCOREQ {
            get {
                return ResourceManager.GetString("SCOREQ", resourceCulture);
            }
        }
        
        public static string SEGNALAZIONE {
            get {
                return ResourceManager.GetString("SEGNALAZIONE", resourceCulture);
            }
        }
        
        public static string Sei {
            get {
                return ResourceManager.GetString("Sei", resourceCulture);
            }
        }
        
        public static string SESSO {
            get {
                return ResourceManager.GetString("SESSO", resourceCulture);
            }
        }
        
        public static string Sette {
            get {
                return ResourceManager.GetString("Sette", resourceCulture);
            }
        }
        
        public static string Si {
            get {
                return ResourceManager.GetString("Si", resourceCulture);
            }
        }
        
        public static string SINCRONIZZA_DATI_PAZIENTE {
            get {
                return ResourceManager.GetString("SINCRONIZZA_DATI_PAZIENTE", resourceCulture);
            }
        }
        
        public static string SINCRONIZZA_DATI_PAZIENTE_TOOLTIP {
            get {
                return ResourceManager.GetString("SINCRONIZZA_DATI_PAZIENTE_TOOLTIP", resourceCulture);
            }
        }
        
        public static string SINCRONIZZATORE_DATI_ERROR {
            get {
                return ResourceManager.GetString("SINCRONIZZATORE_DATI_ERROR", resourceCulture);
            }
        }
        
        public static string SINCRONIZZATORE_DATI_IN_ESECUZIONE {
            get {
                return ResourceManager.GetString("SINCRONIZZATORE_DATI_IN_ESECUZIONE", resourceCulture);
            }
        }
        
        public static string SINCRONIZZATORE_DATI_MSGBOX_CAPTION {
            get {
                return ResourceManager.GetString("SINCRONIZZATORE_DATI_MSGBOX_CAPTION", resourceCulture);
            }
        }
        
        public static string SINCRONIZZATORE_DATI_NO_ABILITATO {
            get {
                return ResourceManager.GetString("SINCRONIZZATORE_DATI_NO_ABILITATO", resourceCulture);
            }
        }
        
        public static string SINCRONIZZATORE_DATI_SUCCESS {
            get {
                return ResourceManager.GetString("SINCRONIZZATORE_DATI_SUCCESS", resourceCulture);
            }
        }
        
        public static string SOLO_PAZIENTI_CON_PROTOCOLLO {
            get {
                return ResourceManager.GetString("SOLO_PAZIENTI_CON_PROTOCOLLO", resourceCulture);
            }
        }
        
        public static string Sotto_i_45_mg_dl {
            get {
                return ResourceManager.GetString("Sotto_i_45_mg_dl", resourceCulture);
            }
        }
        
        public static string SOTTOTITOLI {
            get {
                return ResourceManager.GetString("SOTTOTITOLI", resourceCulture);
            }
        }
        
        public static string SOTTOTITOLO {
            get {
                return ResourceManager.GetString("SOTTOTITOLO", resourceCulture);
            }
        }
        
        public static string SPECIFICARE_DATA_NASCITA_E_SESSO_MELVETRA {
            get {
                return ResourceManager.GetString("SPECIFICARE_DATA_NASCITA_E_SESSO_MELVETRA", resourceCulture);
            }
        }
        
        public static string Spesso_Sempre {
            get {
                return ResourceManager.GetString("Spesso_Sempre", resourceCulture);
            }
        }
        
        public static string SPESSORE_MARGINI {
            get {
                return ResourceManager.GetString("SPESSORE_MARGINI", resourceCulture);
            }
        }
        
        public static string SPIEGAZIONE {
            get {
                return ResourceManager.GetString("SPIEGAZIONE", resourceCulture);
            }
        }
        
        public static string STAMPA {
            get {
                return ResourceManager.GetString("STAMPA", resourceCulture);
            }
        }
        
        public static string STAMPA_PAGINA_CORRENTE {
            get {
                return ResourceManager.GetString("STAMPA_PAGINA_CORRENTE", resourceCulture);
            }
        }
        
        public static string STAMPA_RIEPILOGATIVA {
            get {
                return ResourceManager.GetString("STAMPA_RIEPILOGATIVA", resourceCulture);
            }
        }
        
        public static string STATISTICHE {
            get {
                return ResourceManager.GetString("STATISTICHE", resourceCulture);
            }
        }
        
        public static string STATO_FOLLOWUP {
            get {
                return ResourceManager.GetString("STATO_FOLLOWUP", resourceCulture);
            }
        }
        
        public static string STRINGFORMAT_SCOREQ {
            get {
                return ResourceManager.GetString("STRINGFORMAT_SCOREQ", resourceCulture);
            }
        }
        
        public static string STRINGFORMAT_SLIDER_PT {
            get {
                return ResourceManager.GetString("STRINGFORMAT_SLIDER_PT", resourceCulture);
            }
        }
        
        public static string Suggerimento {
            get {
                return ResourceManager.GetString("Suggerimento", resourceCulture);
            }
        }
        
        public static string TERAPIE {
            get {
                return ResourceManager.GetString("TERAPIE", resourceCulture);
            }
        }
        
        public static string TESTI {
            get {
                return ResourceManager.GetString("TESTI", resourceCulture);
            }
        }
        
        public static string TIPO_DI_STRUTTURA {
            get {
                return ResourceManager.GetString("TIPO_DI_STRUTTURA", resourceCulture);
            }
        }
        
        public static string TIPOLOGIA_SEGNALAZIONE {
            get {
                return ResourceManager.GetString("TIPOLOGIA_SEGNALAZIONE", resourceCulture);
            }
        }
        
        public static string TITOLI {
            get {
                return ResourceManager.GetString("TITOLI", resourceCulture);
            }
        }
        
        public static string TITOLO {
            get {
                return ResourceManager.GetString("TITOLO", resourceCulture);
            }
        }
        
        public static string TOTALE_ORE_SETTIMANA_ATTIVITA_DIABETOLOGICA {
            get {
                return ResourceManager.GetString("TOTALE_ORE_SETTIMANA_ATTIVITA_DIABETOLOGICA", resourceCulture);
            }
        }
        
        public static string TOTALE_ORE_SETTIMANALI_DIABETOLOGIA_INFERMIERI {
            get {
                return ResourceManager.GetString("TOTALE_ORE_SETTIMANALI_DIABETOLOGIA_INFERMIERI", resourceCulture);
            }
        }
        
        public static string Tra_55_e_45_mg_dl {
            get {
                return ResourceManager.GetString("Tra_55_e_45_mg_dl", resourceCulture);
            }
        }
        
        public static string Tra_70_e_55_mg_dl {
            get {
                return ResourceManager.GetString("Tra_70_e_55_mg_dl", resourceCulture);
            }
        }
        
        public static string Trauma {
            get {
                return ResourceManager.GetString("Trauma", resourceCulture);
            }
        }
        
        public static string Tre {
            get {
                return ResourceManager.GetString("Tre", resourceCulture);
            }
        }
        
        public static string TRE_CARATTERI {
            get {
                return ResourceManager.GetString("TRE_CARATTERI", resourceCulture);
            }
        }
        
        public static string TUTTE {
            get {
                return ResourceManager.GetString("TUTTE", resourceCulture);
            }
        }
        
        public static string TUTTI {
            get {
                return ResourceManager.GetString("TUTTI", resourceCulture);
            }
        }
        
        public static string ULTIMI_AGGIORNAMENTI {
            get {
                return ResourceManager.GetString("ULTIMI_AGGIORNAMENTI", resourceCulture);
            }
        }
        
        public static string UM {
            get {
                return ResourceManager.GetString("UM", resourceCulture);
            }
        }
        
        public static string Uno {
            get {
                return ResourceManager.GetString("Uno", resourceCulture);
            }
        }
        
        public static string USO_TECNOLOGIE {
            get {
                return ResourceManager.GetString("USO_TECNOLOGIE", resourceCulture);
            }
        }
        
        public static string UTENTE {
            get {
                return ResourceManager.GetString("UTENTE", resourceCulture);
            }
        }
        
        public static string UTENTI {
            get {
                return ResourceManager.GetString("UTENTI", resourceCulture);
            }
        }
        
        public static string VALMAX {
            get {
                return ResourceManager.GetString("VALMAX", resourceCulture);
            }
        }
        
        public static string VALMIN {
            get {
                return ResourceManager.GetString("VALMIN", resourceCulture);
            }
        }
        
        public static string VEDI_LOG_AGGIORNAMENTI {
            get {
                return ResourceManager.GetString("VEDI_LOG_AGGIORNAMENTI", resourceCulture);
            }
        }
        
        public static string VISIBILE {
            get {
                return ResourceManager.GetString("VISIBILE", resourceCulture);
            }
        }
        
        public static string VISUALIZZA_IMPOSTAZIONI_APPLICAZIONE {
            get {
                return ResourceManager.GetString("VISUALIZZA_IMPOSTAZIONI_APPLICAZIONE", resourceCulture);
            }
        }
        
        public static string VISUALIZZA_SCHERMO_INTERO {
            get {
                return ResourceManager.GetString("VISUALIZZA_SCHERMO_INTERO", resourceCulture);
            }
        }
        
        public static string VUOTO {
            get {
                return ResourceManager.GetString("VUOTO", resourceCulture);
            }
        }
        
        public static string WARNING_EVENTO_APERTO {
            get {
                return ResourceManager.GetString("WARNING_EVENTO_APERTO", resourceCulture);
            }
        }
        
        public static string WARNING_NESSUN_EVENTO {
            get {
                return ResourceManager.GetString("WARNING_NESSUN_EVENTO", resourceCulture);
            }
        }
        
        public static string WTM_FILTRO_DI_RICERCA {
            get {
                return ResourceManager.GetString("WTM_FILTRO_DI_RICERCA", resourceCulture);
            }
        }
        
        public static string WTM_INSERIRE_NOME_SCHEDA {
            get {
                return ResourceManager.GetString("WTM_INSERIRE_NOME_SCHEDA", resourceCulture);
            }
        }
        
        public static string Zero {
            get {
                return ResourceManager.GetString("Zero", resourceCulture);
            }
        }
    }
}
