/*
 * Code-behind for a XAML view; the constructor only calls InitializeComponent to build its element
 * tree.
 */
using System.Windows.Controls;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for IdentityCategoryResultsNotFoundView.xaml
    /// </summary>
    public partial class IdentityCategoryResultsNotFoundView 
    {
        public IdentityCategoryResultsNotFoundView()
        {
            InitializeComponent();
        }
    }
}
