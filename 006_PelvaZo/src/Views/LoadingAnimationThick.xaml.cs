/*
 * A rotating loading indicator that starts its storyboard as soon as it is constructed. After
 * that, it starts or stops the storyboard as visibility changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PelvaZo.Views
{
    public partial class LoadingAnimationThick : UserControl
    {
        private Storyboard _storyBoard;

        public LoadingAnimationThick()
        {
            InitializeComponent();

            _storyBoard = TryFindResource("RotateStoryboard") as Storyboard;
            // Starting here means the rotation runs even before the first visibility change is
            // raised.
            _storyBoard.Begin();
        }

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
