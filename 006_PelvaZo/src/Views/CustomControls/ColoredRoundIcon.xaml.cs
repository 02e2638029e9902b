/*
 * Code-behind for a round icon control that holds its size, corner radius, background and
 * foreground brushes, and drawing geometry as dependency properties. Callers set or bind these
 * values, and the control's markup can read them; the class contains no logic beyond registering
 * and exposing them. The defaults give a 22 by 22 icon with a large corner radius and no brushes
 * or geometry until they are supplied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PelvaZo.Views.CustomControls
{
    /// <summary>
    /// Interaction logic for ColoredRoundIcon.xaml
    /// </summary>
    public partial class ColoredRoundIcon : UserControl
    {
        public ColoredRoundIcon()
        {
            InitializeComponent();
        }

        #region IconWidth

        /// <summary>
        /// UIPropertyMetadata here and the parameterless FrameworkPropertyMetadata below both set
        /// no layout flags, so they behave alike apart from the default value.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register(
            nameof(IconWidth),
            typeof(double),
            typeof(ColoredRoundIcon),
            new UIPropertyMetadata(22.0)
        );

        public double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        #endregion

        #region IconHeight

        /// <summary>
        /// Together with IconWidth, this gives a square 22 by 22 icon by default.
        /// </summary>
        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register(
            nameof(IconHeight),
            typeof(double),
            typeof(ColoredRoundIcon),
            new UIPropertyMetadata(22.0)
        );

        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        #endregion

        #region CornerRadius

        /// <summary>
        /// A radius of 90 on every corner is far above half of the 22 default size, so by default
        /// the corners are as round as the size allows.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            nameof(CornerRadius),
            typeof(CornerRadius),
            typeof(ColoredRoundIcon),
            new FrameworkPropertyMetadata(new CornerRadius(90))
        );

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        #endregion

        #region IconBackground

        /// <summary>
        /// The parameterless metadata leaves the default at null, so there is no background until
        /// one is set.
        /// </summary>
        public static readonly DependencyProperty IconBackgroundProperty = DependencyProperty.Register(
            nameof(IconBackground),
            typeof(Brush),
            typeof(ColoredRoundIcon),
            new FrameworkPropertyMetadata()
        );

        public Brush IconBackground
        {
            get => (Brush)GetValue(IconBackgroundProperty);
            set => SetValue(IconBackgroundProperty, value);
        }

        #endregion

        #region IconForeground

        /// <summary>
        /// This also defaults to null, so there is no foreground brush until one is supplied.
        /// </summary>
        public static readonly DependencyProperty IconForegroundProperty = DependencyProperty.Register(
            nameof(IconForeground),
            typeof(Brush),
            typeof(ColoredRoundIcon),
            new FrameworkPropertyMetadata()
        );

        public Brush IconForeground
        {
            get => (Brush)GetValue(IconForegroundProperty);
            set => SetValue(IconForegroundProperty, value);
        }

        #endregion

        #region IconGeometry

        /// <summary>
        /// This defaults to null, so the icon has no shape to draw until a geometry is set.
        /// </summary>
        public static readonly DependencyProperty IconGeometryProperty = DependencyProperty.Register(
            nameof(IconGeometry),
            typeof(Geometry),
            typeof(ColoredRoundIcon),
            new FrameworkPropertyMetadata()
        );

        public Geometry IconGeometry
        {
            get => (Geometry)GetValue(IconGeometryProperty);
            set => SetValue(IconGeometryProperty, value);
        }

        #endregion
    }
}
