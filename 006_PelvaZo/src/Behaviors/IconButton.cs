using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Behaviors
{
    /// <summary>
    /// IconButton serves to notify styles of updates within the ControlTemplate
    /// Although Buttons (and ToggleButtons) have Click and Checked/Unchecked, those events are less clear than NotifyButton
    /// as they lack a notification flag of whether the Icon is ON
    /// </summary>
    public class IconButton : Button
    {
        /// <summary>
        /// Registered as attached with a "DEFAULT" string default, so templates and styles can test
        /// this value whether or not it is set.
        /// </summary>
        public static readonly DependencyProperty IconStyleProperty =
            DependencyProperty.RegisterAttached("IconStyle", typeof(object), typeof(IconButton), new PropertyMetadata("DEFAULT"));

        public object IconStyle
        {
            get { return GetValue(IconStyleProperty); }
            set { SetValue(IconStyleProperty, value); }
        }
    }
}
