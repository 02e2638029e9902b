using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for QuarantinedItemsView.xaml
    /// </summary>

    public partial class QuarantinedItemsView
    {
        /// <summary>
        /// Markup is loaded here, and named elements are null until it runs.
        /// </summary>
        public QuarantinedItemsView()
        {
            InitializeComponent();
        }
    }
}
