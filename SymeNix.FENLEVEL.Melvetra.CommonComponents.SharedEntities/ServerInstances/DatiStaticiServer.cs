using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances
{
    /// <summary>Data the server code reads everywhere: the installation's settings (null until read).</summary>
    public class DatiStaticiServer
    {
        private static readonly DatiStaticiServer m_Instance = new DatiStaticiServer();

        public static DatiStaticiServer Instance
        {
            get { return m_Instance; }
        }

        public DbSettings Settings { get; set; }
    }
}
