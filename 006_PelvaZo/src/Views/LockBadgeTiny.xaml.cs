/*
 * A small lock badge with no properties, whose code only loads its markup.
 */
using System.Windows.Controls;

namespace PelvaZo.Views
{
    public partial class LockBadgeTiny : UserControl
    {
        public LockBadgeTiny()
        {
            InitializeComponent();
        }
    }
}
