using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityDataBreachesView.xaml
    /// </summary>
    public partial class IdentityDataBreachesView 
    {
        /// <summary>
        /// Markup is loaded here before any named element can be used.
        /// </summary>
        public IdentityDataBreachesView()
        {
            InitializeComponent();
        }
    }
}
