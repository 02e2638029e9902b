/*
 * An icon container that exposes a status value, a width and height, and corner rounding as
 * dependency properties. None of them has a change callback, so their effect depends entirely on
 * what binds to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views
{
    public partial class RoundIcon : UserControl
    {
        public RoundIcon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed as object, so any value such as an enum or a string can be supplied. It is null by
        /// default.
        /// </summary>
        public object Status
        {
            get { return (object)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register(
                "Status", typeof(object), typeof(RoundIcon),
                new UIPropertyMetadata(null)
            );

        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        /// <summary>
        /// The default icon size is 22 by 22 together with IconHeight, and values are stored
        /// without any range checks.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register(
                nameof(IconWidth), typeof(double), typeof(RoundIcon),
                new UIPropertyMetadata(22.0)
            );

        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register(
                nameof(IconHeight), typeof(double), typeof(RoundIcon),
                new UIPropertyMetadata(22.0)
            );

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Registered with FrameworkPropertyMetadata, unlike the other properties. Its default
        /// radius of 90 on every corner is far larger than half of the default 22-unit icon size.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(
                nameof(CornerRadius),
                typeof(CornerRadius),
                typeof(RoundIcon),
                new FrameworkPropertyMetadata(new CornerRadius(90.0))
            );
    }
}
