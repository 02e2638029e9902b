/*
 * Code-behind for an account badge control that holds three dependency properties, a signed-in
 * flag, an initials string and a font size for those initials. Callers set or bind these values
 * and the control's markup can read them; the class itself has no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for AccountIcon.xaml
    /// </summary>
    public partial class AccountIcon : UserControl
    {
        public AccountIcon()
        {
            this.InitializeComponent();
        }
        
        #region IsSignedIn

        /// <summary>
        /// Defaults to false, so the control reads as not signed in until a binding or caller sets
        /// it.
        /// </summary>
        public static readonly DependencyProperty IsSignedInProperty = DependencyProperty.Register(
            nameof(IsSignedIn),
            typeof(bool),
            typeof(AccountIcon),
            new PropertyMetadata(false)
        );

        public bool IsSignedIn
        {
            get => (bool)GetValue(IsSignedInProperty);
            set => SetValue(IsSignedInProperty, value);
        }

        #endregion

        /// <summary>
        /// Defaults to an empty string rather than null, so readers of Initials get "" when nothing
        /// has been set.
        /// </summary>
        public static readonly DependencyProperty InitialsProperty = DependencyProperty.Register(
            nameof(Initials),
            typeof(string),
            typeof(AccountIcon),
            new PropertyMetadata(string.Empty)
        );
        public string Initials
        {
            get => (string)base.GetValue(InitialsProperty);
            set => base.SetValue(InitialsProperty, value);
        }

        /// <summary>
        /// The default of 16.0 is a WPF font size in device-independent units and applies until
        /// overridden.
        /// </summary>
        public static readonly DependencyProperty InitialsFontSizeProperty = DependencyProperty.Register(
            nameof(InitialsFontSize),
            typeof(double),
            typeof(AccountIcon),
            new PropertyMetadata(16.0)
        );

        public double InitialsFontSize
        {
            get => (double)base.GetValue(InitialsFontSizeProperty);
            set => base.SetValue(InitialsFontSizeProperty, value);
        }
    }
}
