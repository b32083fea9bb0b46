/*
 * WPF binding converters that turn bound values into display text, brushes, visibility, font
 * weights or image paths, or that pick entries out of dictionaries and collections. Each class
 * works alone, with no shared state and no required call order. Five of the converters catch any
 * exception, show it in an error dialog through MessageBoxEx and return the boolean false in place
 * of their usual result. Conversion back is supported nowhere: one ConvertBack returns null and
 * the rest throw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common
{
    /// <summary>
    /// Unisce più string con il separatore parameter eliminando i duplicati
    /// utile per la lista esami
    /// </summary>
    public class StringAppendRemoveDuplicatesConverter : IMultiValueConverter
    {
        /// <summary>
        /// Joins the bound values into one text, with the converter parameter as the separator
        /// placed before every value after the first.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                #region init

                // An empty array gives empty text. A null array throws here, and that exception
                // ends in the catch block.
                if (!values.Any())
                {
                    return string.Empty;
                }

                //init
                string separator = parameter.ToString();
                //stringa di ritorno
                StringBuilder result = new StringBuilder(System.Convert.ToString(values[0]));
                #endregion //Init

                for (int i = 1; i < values.Count(); i++)
                {
                    // Each value is compared only with the one just before it, so only repeats
                    // that sit next to each other are dropped. "A","A","B" gives "A,B", but
                    // "A","B","A" gives "A,B,A". The comparison uses values[i - 1] even when that
                    // value was skipped or null, and a null there compares as empty text.
                    if (values[i] != null && values[i] != DependencyProperty.UnsetValue && values[i].ToString() != System.Convert.ToString(values[i - 1]))
                    {
                        // Example with separator ",": "A","B","B","C" gives "A,B,C".
                        result.Append(string.Format("{0}{1}", separator, values[i]));
                    }
                }

                return result.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as a null parameter, shows the error and returns false instead
                // of text.
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));

                return false;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// gestisce la visualizzazione del campo buono-scaduto dei risultati esami
    /// </summary>
    public class TimeSpanToStringConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a TimeSpan becomes null here, so the converter returns empty
            // text.
            TimeSpan? time = value as TimeSpan?;

            if (time.HasValue)
            {
                // From 60 days up, the span is shown in months of 30 days, with whole-number
                // division. 75 days gives 2 and 89 days also gives 2.
                if (time.Value >= TimeSpan.FromDays(60))
                {
                    return string.Format(Properties.Resources.TIME_MESI, (time.Value.Days / 30));
                }
                else if (time.Value == TimeSpan.FromDays(1))
                {
                    return Properties.Resources.TIME_UN_GIORNO;
                }
                else
                {
                    // Days drops the hours, so 45 days 12 hours shows 45. A zero span shows 0 and
                    // a negative span shows a negative count.
                    return string.Format(Properties.Resources.TIME_GIORNI, time.Value.Days);
                }
            }

            return string.Empty;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// gestisce la visualizzazione dell'identificativo del centro
    /// </summary>
    public class CentroItemConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values[0] to be the centre collection and values[1] the centre id, and returns
        /// the matching centre's description.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values != null && values.Length >= 2)
            {
                ObservableCollection<Centro> l_Centri = values[0] as ObservableCollection<Centro>;
                // A null or non-int id becomes 0, which gives empty text before the collection is
                // even checked.
                int l_IdCentro = (values[1] as int?
                        ).GetValueOrDefault();
                if (l_IdCentro == 0)
                    return "";
                if (l_Centri == null)
                {
                    return "";
                }

                // If several centres share the id, the first one in the collection wins.
                Centro item = l_Centri.FirstOrDefault(p => p.IdCentro == l_IdCentro);

                if (item != null)
                    return item.Descrizione;
            }
            // Also reached when fewer than two values are bound or when no centre matches.
            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Returns the dictionary entry whose key is the converter parameter, or Binding.DoNothing when
    /// there is no such entry, so the target keeps its current value.
    /// </summary>
    public class DictionaryKeyItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                System.Collections.IDictionary dictionary = value as System.Collections.IDictionary;
                // A string parameter is used as the key as it is. A ConverterParameter written as
                // a literal in XAML arrives as a string, so int keys need a typed int parameter.
                if ((parameter is string))
                {
                    string key = (parameter as string);
                    if ((dictionary != null) && dictionary.Contains(key))
                    {
                        return dictionary[key];
                    }
                }
                else
                {
                    // A parameter that is neither string nor int, such as a long, becomes null,
                    // and the converter falls through to DoNothing.
                    int? key = (parameter as int?);
                    if ((dictionary != null) && key.HasValue && dictionary.Contains(key.Value))
                    {
                        return dictionary[key.Value];
                    }
                }
            }
            return System.Windows.Data.Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Per colorare l'ATP
    /// </summary>
    public class ScoreQColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be null or a boxed int. Any other type, UnsetValue included, makes
            // this cast throw.
            int? score = (int?)value;
            if (!score.HasValue)
            {
                return System.Windows.Media.Brushes.Transparent;

            }
            // Above 25 is green and below 15 is red. 15 to 25 inclusive is dark orange, so 25
            // gives orange, 26 green and 14 red.
            if (score > 25)
                return System.Windows.Media.Brushes.Green;
            if (score < 15)
                return System.Windows.Media.Brushes.Red;

            return System.Windows.Media.Brushes.DarkOrange;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Converte il valore da tipo TipoDestinatario in uno di tipo Visibility
    /// Restituisce 
    /// <para>Visible quando il TipoDestinatario == Paziente (messaggio inviato al paziente) && parameter == DX</para>
    /// <para>Visible quando il TipoDestinatario è un altro (messaggio ricevuto) && parameter == SX</para>
    /// <para>Hidden altrimenti</para>
    /// </summary>
    public class MDP_TipoDestinatarioToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-TipoDestinatario value gives Hidden. Hidden still takes layout space,
            // unlike Collapsed.
            TipoDestinatario? tipo = value as TipoDestinatario?;

            if (tipo != null)
            {
                // The parameter must be set, because a null parameter throws here. Any
                // TipoDestinatario other than Paziente, including Specialistica, is shown only on
                // "SX".
                string direzione = parameter.ToString();

                if (tipo == TipoDestinatario.Paziente)
                {
                    if (direzione == "DX")
                    {
                        return Visibility.Visible;
                    }
                    else return Visibility.Hidden;
                }
                else
                {
                    if (direzione == "SX")
                    {
                        return Visibility.Visible;
                    }
                    else return Visibility.Hidden;
                }
            }

            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Converte il valore da tipo short? in uno di tipo string
    /// Restituisce 
    /// <para>bitmap BLU quando il valore == 1</para>
    /// <para>bitmap GRIGIO altrimenti</para>
    /// </summary>
    public class MDP_VisualizzatoToSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed short is read. A boxed int 1 is not a short, so it gives the grey
            // image.
            short? visualizzato = value as short?;

            if (visualizzato != null)
            {
                // Only the value 1 selects the blue image. Null, 0, 2 and every other value give
                // the grey one. Both paths point to image resources in the CommonControls
                // assembly.
                if (visualizzato == 1)
                {
                    return "/CommonControls;component/Images/spunte-blu.png";
                }
                return "/CommonControls;component/Images/spunte-grigie.png";
            }

            return "/CommonControls;component/Images/spunte-grigie.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Converte il valore da tipo short? in uno di tipo FontWeight
    /// Restituisce 
    /// <para>Bold quando il valore == 0</para>
    /// <para>altrimenti restituisce DependencyProperty.UnsetValue</para>
    /// </summary>
    public class MDP_VisualizzatoToBoldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed short equal to 0 gives Bold. Anything else returns UnsetValue, so the
            // binding falls back to its FallbackValue or the property default.
            short? visualizzato = value as short?;

            if (visualizzato != null)
            {
                if (visualizzato == 0)
                {
                    return FontWeights.Bold;
                }
            }

            return DependencyProperty.UnsetValue;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    /// <summary>
    /// Converte i valori, controllando se il valore da convertire rientra nel range,
    /// 0 parametro è il valore da convertire
    /// 1 parametro è il limite inferiore
    /// 2 parametro è il limite superiore
    /// </summary>
    public class FuoriRangeMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Needs at least three values: the value, the lower bound and the upper bound. Fewer
        /// values throw an index exception, which is handled by the catch block.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                #region init

                //init
                System.Windows.FrameworkElement fwEle = new System.Windows.FrameworkElement();
                double valore = 0;
                double min = 0;
                double max = 0;

                // TryParse uses the current culture, not the culture argument. A failed parse
                // leaves 0, so unparseable text counts as 0.
                if (values[0] != null)
                    double.TryParse(values[0].ToString(), out valore);
                if (values[1] != null)
                    double.TryParse(values[1].ToString(), out min);
                if (values[2] != null)
                    double.TryParse(values[2].ToString(), out max);

                #endregion //Init
                // A null bound is ignored, but an unparseable bound counts as 0. With value 5, min
                // 10 and max null, the result is red. With both bounds null, it is grey.
                if ((values[1] != null && valore < min) || (values[2] != null && valore > max))
                {
                    // The element has no parent, so FindResource searches the application
                    // resources and then the system resources. A missing key throws, and a
                    // resource that is not a SolidColorBrush fails the cast. Both cases go to the
                    // catch block.
                    return (System.Windows.Media.SolidColorBrush)fwEle.FindResource("FENLEVEL_StandardRed");
                }
                else if (fwEle.FindResource("FENLEVEL_StandardGray") != null)
                {
                    return (System.Windows.Media.SolidColorBrush)fwEle.FindResource("FENLEVEL_StandardGray");
                }
                return null;

            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));

                return false;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Converte il valore da tipo int? in uno di tipo string
    /// Restituisce i valori formattati secondo la stringa in ingresso
    /// <para>int? con formato N2</para>
    /// <para>int? senza formato</para>
    /// </summary>
    public class StringFormaterConverter : IMultiValueConverter
    {
        /// <summary>
        /// Formats values[0] with the format string in values[1], trying it as an int first and
        /// then as a double. Both use the current culture.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                #region init

                // A missing value shows "--" and never reaches the catch block.
                if (values[0] == null || values[0] == DependencyProperty.UnsetValue)
                {
                    return "--";
                }

                #endregion //Init
                //int
                int valInt;
                // Integer text such as "3" is handled here. Text like "3.5" fails and goes on to
                // the double parse.
                if (Int32.TryParse(values[0].ToString(), out valInt))
                {
                    if (values[1] == null || values[1] == DependencyProperty.UnsetValue)
                    {
                        return valInt.ToString();
                    }
                    // A non-string format becomes null, and ToString(null) uses the default
                    // format.
                    string format = values[1] as string;
                    // An empty format skips this branch. Integer text also parses as a double,
                    // meets the same empty check and ends at "--", so value 5 with format "" gives
                    // "--".
                    if (format != string.Empty)
                    {
                        return valInt.ToString(format);
                    }
                }

                //double
                double valDouble;
                // Reading values[1] needs at least two values. With only one, the access throws
                // and the catch block handles it.
                if (Double.TryParse(values[0].ToString(), out valDouble))
                {
                    if (values[1] == null || values[1] == DependencyProperty.UnsetValue)
                    {
                        return valDouble.ToString();
                    }
                    string format = values[1] as string;
                    if (format != string.Empty)
                    {
                        return valDouble.ToString(format);
                    }
                }

                // Reached for non-numeric text, or for numeric text with an empty format.
                return "--";
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));

                return false;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }



    /// <summary>
    /// Returns the settings entry for the key given as the converter parameter. A fresh empty
    /// settings object is returned when the key is absent.
    /// </summary>
    public class DecodificaDictionaryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (!(value is Dictionary<string, SchedePrestazioniImpostazione>))
                    return null;

                // A non-string parameter fails this cast, and a null key makes ContainsKey throw.
                // Both are handled by the catch block.
                string tIndagine = (string)parameter;
                Dictionary<string, SchedePrestazioniImpostazione> myList = (Dictionary<string, SchedePrestazioniImpostazione>)value;
                if (myList.ContainsKey(tIndagine))
                    return myList[tIndagine];

                // A new object is created on every call, so changes made to it never reach the
                // dictionary.
                return new SchedePrestazioniImpostazione();
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));

                return false;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Returns the coded list for the key given as the converter parameter. For most keys, a blank
    /// entry is put at the top of the list so that choosing an option becomes optional.
    /// </summary>
    public class DecodificaDictionaryComboBoxConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (!(value is Dictionary<string, List<SchedePrestazioniCodifica>>))
                    return null;

                string tIndagine = (string)parameter;
                Dictionary<string, List<SchedePrestazioniCodifica>> myList = (Dictionary<string, List<SchedePrestazioniCodifica>>)value;
                if (myList.ContainsKey(tIndagine))
                {
                    var listaCodifica = myList[tIndagine];

                    //Aggiungo l'opzione in prima posizione in lista per renderlo facoltativo
                    if (listaCodifica.Any() && listaCodifica[0].Codice != null && tIndagine != "EccessivoApporto" && tIndagine != "InsufficienteApporto"
                        && tIndagine != "TentativiDieteticiPregressi" && tIndagine != "CondotteEliminazione")
                    {
                        // This inserts into the list held by the dictionary itself. Later
                        // conversions see the blank entry (Codice null) first and skip the insert,
                        // so the blank is added only once. An empty list gets no blank.
                        listaCodifica.Insert(0, new SchedePrestazioniCodifica() { Codice = null, Descrizione = string.Empty });
                    }

                    // These two keys get a separate ObservableCollection copy, so adding or
                    // removing items in it leaves the dictionary's list unchanged. Every other key
                    // gets the dictionary's own list instance.
                    if (tIndagine == "EccessivoApporto" || tIndagine == "InsufficienteApporto")
                        return new ObservableCollection<SchedePrestazioniCodifica>(listaCodifica);

                    return listaCodifica;
                }

                // An absent key returns null, the same as a value of the wrong type.
                return null;
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowError(new ThrownException(ex.Message, ex));

                return false;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
