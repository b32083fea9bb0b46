using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// A centre the program is used in (IdCentro is the base's). ShowPinCodeLogin: its login asks for
    /// the PIN too.
    /// </summary>
    public class Centro : BaseModel
    {
        public string Descrizione { get; set; }
        public bool ShowPinCodeLogin { get; set; }
        public string CodiceLANLETRA { get; set; }
        public bool IsDiabetologia { get; set; }

        public override string ToString()
        {
            return Descrizione;
        }
    }
}
