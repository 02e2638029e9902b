/*
 * Adds a string dependency property for placeholder text to the WPF TextBox, so styles, templates
 * and bindings can read and set it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Draberia.UI.Controls
{
    public class TextBoxWithPlaceholder : TextBox
    {
        static TextBoxWithPlaceholder()
        {
            // Takes the style in Themes/Generic.xaml, which shows the placeholder.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxWithPlaceholder), new FrameworkPropertyMetadata(typeof(TextBoxWithPlaceholder)));
        }

        public const string PlaceholderTextPropertyName = "PlaceholderText";
        /// <summary>
        /// Defaults to an empty string and sets AffectsRender, so changing the text invalidates
        /// rendering and the placeholder redraws.
        /// </summary>
        public static readonly DependencyProperty PlaceholderTextProperty = DependencyProperty.Register(
             name: PlaceholderTextPropertyName,
             propertyType: typeof(string),
             ownerType: typeof(TextBoxWithPlaceholder),
             typeMetadata: new FrameworkPropertyMetadata(string.Empty) { AffectsRender = true });

        [Bindable(true)]
        [Description("Gets or sets the place holder text.")]
        [Category($"{nameof(TextBoxWithPlaceholder)}")]
        public string PlaceholderText
        {
            // Keep only GetValue/SetValue here, because XAML and bindings can set the dependency
            // property without calling this wrapper.
            get { return (string)GetValue(PlaceholderTextProperty); }
            set { SetValue(PlaceholderTextProperty, value); }
        }
    }
}
