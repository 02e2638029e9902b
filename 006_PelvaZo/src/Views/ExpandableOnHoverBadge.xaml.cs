/*
 * Holds four object-typed dependency properties for a badge. All default to null and none has a
 * change callback, so this code only stores values, and any display or hover behaviour comes from
 * whatever binds to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views
{
    public partial class ExpandableOnHoverBadge : UserControl
    {
        public ExpandableOnHoverBadge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed as object, so a string or any other content can be supplied. It is null by default
        /// and has no validation.
        /// </summary>
        public object Text
        {
            get { return (object)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text", typeof(object), typeof(ExpandableOnHoverBadge),
                new UIPropertyMetadata(null)
            );

        /// <summary>
        /// Paired with Text and stored exactly as given, with no conversion to string and no
        /// callback.
        /// </summary>
        public object TextAutomationId
        {
            get { return (object)GetValue(TextAutomationIdProperty); }
            set { SetValue(TextAutomationIdProperty, value); }
        }

        public static readonly DependencyProperty TextAutomationIdProperty =
            DependencyProperty.Register(
                "TextAutomationId", typeof(object), typeof(ExpandableOnHoverBadge),
                new UIPropertyMetadata(null)
            );

        /// <summary>
        /// A second text value held apart from Text, so the two can be set and bound independently
        /// of each other.
        /// </summary>
        public object ExpandedText
        {
            get { return (object)GetValue(ExpandedTextProperty); }
            set { SetValue(ExpandedTextProperty, value); }
        }

        public static readonly DependencyProperty ExpandedTextProperty =
            DependencyProperty.Register(
                "ExpandedText", typeof(object), typeof(ExpandableOnHoverBadge),
                new UIPropertyMetadata(null)
            );

        /// <summary>
        /// Paired with ExpandedText and, like the other properties, stored as given with a null
        /// default.
        /// </summary>
        public object ExpandedTextAutomationId
        {
            get { return (object)GetValue(ExpandedTextAutomationIdProperty); }
            set { SetValue(ExpandedTextAutomationIdProperty, value); }
        }

        public static readonly DependencyProperty ExpandedTextAutomationIdProperty =
            DependencyProperty.Register(
                "ExpandedTextAutomationId", typeof(object), typeof(ExpandableOnHoverBadge),
                new UIPropertyMetadata(null)
            );
    }
}
