/*
 * Runs a DoubleAnimation on a property of its element, chosen by name, each time the trigger
 * fires. It executes the OnCompleted command with OnCompletedParameters whenever that animation
 * completes. The property name defaults to Opacity. OnAttached and OnDetaching manage the
 * Completed subscription around freezing, so Animation must already be set when the action
 * attaches, since both methods dereference it.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace PelvaZo.Behaviors;

public class AnimationTrigger : TriggerAction<FrameworkElement>
{
    public static readonly DependencyProperty OnCompletedProperty = DependencyProperty.Register("OnCompleted", typeof(ICommand), typeof(AnimationTrigger));

    public static readonly DependencyProperty OnCompletedParametersProperty = DependencyProperty.Register("OnCompletedParameters", typeof(object), typeof(AnimationTrigger));

    public static readonly DependencyProperty AnimationProperty = DependencyProperty.Register("Animation", typeof(DoubleAnimation), typeof(AnimationTrigger));

    public static readonly DependencyProperty AnimationDependencyPropertyProperty = DependencyProperty.Register("AnimationDependencyProperty", typeof(string), typeof(AnimationTrigger), new PropertyMetadata("Opacity"));
    public ICommand OnCompleted
    {
        get
        {
            return (ICommand)GetValue(OnCompletedProperty);
        }

        set
        {
            SetValue(OnCompletedProperty, value);
        }
    }

    public object OnCompletedParameters
    {
        get
        {
            return GetValue(OnCompletedParametersProperty);
        }

        set
        {
            SetValue(OnCompletedParametersProperty, value);
        }
    }

    public DoubleAnimation Animation
    {
        get
        {
            return (DoubleAnimation)GetValue(AnimationProperty);
        }

        set
        {
            SetValue(AnimationProperty, value);
        }
    }

    public string AnimationDependencyProperty
    {
        get
        {
            return (string)GetValue(AnimationDependencyPropertyProperty);
        }

        set
        {
            SetValue(AnimationDependencyPropertyProperty, value);
        }
    }

    protected override void Invoke(object parameter)
    {
        // The name is resolved against the element's runtime type, so it must name a dependency
        // property available on that type.
        var property = DependencyPropertyDescriptor.FromName(AnimationDependencyProperty, AssociatedObject.GetType(), AssociatedObject.GetType());

        AssociatedObject?.BeginAnimation(property?.DependencyProperty, Animation);
    }

    protected override void OnAttached()
    {
        base.OnAttached();

        // A frozen animation cannot take a handler, so it is replaced by an editable clone and the
        // frozen original stays unchanged.
        if (Animation.IsFrozen)
        {
            Animation = Animation.Clone();
        }

        Animation.Completed += OnAnimationCompleted;
        // Freezing must follow the subscription, since a frozen instance rejects further changes.
        Animation.Freeze();
    }

    protected override void OnDetaching()
    {
        // A frozen instance cannot drop its handler, so it is swapped for an editable clone, and
        // the handler is removed from whichever instance remains.
        if (Animation.IsFrozen)
        {
            Animation = Animation.Clone();
        }

        Animation.Completed -= OnAnimationCompleted;
    }

    /// <summary>
    /// Fires for the instance subscribed in OnAttached; with no command bound, nothing runs.
    /// </summary>
    private void OnAnimationCompleted(object sender, EventArgs e)
    {
        OnCompleted?.Execute(OnCompletedParameters);
    }
}
