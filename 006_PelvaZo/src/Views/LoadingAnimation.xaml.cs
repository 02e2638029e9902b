/*
 * Runs a rotation storyboard only while the control is visible. It starts the storyboard when the
 * control becomes visible and stops it when the control is hidden.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PelvaZo.Views
{
    public partial class LoadingAnimation : UserControl
    {
        private Storyboard _storyBoard;

        public LoadingAnimation()
        {
            InitializeComponent();

            _storyBoard = TryFindResource("RotateStoryboard") as Storyboard;
        }

        /// <summary>
        /// Does nothing when the RotateStoryboard resource was not found at construction.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_storyBoard == null) return;

            if ((bool)e.NewValue)
            {
                _storyBoard.Begin();
            }
            else
            {
                _storyBoard.Stop();
            }
        }
    }
}
