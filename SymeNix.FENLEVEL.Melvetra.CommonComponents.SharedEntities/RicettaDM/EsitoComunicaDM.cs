/*
 * Outcome of a communication call: success, error, partial-failure, warning and print flags with
 * their texts, warning codes, returned prescriptions and an action result string. The constructor
 * sets IsOK and IsOperazioneAnnullata to false explicitly. ListaCodEsitoWarning stays null until
 * it is assigned or filled by SetListaCodEsitoWarning.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class EsitoComunicaDM
    {
        public EsitoComunicaDM() 
        {
            IsOK=false;
            IsOperazioneAnnullata=false;
        }

        public bool IsOK { get; set; }
        public bool IsError { get; set; }
        public string Error { get; set; }
        public bool IsParzialeKO { get; set; }
        public bool IsWarning { get; set; }
        public string Warning { get; set; }
        public bool IsStampa { get; set; }
        private List<string> listaCodEsitoWarning;

        public List<string> ListaCodEsitoWarning
        {
            get { return listaCodEsitoWarning; }
            set { listaCodEsitoWarning = value; }
        }

        /// <summary>
        /// Replaces the list with the distinct non-blank pieces of a ';'-separated string, in
        /// first-seen order and untrimmed. "W1;;W2;W1" gives [W1, W2], and " W1" would count as a
        /// separate code. A null or blank argument leaves any existing list untouched.
        /// </summary>
        public void SetListaCodEsitoWarning(string codEsitoWarnings)
        {
            if (codEsitoWarnings != null && codEsitoWarnings.Trim() != string.Empty)
            {
                listaCodEsitoWarning = new List<string>();
                string[] arrCodEsito = codEsitoWarnings.Split(';');
                if (arrCodEsito != null)
                {
                    for (int iWarning = 0; iWarning < arrCodEsito.GetLength(0); iWarning++)
                    {
                        if (!string.IsNullOrWhiteSpace(arrCodEsito[iWarning]) && !listaCodEsitoWarning.Contains(arrCodEsito[iWarning]))
                        {
                            listaCodEsitoWarning.Add(arrCodEsito[iWarning]);
                        }
                    }
                }
            }
        }

        public List<RicettaDemaPrescrizione> ListaRicettaDM { get; set; }

        public string EsitoAzioneDema { get; set; }

        public bool IsOperazioneAnnullata { get; set; }
    }
}
