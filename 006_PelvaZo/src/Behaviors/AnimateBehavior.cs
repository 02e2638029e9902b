/*
 * Moves a Grid on a Canvas whenever its attached AnimateRequested value becomes a Point, animating
 * Canvas.Left and Canvas.Top toward it with one shared duration. The change callback gets that
 * duration from GetDuration, which scales the DistanceBetween the old and new Points. Non-Point
 * values and non-Grid senders are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PelvaZo.Behaviors;

public class AnimateBehavior
{
    public static readonly DependencyProperty AnimateRequestedProperty =
    DependencyProperty.RegisterAttached("AnimateRequested", typeof(object), typeof(AnimateBehavior), new PropertyMetadata(null, OnAnimateRequestedChanged));

    private static void OnAnimateRequestedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        if (sender is Grid o)
        {
            if (e.NewValue is Point newPoint)
            {
                TimeSpan duration = TimeSpan.FromMilliseconds(1000);

                // The first Point, with no earlier one, keeps the fixed 1000 ms.
                if (e.OldValue is Point oldPoint)
                {
                    duration = TimeSpan.FromMilliseconds(GetDuration(oldPoint, newPoint));
                }

                // Base values are set too, so the Grid stays at the target if the animations are
                // removed.
                Canvas.SetLeft(o, newPoint.X);
                Canvas.SetTop(o, newPoint.Y);
                o.BeginAnimation(Canvas.LeftProperty, new DoubleAnimation(newPoint.X, duration));
                o.BeginAnimation(Canvas.TopProperty, new DoubleAnimation(newPoint.Y, duration));
            }
        }
    }

    private static readonly double s_minimumAnimationTime = 500.0;
    private static readonly double s_maxDistance = 425.25;

    private static double GetDuration(Point oldValue, Point newValue)
    {
        // Example: from (0,0) to (300,400) the distance is 500, giving 500 + 500*1000/425.25 ≈
        // 1675.78 ms.
        double animationTime = DistanceBetween(oldValue, newValue) * 1000 / s_maxDistance;
        return s_minimumAnimationTime + animationTime;
    }

    private static double DistanceBetween(Point oldValue, Point newValue)
    {
        double x = oldValue.X - newValue.X;
        double y = oldValue.Y - newValue.Y;

        return Math.Round(
            Math.Sqrt(x * x + y * y),
            2,
            MidpointRounding.AwayFromZero);
    }

    public static object GetAnimateRequested(DependencyObject obj)
    {
        return obj.GetValue(AnimateRequestedProperty);
    }

    public static void SetAnimateRequested(DependencyObject obj, object value)
    {
        obj.SetValue(AnimateRequestedProperty, value);
    }
}
