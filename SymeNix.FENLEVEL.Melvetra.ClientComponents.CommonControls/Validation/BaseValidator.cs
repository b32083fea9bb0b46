using System.Windows.Controls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation
{
    /// <summary>
    /// Base of the validation rules ValidationBehaviour runs; a rule switched off with
    /// IsValidationEnabled is skipped.
    /// </summary>
    public abstract class BaseValidator : ValidationRule
    {
        protected BaseValidator()
        {
            IsValidationEnabled = true;
        }

        public bool IsValidationEnabled { get; set; }
    }
}
