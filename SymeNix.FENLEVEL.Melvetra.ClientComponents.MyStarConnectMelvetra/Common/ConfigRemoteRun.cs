/*
 * Loads five string settings from the application's appSettings section once, when an instance is
 * constructed, and exposes them as properties that only this class sets.
 */
using System.Configuration;
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra.Common
{
    class ConfigRemoteRun
    {
        public ConfigRemoteRun()
        {
            Init();
        }
        public string ProgId {get; private set;}
        public string ProgVersion {get; private set;}
        public string DLLName {get; private set;}
        public string LockID {get; private set;}
        public string TypeName {get; private set;}
        private void Init()
        {
            // A key absent from appSettings leaves its property null rather than throwing.
            ProgId = ConfigurationManager.AppSettings["ProgId"];           
            ProgVersion = ConfigurationManager.AppSettings["ProgVersion"];
            DLLName = ConfigurationManager.AppSettings["DLLName"];
            LockID = ConfigurationManager.AppSettings["LockID"];
            TypeName = ConfigurationManager.AppSettings["TypeName"];
        }
    }
}
