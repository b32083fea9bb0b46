/*
 * Provides a WPF dialog for filling in a LANLETRASurvay and the value converters its bindings use.
 * The window holds the survey in a dependency property, so bindings follow it when it is replaced.
 * On save it blanks fields whose controlling answer is not yes, persists the survey through
 * LANLETRAEstrattoreDataAccess, and stores a clone of the returned survey before closing with
 * DialogResult true. The converters map nullable enum and bool values to positions in the object
 * array from LANLETRAHelper.GetValuesAndDescriptions, and map back by reading an int Value
 * property from the selected item by reflection.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Interaction logic for Win_LANLETRA_QuestionarioCentro.xaml
    /// </summary>
    public partial class Win_LANLETRA_QuestionarioCentro : Window
    {
        /// <summary>
        /// Registered with a null default; because it is a dependency property, replacing the
        /// survey after saving re-targets every binding on the window.
        /// </summary>
        public static readonly DependencyProperty SurvayProperty = DependencyProperty.Register("Survay", typeof(LANLETRASurvay),
            typeof(Win_LANLETRA_QuestionarioCentro), new PropertyMetadata(null));

        public LANLETRASurvay Survay
        {
            get
            {
                return (LANLETRASurvay)this.GetValue(SurvayProperty);
            }

            set
            {
                this.SetValue(SurvayProperty, value);
            }
        }

        public Win_LANLETRA_QuestionarioCentro(LANLETRASurvay survay)
        {
            this.InitializeComponent();

            // Without a survey a new one is created for the logged user's centre, which requires
            // IdCentro to have a value, since Nullable.Value throws otherwise.
            if (survay == null)
                this.Survay = new LANLETRASurvay(((BaseModel)Instances.Instance.LoggedUser).IdCentro.Value);
            else
                this.Survay = survay;
        }

        private void SalvaButton_Click(object sender, RoutedEventArgs e)
        {
            // The free-text structure type is kept only when the type is Other; a null
            // StructureType leaves it unchanged.
            if (this.Survay.StructureType.HasValue && this.Survay.StructureType != StructureTypeEnum.Other)
                this.Survay.OtherStructureType = string.Empty;

            // A null or false answer counts as no, so both the count and the diabetes hours are
            // cleared and no stale figures from an earlier yes are saved.
            if (!this.Survay.IsThereDietitian.HasValue || !this.Survay.IsThereDietitian.Value)
            {
                this.Survay.DietitiansNumb = null;
                this.Survay.DiabHoursOfDietitians = null;
            }

            if (!this.Survay.IsTherePodiatrist.HasValue || !this.Survay.IsTherePodiatrist.Value)
            {
                this.Survay.PodiatristsNumb = null;
                this.Survay.DiabHoursOfPodiatrists = null;
            }

            if (!this.Survay.IsTherePsychologist.HasValue || !this.Survay.IsTherePsychologist.Value)
            {
                this.Survay.PsychologistsNumb = null;
                this.Survay.DiabHoursOfPsychologists = null;
            }

            if (!this.Survay.IsThereOther.HasValue || !this.Survay.IsThereOther.Value)
            {
                this.Survay.Other = null;
            }

            // The survey returned by the save is cloned, and the window keeps the clone rather
            // than the returned instance.
            LANLETRASurvay tmp = LANLETRAEstrattoreDataAccess.SetQuestionarioLANLETRA(this.Survay);
            this.Survay = LANLETRAHelper.Clone(tmp);

            this.DialogResult = true;
            this.Close();
        }

        private void btnAddDataGridItem_Click(object sender, RoutedEventArgs e)
        {
            this.Survay.DoctorsDetailList.Add(new LANLETRADoctorDetails());
        }

        private void btnDeleteDataGridItem_Click(object sender, RoutedEventArgs e)
        {
            // The delete button lives in a row template, so the walk climbs TemplatedParent links
            // until it reaches the DataGridRow, whose DataContext is the doctor entry to remove.
            FrameworkElement senderElement = e.Source as FrameworkElement;

            while (senderElement as DataGridRow == null)
                senderElement = senderElement.TemplatedParent as FrameworkElement;

            this.Survay.DoctorsDetailList.Remove(senderElement.DataContext as LANLETRADoctorDetails);
        }

        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel input over the grid scrolls the outer scrollViewer instead. A positive Delta
            // means the wheel moved up, so at offset 300 a Delta of 120 gives offset 180. Marking
            // the event handled stops the grid from also scrolling.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.ContentVerticalOffset - e.Delta);
            e.Handled = true;
        }
    }

    /// <summary>
    /// Relies on each enum member's int value equalling its position in the description array, so
    /// null shows item 0 and an enum value of 2 shows item 2.
    /// </summary>
    class StructureTypeEnumToNullableInt : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return ((object[])LANLETRAHelper.GetValuesAndDescriptions(typeof(StructureTypeEnum)))[0];

            else
                return ((object[])LANLETRAHelper.GetValuesAndDescriptions(typeof(StructureTypeEnum)))[(int)((StructureTypeEnum)value)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The selected item's Value is read by reflection, and index 0 maps back to null, so
            // item 0 acts as the empty choice.
            Int32 idx = (int)value.GetType().GetProperty("Value").GetValue(value, null);

            if (idx == 0)
                return null;
            else
                return (StructureTypeEnum)idx;
        }
    }

    /// <summary>
    /// Works like StructureTypeEnumToNullableInt, but for GenderEnum: null shows item 0, and
    /// selecting item 0 converts back to null.
    /// </summary>
    class GenderEnumToNullableInt : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return ((object[])LANLETRAHelper.GetValuesAndDescriptions(typeof(GenderEnum)))[0];

            else
                return ((object[])LANLETRAHelper.GetValuesAndDescriptions(typeof(GenderEnum)))[(int)((GenderEnum)value)];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Int32 idx = (int)value.GetType().GetProperty("Value").GetValue(value, null);

            if (idx == 0)
                return null;
            else
                return (GenderEnum)idx;
        }
    }

    class NullableBooleanEnumToNullableInt : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-bool input also yields null here and shows the None entry.
            bool? src = value as bool?;

            if (src == null)
                return ((object[])LANLETRAHelper.GetValuesAndDescriptions(typeof(NullableBooleanEnum)))[(int)NullableBooleanEnum.None];
            else if (src.Value)
                return ((object[])LANLETRAHelper.GetValuesAndDescriptions(typeof(NullableBooleanEnum)))[(int)NullableBooleanEnum.Yes];
            else
                return ((object[])LANLETRAHelper.GetValuesAndDescriptions(typeof(NullableBooleanEnum)))[(int)NullableBooleanEnum.No];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any item other than Yes or No, including None, converts back to null.
            NullableBooleanEnum idx = (NullableBooleanEnum)((int)value.GetType().GetProperty("Value").GetValue(value, null));

            if (idx == NullableBooleanEnum.Yes)
                return true;

            if (idx == NullableBooleanEnum.No)
                return false;

            return null;
        }
    }

    /// <summary>
    /// Controls that depend on a yes answer use this converter: only an input whose Value property
    /// is 1 makes them Visible. Hidden, unlike Collapsed, keeps their layout space.
    /// </summary>
    class NullableBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Visibility.Hidden;

            if ((int)value.GetType().GetProperty("Value").GetValue(value, null) == 1)
                return Visibility.Visible;

            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter is one-way, so bindings that use it must not write back.
            throw new NotSupportedException();
        }
    }
}
