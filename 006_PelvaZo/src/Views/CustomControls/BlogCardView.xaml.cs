/*
 * Code-behind for a blog card control that exposes a read-more command and a small-card flag for
 * callers and the markup to set; it has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelvaZo.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for BlogCardView.xaml
    /// </summary>
    public partial class BlogCardView : UserControl
    {
        public BlogCardView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Registered without metadata, so the default is null and nothing in this class invokes
        /// the command.
        /// </summary>
        public static readonly DependencyProperty ReadMoreCommandProperty =
            DependencyProperty.Register(
                nameof(ReadMoreCommand),
                typeof(ICommand),
                typeof(BlogCardView)
            );

        public ICommand ReadMoreCommand
        {
            get => (ICommand)GetValue(ReadMoreCommandProperty);
            set => SetValue(ReadMoreCommandProperty, value);
        }

        /// <summary>
        /// With no metadata the default is false, the default value for bool.
        /// </summary>
        public static readonly DependencyProperty IsSmallCardProperty =
            DependencyProperty.Register(
                nameof(IsSmallCard),
                typeof(bool),
                typeof(BlogCardView)
            );

        public bool IsSmallCard
        {
            get => (bool)GetValue(IsSmallCardProperty);
            set => SetValue(IsSmallCardProperty, value);
        }
    }
}
