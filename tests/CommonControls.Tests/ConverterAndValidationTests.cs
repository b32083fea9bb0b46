/*
 * Calls WPF value converters and validation rules from the common controls directly, with no
 * bindings, after MonoWpf.Register in the test class constructor. Field provides a
 * DependencyObject with one string property, which the validation rules read through
 * PropertyToValidate. The tests fix the day and month wording, the centre lookup, the blank first
 * row added to combo lists, number formatting under the invariant culture and case-sensitive
 * string rules.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using Xunit;

namespace CommonControls.Tests
{
    /// <summary>A DependencyObject with one text property, the kind of field the rules read.</summary>
    public class Field : DependencyObject
    {
        /// <summary>
        /// Registered with no metadata, so an unset Text reads as null.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Field));

        public Field(string text)
        {
            // With null the property is left unset, so a rule reads the default null rather than
            // an explicit value.
            if (text != null)
                SetValue(TextProperty, text);
        }
    }

    public class ConverterAndValidationTests
    {
        public ConverterAndValidationTests()
        {
            // xunit creates a new instance for each test, so this runs before every test.
            MonoWpf.Register();
        }

        [Fact]
        public void Time_span_shows_days_below_sixty_and_thirty_day_months_from_sixty()
        {
            var converter = new TimeSpanToStringConverter();
            Func<object, object> convert = v => converter.Convert(v, typeof(string), null, CultureInfo.InvariantCulture);

            // Counting 30-day months, 75 days (2.5 months) is shown as 2 mesi, 59 days stays in
            // days, and a single day uses the singular.
            Assert.Equal("2 mesi", convert(TimeSpan.FromDays(75)));
            Assert.Equal("59 giorni", convert(TimeSpan.FromDays(59)));
            Assert.Equal("1 giorno", convert(TimeSpan.FromDays(1)));
            // A null value gives an empty string, not an exception.
            Assert.Equal("", convert(null));
        }

        [Fact]
        public void Centre_id_shows_the_first_matching_description_and_zero_shows_nothing()
        {
            // Two centres share id 3, so the expected text shows which one is chosen: the first in
            // the list.
            var centri = new ObservableCollection<Centro>
            {
                new Centro { IdCentro = 3, Descrizione = "Diabetologia" },
                new Centro { IdCentro = 3, Descrizione = "Doppione" }
            };
            var converter = new CentroItemConverter();

            Assert.Equal("Diabetologia", converter.Convert(new object[] { centri, 3 }, typeof(string), null, CultureInfo.InvariantCulture));
            // Both zero and an id missing from the list give an empty string.
            Assert.Equal("", converter.Convert(new object[] { centri, 0 }, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("", converter.Convert(new object[] { centri, 9 }, typeof(string), null, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void Combo_list_gets_one_blank_first_row_and_the_intake_keys_get_a_copy()
        {
            var lists = new Dictionary<string, List<SchedePrestazioniCodifica>>
            {
                { "Attivita", new List<SchedePrestazioniCodifica> { new SchedePrestazioniCodifica { Codice = 1, Descrizione = "Alta" } } },
                { "EccessivoApporto", new List<SchedePrestazioniCodifica> { new SchedePrestazioniCodifica { Codice = 2, Descrizione = "Grassi" } } }
            };
            var converter = new DecodificaDictionaryComboBoxConverter();

            // This first call adds the blank row to the Attivita list. The second call must return
            // the same list object without adding a second blank row, leaving 2 items.
            converter.Convert(lists, null, "Attivita", CultureInfo.InvariantCulture);
            var attivita = (List<SchedePrestazioniCodifica>)converter.Convert(lists, null, "Attivita", CultureInfo.InvariantCulture);
            // For EccessivoApporto the result is a new ObservableCollection, and the dictionary's
            // own list keeps its single item.
            var apporto = converter.Convert(lists, null, "EccessivoApporto", CultureInfo.InvariantCulture);

            Assert.Same(lists["Attivita"], attivita);
            Assert.Equal(2, attivita.Count);
            Assert.Null(attivita[0].Codice);
            Assert.IsType<ObservableCollection<SchedePrestazioniCodifica>>(apporto);
            Assert.Single(lists["EccessivoApporto"]);
            // An unknown key gives null.
            Assert.Null(converter.Convert(lists, null, "Assente", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void Number_format_applies_to_whole_and_decimal_values_and_missing_shows_dashes()
        {
            var converter = new StringFormaterConverter();
            // The invariant culture makes N2 produce 5.00 with a dot; the finally block restores
            // the previous culture so it does not carry into other tests.
            var saved = CultureInfo.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("5.00", converter.Convert(new object[] { "5", "N2" }, typeof(string), null, null));
                // With a null format the number is shown as it is.
                Assert.Equal("3.7", converter.Convert(new object[] { 3.7, null }, typeof(string), null, null));
                // An empty format gives the same two dashes as a missing value.
                Assert.Equal("--", converter.Convert(new object[] { "5", "" }, typeof(string), null, null));
                Assert.Equal("--", converter.Convert(new object[] { null, "N2" }, typeof(string), null, null));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void Password_rules_compare_the_field_text_case_sensitively()
        {
            var equal = new StringEqualValidation { CompareType = StringEqualValidation.CompareTypes.STRING, PropertyToValidate = Field.TextProperty, StringToCompare = "Segreta1", Error = "diversa" };
            Assert.True(equal.Validate(new Field("Segreta1"), CultureInfo.InvariantCulture).IsValid);
            // The comparison is case sensitive: lowercase text fails, and ErrorContent carries the
            // Error text.
            var failed = equal.Validate(new Field("segreta1"), CultureInfo.InvariantCulture);
            Assert.False(failed.IsValid);
            Assert.Equal("diversa", failed.ErrorContent);

            // CONTROL compares with the same property read from ObjectToCompare, so an unset
            // (null) text does not match Nuova2.
            var retype = new StringEqualValidation { CompareType = StringEqualValidation.CompareTypes.CONTROL, PropertyToValidate = Field.TextProperty, ObjectToCompare = new Field("Nuova2") };
            Assert.True(retype.Validate(new Field("Nuova2"), CultureInfo.InvariantCulture).IsValid);
            Assert.False(retype.Validate(new Field(null), CultureInfo.InvariantCulture).IsValid);

            var different = new StringNotEqualValidation { CompareType = StringNotEqualValidation.CompareTypes.STRING, PropertyToValidate = Field.TextProperty, StringToCompare = "Vecchia" };
            Assert.False(different.Validate(new Field("Vecchia"), CultureInfo.InvariantCulture).IsValid);
            // Text differing only in case counts as different, so the not-equal rule passes.
            Assert.True(different.Validate(new Field("VECCHIA"), CultureInfo.InvariantCulture).IsValid);

            var required = new StringEmptyValidation { PropertyToValidate = Field.TextProperty };
            Assert.False(required.Validate(new Field(""), CultureInfo.InvariantCulture).IsValid);
            // A single space counts as filled: the rule fails only on an empty string, not on
            // blank text.
            Assert.True(required.Validate(new Field(" "), CultureInfo.InvariantCulture).IsValid);
        }
    }
}
