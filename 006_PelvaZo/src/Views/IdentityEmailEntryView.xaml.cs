using System.Windows;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityEmailEntryView.xaml
    /// </summary>
    public partial class IdentityEmailEntryView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityEmailEntryView()
        {
            InitializeComponent();
        }
    }
}
