using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    /// <summary>
    /// A dematerialised prescription (ricetta DM) as the REST calls carry it.
    /// </summary>
    public class RicettaDemaPrescrizione
    {
        public DateTime? DataRicetta { get; set; }

        public string CognomePaziente { get; set; }

        public string NomePaziente { get; set; }

        /// <summary>
        /// Title of the prescription's row: date, surname and name.
        /// </summary>
        public virtual string GetDescrizioneRowHeader()
        {
            return string.Format("{0} {1} {2}", DataRicetta.HasValue ? DataRicetta.Value.ToShortDateString() : "", CognomePaziente, NomePaziente).Trim();
        }
    }
}
