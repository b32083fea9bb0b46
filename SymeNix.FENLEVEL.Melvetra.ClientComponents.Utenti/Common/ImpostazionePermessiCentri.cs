using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Common
{
    /// <summary>
    /// One row of WinLoginCentri: a centre where the user has no login yet, the permission levels
    /// offered there (Permessi), the one chosen (Permesso, null when none) and the flags the new
    /// login-centre gets.
    /// </summary>
    public class ImpostazionePermessiCentri
    {
        public int? IdCentro { get; set; }

        public string Descrizione { get; set; }

        public ObservableCollection<LoginTipo> Permessi { get; set; }

        public LoginTipo Permesso { get; set; }

        public bool Amministratore { get; set; }

        public bool AmmDisCreaUtenti { get; set; }

        public bool Disabilitato { get; set; }
    }
}
