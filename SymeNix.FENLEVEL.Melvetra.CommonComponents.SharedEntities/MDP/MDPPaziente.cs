/*
 * Extends MDPBaseClass with activation state, questionnaire frequencies, messages, the current
 * questionnaire and the last message for one patient. The constructor creates an empty Messaggi
 * list, so a new instance has a non-null Messaggi, while FrequenzeCompilazione, Questionario and
 * UltimoMessaggio start null. The class implements INotifyPropertyChanged, but none of its setters
 * raise the event, so notifications come only from explicit OnPropertyChanged calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPPaziente
    public class MDPPaziente : MDPBaseClass, INotifyPropertyChanged
    {
        public MDPPaziente()
        {
            this.Messaggi = new List<MDPMessaggio>();
        }

        public Int16 Attivato { get; set; }

        /// <summary>
        /// The activation date and login, and the matching deactivation pair, are nullable, so each
        /// stays null until that step is recorded.
        /// </summary>
        public DateTime? DataAttivazione { get; set; }

        public Int32? IdLoginAttivazione { get; set; }

        public DateTime? DataDisattivazione { get; set; }

        public Int32? IdLoginDisattivazione { get; set; }

        public List<MDPFrequenza> FrequenzeCompilazione { get; set; }

        public Int32 NumeroNuoviMessaggi { get; set; }

        public List<MDPMessaggio> Messaggi { get; set; }

        public MDPQuestionario Questionario { get; set; }

        public MDPMessaggio UltimoMessaggio { get; set; }

        public String NomeCompleto
        {
            // Built on every read as Nome, a space, then Cognome. String.Format renders null as
            // empty, so Nome "A" with Cognome null gives "A ".
            get { return String.Format("{0} {1}", this.Nome, this.Cognome); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string info)
        {
            // The local copy guards against the handler list becoming empty between the check and
            // the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    #endregion
}
