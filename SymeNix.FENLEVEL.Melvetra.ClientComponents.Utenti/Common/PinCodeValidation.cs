using System.Globalization;
using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.Utenti.Common
{
    /// <summary>
    /// The PIN the centre asks for at login (Centro.ShowPinCodeLogin): fails when the PIN box is
    /// empty. The windows switch it on and off with IsValidationEnabled together with the box.
    /// </summary>
    public class PinCodeValidation : BaseValidator
    {
        public object Error { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            PasswordBox pinCode = value as PasswordBox;
            if (pinCode == null || string.IsNullOrWhiteSpace(pinCode.Password))
            {
                return new ValidationResult(false, Error ?? Properties.Resources.VALIDATION_PIN_CODE_OBBLIGATORIO);
            }
            return new ValidationResult(true, null);
        }
    }
}
