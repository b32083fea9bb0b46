/*
 * Notification part of an FCMMessage: title, body, badge and tag strings, with badge starting as
 * the string "1".
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class FCMPayloadNotification
    {
        public string title { get; set; }

        public string body { get; set; }

        public string badge { get; set; }

        public string tag { get; set; }

        public FCMPayloadNotification()
        {
            this.badge = "1";
        }
    }
}
