/*
 * Code-behind for an alert control that holds an alert message, a last-updated text and a refresh
 * command as dependency properties for callers and bindings. It has no logic of its own and never
 * invokes the command itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelvaZo.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for ConnectionAlert.xaml
    /// </summary>
    public partial class ConnectionAlert : UserControl
    {
        public ConnectionAlert()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Registered without metadata, so the default is null rather than an empty string.
        /// </summary>
        public static readonly DependencyProperty AlertTextProperty =
            DependencyProperty.Register(
                nameof(AlertText),
                typeof(string),
                typeof(ConnectionAlert)
            );

        public string AlertText
        {
            get => (string)GetValue(AlertTextProperty);
            set => SetValue(AlertTextProperty, value);
        }

        /// <summary>
        /// This also defaults to null; the class does no formatting of the text.
        /// </summary>
        public static readonly DependencyProperty LastUpdatedTextProperty =
           DependencyProperty.Register(
               nameof(LastUpdatedText),
               typeof(string),
               typeof(ConnectionAlert)
           );

        public string LastUpdatedText
        {
            get => (string)GetValue(LastUpdatedTextProperty);
            set => SetValue(LastUpdatedTextProperty, value);
        }

        /// <summary>
        /// The command is only exposed here, for the markup or callers to wire up.
        /// </summary>
        public static readonly DependencyProperty RefreshCommandProperty =
            DependencyProperty.Register(
                nameof(RefreshCommand),
                typeof(ICommand),
                typeof(ConnectionAlert)
            );

        public ICommand RefreshCommand
        {
            get => (ICommand)GetValue(RefreshCommandProperty);
            set => SetValue(RefreshCommandProperty, value);
        }
    }
}
