/*
 * Derives two display strings for a drug intake: DescrCompleta appends UM in brackets to Farmaco,
 * and OrarioPastoDescrizione shows either a clock time or NomePasto.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    /// <summary>
    /// Rapresenta una singola assunzione farmacologica registrata sul diario in una certa Data
    /// </summary>
    public class EventoFarmaco
    {
        public int IdPrescr { get; set; }
        public DateTime Data { get; set; }
        public string NomePasto { get; set; }
        public double? Valore { get; set; }
        public string Farmaco { get; set; }
        public string Motivazione { get; set; }

        public string UM { get; set; }
        public string DescrCompleta
        {
            get
            {
                if (!string.IsNullOrEmpty(UM))
                    return string.Format("{0} [{1}]", Farmaco, UM);
                return Farmaco;
            }
        }
        public Int16? Orario { get; set; }
        public bool UsaOrario { get; set; }

        public string OrarioPastoDescrizione
        {
            get 
            {
                if (UsaOrario)
                {
                    int? OrarioVal = Orario;
                    if (OrarioVal != null)
                    {
                        // Orario is read as minutes and shown as hh:mm, so 450 gives 07:30. Days
                        // are not shown, so 1500 gives 01:00. Without UsaOrario or without an
                        // Orario, NomePasto is returned instead.
                        return TimeSpan.FromMinutes(Orario.Value).ToString("hh\\:mm");
                    }
                }
                return NomePasto;
            
            }
        }

        public string Note { get; set; }

        public string FrequenzaAssunzione { get; set; }
    }
}
