/*
 * A small user control that exposes Text and TextAutomationId as dependency properties, so that
 * markup, styles or bindings can set them; its constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for TrialBadge.xaml
    /// </summary>
    public partial class TrialBadge : UserControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(object), typeof(TrialBadge), new UIPropertyMetadata(null));

        /// <summary>
        /// The property is typed object with a null default, so it accepts any value and stores it
        /// as given.
        /// </summary>
        public static readonly DependencyProperty TextAutomationIdProperty = DependencyProperty.Register(
            nameof(TextAutomationId), typeof(object), typeof(TrialBadge), new UIPropertyMetadata(null));

        public TrialBadge()
        {
            InitializeComponent();
        }

        public object Text
        {
            get => GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public object TextAutomationId
        {
            get => GetValue(TextAutomationIdProperty);
            set => SetValue(TextAutomationIdProperty, value);
        }
    }
}
