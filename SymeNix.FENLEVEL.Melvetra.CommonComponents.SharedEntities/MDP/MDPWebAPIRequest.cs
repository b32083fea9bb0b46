/*
 * Request body for the MDP web API: client id and secret, an installation code, plus an optional
 * patient, a frequency list and an FCMMessage payload. Nothing here checks which of these are set.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPWebAPIRequest
    public class MDPWebAPIRequest
    {
        public String ClientId { get; set; }

        public String ClientSecret { get; set; }

        public String CodiceInstallazione { get; set; }

        public MDPPaziente Paziente { get; set; }

        /// <summary>
        /// Not initialized, so it is null unless the caller assigns it.
        /// </summary>
        public List<MDPFrequenza> Frequenze { get; set; }

        public FCMMessage FCMMessage { get; set; }
    }
    #endregion
}
