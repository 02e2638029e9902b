/*
 * Animates a ProgressBar's Value instead of setting it. Bindings target ProgressValue, and each
 * change starts a 0.5 second ease-in-out animation of the attached bar's Value from the previous
 * ProgressValue to the new one.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PelvaZo.Behaviors;

public class AnimateProgressBarBehavior : Behavior<ProgressBar>
{
    public static readonly DependencyProperty ProgressValueProperty = DependencyProperty.Register("ProgressValue", typeof(double), typeof(AnimateProgressBarBehavior),
    new PropertyMetadata(0d, OnProgressValueChanged));

    public double ProgressValue
    {
        get
        {
            return (double)GetValue(ProgressValueProperty);
        }

        set
        {
            SetValue(ProgressValueProperty, value);
        }
    }

    private static void OnProgressValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is AnimateProgressBarBehavior behavior)
        {
            behavior.Animate(e);
        }
    }

    private void Animate(DependencyPropertyChangedEventArgs e)
    {
        // Changes made while no bar is attached update ProgressValue only and animate nothing.
        if (AssociatedObject != null)
        {
            // Starting From the old value means a change that arrives mid-animation begins at the
            // previous target, not at the bar's displayed position.
            var doubleAnimation = new DoubleAnimation
            {
                EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseInOut },
                From = (double)e.OldValue,
                To = (double)e.NewValue,
                Duration = new Duration(TimeSpan.FromSeconds(0.5))
            };
            AssociatedObject.BeginAnimation(ProgressBar.ValueProperty, doubleAnimation);
        }
    }
}
