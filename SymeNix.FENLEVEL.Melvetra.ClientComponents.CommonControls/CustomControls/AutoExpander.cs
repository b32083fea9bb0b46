/*
 * Extends the WPF Expander with extra dependency properties for header alignment, an auto-hide
 * flag, an ellipse visibility, and the position and visibility of a pin, which a control template
 * can bind to. The class only stores these values. AutoHide is the only one with logic: a change
 * to it runs a static callback that raises the instance event OnAutoHideChanged. A static
 * constructor points the default style key at this type, so the control's look comes from a style
 * defined for AutoExpander rather than from Expander's.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;
using System.Runtime.CompilerServices;


namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.CustomControls
{
    public class AutoExpander : Expander
    {
        #region Dependency Properties

        /// <summary>
        /// Unset values fall back to the enum default, which is Left for HorizontalAlignment, as
        /// with the other alignment properties below. The Visibility properties fall back to
        /// Visible.
        /// </summary>
        public static readonly DependencyProperty HeaderAlignmentProperty =
            DependencyProperty.Register("HeaderAlignment", typeof(HorizontalAlignment), typeof(AutoExpander), new PropertyMetadata(default(HorizontalAlignment)));


        /// <summary>
        /// No default is given, so AutoHide starts false. WPF calls the callback only when the
        /// effective value actually changes, so setting the same value twice raises nothing.
        /// </summary>
        public static readonly DependencyProperty AutoHideProperty =
                DependencyProperty.Register("AutoHide", typeof(bool), typeof(AutoExpander), new PropertyMetadata((d, e) => AutoHideChangedCallback(d, e)));


        public static readonly DependencyProperty DrawEllipseProperty =
            DependencyProperty.Register("DrawEllipse", typeof(Visibility), typeof(AutoExpander), new PropertyMetadata(default(Visibility)));


        public static readonly DependencyProperty PinVerticalAlignmentProperty =
            DependencyProperty.Register("PinVerticalAlignment", typeof(VerticalAlignment), typeof(AutoExpander), new PropertyMetadata(default(VerticalAlignment)));


        public static readonly DependencyProperty PinHorizontalAlignmentProperty =
            DependencyProperty.Register("PinHorizontalAlignment", typeof(HorizontalAlignment), typeof(AutoExpander), new PropertyMetadata(default(HorizontalAlignment)));

        public static readonly DependencyProperty PinVisibilityProperty =
            DependencyProperty.Register("PinVisibility", typeof(Visibility), typeof(AutoExpander), new PropertyMetadata(default(Visibility)));


        #endregion


        #region Events


        /// <summary>
        /// The event carries no old or new value, so handlers read AutoHide on the sender to learn
        /// the new state.
        /// </summary>
        public event EventHandler OnAutoHideChanged;


        #endregion


        #region Properties


        /// <summary>
        /// These wrappers are only convenience accessors: XAML and bindings call SetValue directly,
        /// so logic added to any of these setters would be skipped. Put such logic in a
        /// property-changed callback, as AutoHide does.
        /// </summary>
        public HorizontalAlignment HeaderAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HeaderAlignmentProperty);
            }
            set
            {
                SetValue(HeaderAlignmentProperty, value);
            }
        }


        public bool AutoHide
        {
            get { return (bool)GetValue(AutoHideProperty); }
            set { SetValue(AutoHideProperty, value); }
        }


        public Visibility DrawEllipse
        {
            get { return (Visibility)GetValue(DrawEllipseProperty); }
            set { SetValue(DrawEllipseProperty, value); }
        }


        public VerticalAlignment PinVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(PinVerticalAlignmentProperty); }
            set { SetValue(PinVerticalAlignmentProperty, value); }
        }


        public HorizontalAlignment PinHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(PinHorizontalAlignmentProperty); }
            set { SetValue(PinHorizontalAlignmentProperty, value); }
        }


        public Visibility PinVisibility
        {
            get { return (Visibility)GetValue(PinVisibilityProperty); }
            set { SetValue(PinVisibilityProperty, value); }
        }


        #endregion

        #region Event Callbacks


        /// <summary>
        /// Dependency property callbacks are static, so the instance is recovered from d before the
        /// event is raised. Subscribers receive the expander as sender.
        /// </summary>
        private static void AutoHideChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var expander = d as AutoExpander;

            if (expander != null)
                if (expander.OnAutoHideChanged != null)
                    expander.OnAutoHideChanged(expander, new EventArgs());
        }


        #endregion

        #region Contructors


        /// <summary>
        /// Without this override the control would use Expander's default template, and the added
        /// properties would have nothing to display them.
        /// </summary>
        static AutoExpander()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AutoExpander), new FrameworkPropertyMetadata(typeof(AutoExpander)));
        }


        #endregion
    }
}
