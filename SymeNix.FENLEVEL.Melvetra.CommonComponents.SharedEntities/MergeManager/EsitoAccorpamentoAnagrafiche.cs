using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager
{
    [Serializable()]
    public class EsitoAccorpamentoAnagrafiche
    {
        public EsitoAccorpamentoAnagrafiche() { }
        public string Esito { get; set; }
        public List<EsitoAccorpamentoAnagrafica> ListaAnagSlave { get; set; }
        public string Message { get; set; }
        public bool SetFlagNuovoInserimento { get; set; }

        /// <summary>
        /// Collects the trimmed Log of each entry with IsMerged false and a non-blank log, each
        /// preceded by a newline. Example: logs "a" and "b" give NewLine + "a" + NewLine + "b". A
        /// null list, or no such entry, gives "". Entries must not be null.
        /// </summary>
        public string GetLogAnagSlave()
        {
            string retVal = "";
            if (this.ListaAnagSlave != null)
            {
                for (int i = 0; i < this.ListaAnagSlave.Count; i++)
                {
                    if (!this.ListaAnagSlave[i].IsMerged && !String.IsNullOrWhiteSpace(this.ListaAnagSlave[i].Log))
                    {
                        retVal = retVal + Environment.NewLine + this.ListaAnagSlave[i].Log.Trim();
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Quando nell’accorpamento viene individuata una anagrafica che ha già terapie attive o analisi non erogate, nell’esito viene avvalorato il campo IdAnaMasterEsitoFusione,
        /// assegnando il valore corrispondente all’IdAna del servizio MDMServices come anagrafica che deve diventare la master.
        /// Questo permetterà di presentare tramite pop-up un avviso per far scegliere all’utente quale anagrafica lasciare come master.
        /// Nel caso in cui l’IdAna sia valorizzato, quest’ultima sarà quella che resterà come master.
        /// Nel caso in cui IdAna sia null, resterà master l’anagrafica con il maggior numero di sevizi.
        /// </summary>
        public int? IdAnaMasterEsitoFusione { get; set; }
    }

    public class EsitoAccorpamentoAnagrafica
    {
        /// <summary>
        /// IsMerged starts false, so an entry counts as not merged, and its log is reported, until
        /// it is marked.
        /// </summary>
        public EsitoAccorpamentoAnagrafica()
        {
            IsMerged = false;
        }
        public int IdAna { get; set; }
        public bool IsMerged { get; set; }
        public string Log { get; set; }
    }
}
