/*
 * Draws a circular countdown. A progress percentage moves the end point of an arc segment around a
 * fixed circle. A TimeSpan value becomes m:ss text whose colors change as time runs low. The two
 * dependency properties are independent, and each change callback writes straight into the named
 * parts ArcSeg, ArcPath, EllipsePart and TextPart, so InitializeComponent must have run first.
 * Colors come from application-wide brush resources looked up on every change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PelvaZo.Views
{
    public partial class CircleProgressAnimation : UserControl
    {
        public CircleProgressAnimation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Progress as a percentage, where 100 maps to one full turn of the arc and 0 puts the
        /// arc's end at the top of the circle.
        /// </summary>
        public double ProgressValue
        {
            get { return (double)GetValue(ProgressValueProperty); }
            set { SetValue(ProgressValueProperty, value); }
        }

        public static readonly DependencyProperty ProgressValueProperty =
            DependencyProperty.Register(
                "ProgressValue", typeof(double), typeof(CircleProgressAnimation),
                new PropertyMetadata(default(double), OnProgressValueChanged)
            );

        /// <summary>
        /// Converts the percentage to an angle, then to a point on a circle of radius 15 centred at
        /// (16,16), and moves the arc's end there. The arc's start point is never changed here.
        /// </summary>
        private static void OnProgressValueChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            CircleProgressAnimation circleProgressAnimation = dependencyObject as CircleProgressAnimation;

            if (circleProgressAnimation != null)
            {
                double radius = 15;
                double xCenter = 16;
                double yCenter = 16;
                var newValue = (double)e.NewValue;
                circleProgressAnimation.ArcSeg.Size = new Size(radius, radius);


                // Calculate new end point based on new value
                double angle = (90 - newValue / 100 * 360) * (Math.PI / 180);

                // Worked values: 0 gives an angle of 90° and an end point of (16,1) at the top. 25
                // gives 0° and (31,16), and 50 gives −90° and (16,31). Y is subtracted because
                // screen Y grows downward, so rising values move the end clockwise.
                double xEndPoint = xCenter + radius * Math.Cos(angle);
                double yEndPoint = yCenter - radius * Math.Sin(angle);

                if (circleProgressAnimation.ArcSeg != null)
                {
                    // From 50 up the arc spans at least half the circle, so the large-arc flag is
                    // needed; without it the shorter arc to the same end point would be drawn.
                    circleProgressAnimation.ArcSeg.IsLargeArc = newValue >= 50;
                    circleProgressAnimation.ArcSeg.Point = new Point(xEndPoint, yEndPoint);
                }
            }
        }

        /// <summary>
        /// Expected to hold a TimeSpan. The callback ignores any other value, leaving the text and
        /// colors as they were.
        /// </summary>
        public double SecondsValue
        {
            get { return (double)GetValue(SecondsValueProperty); }
            set { SetValue(SecondsValueProperty, value); }
        }

        public static readonly DependencyProperty SecondsValueProperty =
            DependencyProperty.Register(
                "SecondsValue", typeof(object), typeof(CircleProgressAnimation),
                new PropertyMetadata(default(double), OnSecondsValueChanged)
            );

        private static void OnSecondsValueChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            CircleProgressAnimation circleProgressAnimation = dependencyObject as CircleProgressAnimation;

            if (circleProgressAnimation != null)
            {
                var newValue = e.NewValue;
                if (newValue is TimeSpan)
                {
                    var timeSpanValue = (TimeSpan)newValue;
                    // Only the minutes component and the seconds are shown, so 75 seconds becomes
                    // "1:15".
                    circleProgressAnimation.TextPart.Text = timeSpanValue.ToString("m\\:ss");
                    // More than 10 seconds left uses the normal brushes. Exactly 10 seconds falls
                    // into the error branch below.
                    if (timeSpanValue.TotalSeconds > 10)
                    {
                        circleProgressAnimation.EllipsePart.Stroke =
                            (Brush)Application.Current.Resources["RENROBEX.Brushes.Brand"];
                        circleProgressAnimation.ArcPath.Stroke =
                            (Brush)Application.Current.Resources["RENROBEX.Brushes.Background.Secondary"];
                        circleProgressAnimation.TextPart.Foreground =
                            (Brush)Application.Current.Resources["RENROBEX.Brushes.Font.Primary.OnPrimaryBackground"];
                    }
                    else if (timeSpanValue.TotalSeconds == 0)
                    {
                        // At zero only the ring stroke changes, and the arc and text keep whatever
                        // brushes the previous value set.
                        circleProgressAnimation.EllipsePart.Stroke =
                            (Brush)Application.Current.Resources["RENROBEX.Brushes.Background.Secondary"];
                    }
                    else
                    {
                        // Between zero and ten seconds, and for negative spans, the ring and text
                        // switch to the error brush.
                        circleProgressAnimation.EllipsePart.Stroke = (Brush)Application.Current.Resources[
                                "RENROBEX.Brushes.Font.Status.Error.OnPrimaryBackground"
                            ];
                        circleProgressAnimation.ArcPath.Stroke =
                            (Brush)Application.Current.Resources["RENROBEX.Brushes.Background.Secondary"];
                        circleProgressAnimation.TextPart.Foreground =
                            (Brush)Application.Current.Resources["RENROBEX.Brushes.Font.Status.Error.OnPrimaryBackground"];
                    }
                }
            }
        }
    }
}
