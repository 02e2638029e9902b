/*
 * Code-behind for a user control with no logic beyond InitializeComponent loading its XAML
 * content.
 */
using System.Windows.Controls;

namespace PelvaZo.Views.WelcomeFlow
{
    /// <summary>
    /// Interaction logic for LetsGetYouProtectedView.xaml
    /// </summary>
    public partial class LetsGetYouProtectedView : UserControl
    {
        public LetsGetYouProtectedView()
        {
            InitializeComponent();
        }
    }
}
