/*
 * A loading logo control whose code only loads its markup.
 */
using System.Windows.Controls;

namespace PelvaZo.Views
{
    public partial class LoadingLogo : UserControl
    {
        public LoadingLogo()
        {
            InitializeComponent();
        }
    }
}
