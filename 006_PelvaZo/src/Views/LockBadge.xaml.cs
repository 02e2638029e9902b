/*
 * A badge control that exposes one bindable Text value, which the code only stores.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views
{
    public partial class LockBadge : UserControl
    {
        public LockBadge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed as object and null by default, with no change callback to react to new values.
        /// </summary>
        public object Text
        {
            get { return (object)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text", typeof(object), typeof(LockBadge),
                new UIPropertyMetadata(null)
            );
    }
}
