/*
 * Attaching ValidationBehaviour to an element marks it through the IsToValidate attached property
 * and gives it a list of validator rules. The static Validate walks a container's visual
 * descendants and takes the marked ones. For each, it clears old error adorners, runs the enabled
 * rules in order, and on the first failure adds a ValidationAdorner and collects the error text.
 * Error icons are removed when the element gets focus, when the icon is clicked, or for a whole
 * container through ClearValidateAdorner. Exceptions are shown through MessageBoxEx instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using System.Windows.Media;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation
{
    public class ValidationBehaviour : Behavior<UIElement>
    {
        /// <summary>
        /// Registered with a null default. The constructor assigns a new list to each instance, so
        /// instances do not share one list through the metadata default.
        /// </summary>
        public static readonly DependencyProperty ValidationRulesProperty =
            DependencyProperty.Register("ValidationRules", typeof(List<BaseValidator>), typeof(ValidationBehaviour), new UIPropertyMetadata(null));

        public List<BaseValidator> ValidationRules
        {
            get { return (List<BaseValidator>)GetValue(ValidationRulesProperty); }
            set { SetValue(ValidationRulesProperty, value); }
        }

        /// <summary>
        /// Flag that lets Validate and ClearValidateAdorner find elements carrying this behaviour
        /// without looking through each element's behaviour collection.
        /// </summary>
        public static readonly DependencyProperty IsToValidateProperty =
                DependencyProperty.RegisterAttached("IsToValidate", typeof(bool), typeof(ValidationBehaviour), new UIPropertyMetadata(false));

        public static bool IsToValidate(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsToValidateProperty);
        }
        public static void IsToValidate(DependencyObject obj, bool value)
        {
            obj.SetValue(IsToValidateProperty, value);
        }

        public ValidationBehaviour()
        {
            this.ValidationRules = new List<BaseValidator>();
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Set as a local value because the scans read it with ReadLocalValue, which ignores
            // inherited and styled values.
            AssociatedObject.SetValue(ValidationBehaviour.IsToValidateProperty, true);
            AssociatedObject.GotFocus += new RoutedEventHandler(AssociatedObject_GotFocus);
        }

        /// <summary>
        /// Removes the error icon while the user edits. The next Validate call adds it back if the
        /// value is still invalid.
        /// </summary>
        void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
        {
            RemoveAdornerLayer(AssociatedObject);
        }

        protected override void OnDetaching()
        {
            try
            {
                base.OnDetaching();
                // Reset so that later scans skip the element once the behaviour is removed.
                AssociatedObject.SetValue(ValidationBehaviour.IsToValidateProperty, false);
                AssociatedObject.GotFocus -= new RoutedEventHandler(AssociatedObject_GotFocus);
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }
        /// <summary>
        /// Returns one message per failing element, not one per rule. An empty list means every
        /// marked element passed or none was found. If an exception is shown, the messages gathered
        /// before it are still returned.
        /// </summary>
        public static List<string> Validate(DependencyObject Container)
        {
            List<string> errors = new List<string>();
            try
            {
                List<UIElement> listOfUIElements = SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common.VisualTreeHelperEx.FindVisualChildren<UIElement>(Container).ToList();
                // The UnsetValue test comes first, so the bool cast runs only on elements that
                // have a local value.
                listOfUIElements.FindAll(child => (child.ReadLocalValue(ValidationBehaviour.IsToValidateProperty) != DependencyProperty.UnsetValue) && (bool)child.ReadLocalValue(ValidationBehaviour.IsToValidateProperty))
                                                            .ForEach(e =>
                                                                {
                                                                    RemoveAdornerLayer(e);
                                                                    // First throws when the collection holds no
                                                                    // ValidationBehaviour. The outer catch then shows
                                                                    // the error, and the remaining elements are not
                                                                    // checked.
                                                                    ValidationBehaviour validationBehaviour = Interaction.GetBehaviors(e).First(b => b is ValidationBehaviour) as ValidationBehaviour;
                                                                    if (validationBehaviour == null)
                                                                        return;
                                                                    // ToList takes a snapshot of the enabled rules. The
                                                                    // break stops at the first failure, so with rules
                                                                    // [empty, equal] an empty field reports only the
                                                                    // empty-rule message.
                                                                    foreach (var rule in validationBehaviour.ValidationRules.Where(v => v.IsValidationEnabled).ToList())
                                                                    {
                                                                        ValidationResult validationResult = rule.Validate(e, System.Globalization.CultureInfo.CurrentCulture);
                                                                        if (!validationResult.IsValid)
                                                                        {
                                                                            AddAdornerLayer(e, validationResult.ErrorContent);
                                                                            // ErrorContent is the failing rule's Error object,
                                                                            // and its ToString text is what the caller receives.
                                                                            errors.Add(validationResult.ErrorContent.ToString());
                                                                            break;
                                                                        }
                                                                    }
                                                                });
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
            return errors;
        }
        private static void AddAdornerLayer(UIElement element, object errorContent)
        {
            try
            {
                AdornerLayer adorners = AdornerLayer.GetAdornerLayer(element as Visual);
                ValidationAdorner adorner = new ValidationAdorner(element, errorContent);
                // The handler captures this layer and adorner, so one click on the icon removes
                // only that adorner.
                adorner.MouseDown += (sender, args) =>
                {
                    adorners.Remove(adorner);
                };
                adorners.Add(adorner);
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }
        /// <summary>
        /// Removes only ValidationAdorner instances and leaves other adorners on the element in
        /// place. If there is no layer or the element has no adorners, it does nothing.
        /// </summary>
        private static void RemoveAdornerLayer(UIElement element)
        {
            try
            {
                AdornerLayer adorners = AdornerLayer.GetAdornerLayer(element as Visual);
                if (adorners == null)
                    return;
                Adorner[] uiAdorners = adorners.GetAdorners(element);
                if (uiAdorners == null || !uiAdorners.Any())
                    return;
                Adorner[] ua = adorners.GetAdorners(element);
                if (ua == null)
                    return;
                List<Adorner> validationAdorners = ua.Where(d => d is ValidationAdorner).ToList();
                if (validationAdorners.Any())
                {
                    validationAdorners.ToList().ForEach(a =>
                         {
                             adorners.Remove(a);
                         });
                }
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }
        /// <summary>
        /// Clears the error icons on every marked descendant without running any rules. The same
        /// marking test as in Validate selects the elements.
        /// </summary>
        public static void ClearValidateAdorner(DependencyObject Container)
        {
            try
            {
                List<UIElement> listOfUIElements = SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common.VisualTreeHelperEx.FindVisualChildren<UIElement>(Container).ToList();
                listOfUIElements.FindAll(child => (child.ReadLocalValue(IsToValidateProperty) != DependencyProperty.UnsetValue) && (bool)child.ReadLocalValue(IsToValidateProperty))
                                                            .ForEach(RemoveAdornerLayer);
            }
            catch (ThrownException ex)
            {
                MessageBoxEx.ShowError(ex);
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));
            }
        }
    }
}
