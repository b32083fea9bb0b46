/*
 * Extends the base request parameters with a description. Setting Descrizione stores the value and
 * then calls the inherited OnPropertyChanged with the property name, so PropertyChanged
 * subscribers learn of the change.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.UtentiV2;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    public class ApiParametersRequestEsamiImp : ApiParametersRequestBase
    {
        private string descrizione;

        public ApiParametersRequestEsamiImp()
        {
        }

        public string Descrizione
        {
            get { return descrizione; }
            set
            {
                descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

    }
}
