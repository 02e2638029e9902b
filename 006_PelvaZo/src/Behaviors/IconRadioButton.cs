using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PelvaZo.Behaviors
{
    /// <summary>
    /// IconRadioButton serves to notify styles of updates within the ControlTemplate
    /// Although a RadioButton has Checked/Unchecked, those events are less clear than NotifyButton
    /// as they lack a notification flag of whether the Icon is ON
    /// </summary>
    public class IconRadioButton : RadioButton
    {
        #region Radio Button Style
        /// <summary>
        /// Lets the template use a separate style for the icon part of the radio button.
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty =
            DependencyProperty.Register("IconStyle", typeof(Style), typeof(IconRadioButton), new PropertyMetadata(null));

        public Style IconStyle
        {
            get { return (Style)GetValue(IconStyleProperty); }
            set { SetValue(IconStyleProperty, value); }
        }
        #endregion

        #region Fill Color
        // The radio button color may need to be dynamic
        // the high-contrast buttons have a fill that inverts the underlying background
        public static readonly DependencyProperty IconFillProperty =
            DependencyProperty.Register("IconFill", typeof(Brush), typeof(IconRadioButton), new PropertyMetadata(null));

        /// <summary>
        /// Null by default, so a template must supply its own fallback fill when none is set.
        /// </summary>
        public Brush IconFill
        {
            get { return (Brush)GetValue(IconFillProperty); }
            set { SetValue(IconFillProperty, value); }
        }
        #endregion
    }
}
