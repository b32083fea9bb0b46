/*
 * Message body for Firebase Cloud Messaging, with lowercase members named like its JSON fields.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class FCMMessage
    {
        public string to { get; set; }

        public List<string> registration_ids { get; set; }

        public string priority { get; set; }

        public bool content_available { get; set; }

        public FCMPayloadNotification notification { get; set; }

        public object data { get; set; }

        /// <summary>
        /// Starts registration_ids as an empty list rather than null, so targets can be added
        /// directly; priority and content_available stay "high" and true until overwritten.
        /// </summary>
        public FCMMessage()
        {
            this.registration_ids = new List<string>();
            this.priority = "high";
            this.content_available = true;
        }
    }
}
