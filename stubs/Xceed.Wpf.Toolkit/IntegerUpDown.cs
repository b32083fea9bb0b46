// Stand-in for Xceed.Wpf.Toolkit.IntegerUpDown (Extended WPF Toolkit), which no package registry
// here serves. A small working replacement: an integer text box with Value, the inner TextBox and
// the OnTextChanged hook that the project's IntegerUpDownEx uses.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    [TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
    public class IntegerUpDown : Control
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int?), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((IntegerUpDown)d).SyncTextFromValue()));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(string.Empty, (d, e) => ((IntegerUpDown)d).OnTextChanged((string)e.OldValue, (string)e.NewValue)));

        public int? Value { get { return (int?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }

        /// <summary>The editing box from the template (PART_TextBox).</summary>
        protected TextBox TextBox { get; private set; }

        static IntegerUpDown()
        {
            // Default look built in code: one TextBox bound two-way to Text.
            var box = new FrameworkElementFactory(typeof(TextBox), "PART_TextBox");
            box.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Text")
            {
                RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent,
                Mode = System.Windows.Data.BindingMode.TwoWay,
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
            });
            TemplateProperty.OverrideMetadata(typeof(IntegerUpDown),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(IntegerUpDown)) { VisualTree = box }));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            TextBox = GetTemplateChild("PART_TextBox") as TextBox;
        }

        /// <summary>Runs on every change of Text: text that parses as an integer sets Value, empty text clears it.</summary>
        protected virtual void OnTextChanged(string oldValue, string newValue)
        {
            int parsed;
            if (string.IsNullOrEmpty(newValue))
                Value = null;
            else if (int.TryParse(newValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out parsed))
                Value = parsed;
        }

        private void SyncTextFromValue()
        {
            string text = Value.HasValue ? Value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            if (Text != text)
                Text = text;
        }
    }
}
