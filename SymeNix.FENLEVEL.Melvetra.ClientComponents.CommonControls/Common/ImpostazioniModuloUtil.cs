using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common
{
    /// <summary>Reads the module settings loaded at login (Instances.ImpostazioniModulo).</summary>
    public static class ImpostazioniModuloUtil
    {
        /// <summary>The setting with this IdFunzione, or null when it is missing or none are loaded.</summary>
        public static ImpostazioneModulo GetImpostazioneModulo(short idFunzione)
        {
            var impostazioni = Instances.Instance.ImpostazioniModulo;
            return impostazioni == null ? null : impostazioni.FirstOrDefault(i => i.IdFunzione == idFunzione);
        }

        /// <summary>A setting is enabled when it exists and its IdScelta is not 0.</summary>
        public static bool IsImpostazioneModuloEnabled(short idFunzione)
        {
            var impostazione = GetImpostazioneModulo(idFunzione);
            return impostazione != null && impostazione.IdScelta != 0;
        }
    }
}
