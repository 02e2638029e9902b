/*
 * A user control that slides a Border inside its inner ToggleButton's template left or right when
 * IsChecked changes. On Loaded it finds the Border named "AnimatedObject", sizes it to half the
 * control's width, and plays the checked animation at once if the control starts checked. Later
 * IsChecked changes reach OnIsCheckedChanged through the property callback, which does nothing
 * until that Border has been found. The two animations are built on first use from the Border's
 * width and then reused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PelvaZo.Views.CustomControls;

public partial class SlidingButton : UserControl
{
    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(SlidingButton));
    public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(SlidingButton));
    public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(SlidingButton), new FrameworkPropertyMetadata(new CornerRadius(16.0)));
    /// <summary>
    /// The callback treats a null (indeterminate) value as false, so it animates the same as
    /// unchecked.
    /// </summary>
    public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(SlidingButton), new PropertyMetadata(false, (dependencyObject, args) => (dependencyObject as SlidingButton)?.OnIsCheckedChanged(((bool?) args.NewValue).GetValueOrDefault())));
    public static readonly DependencyProperty CheckedContentProperty = DependencyProperty.Register("CheckedContent", typeof(UIElement), typeof(SlidingButton));
    public static readonly DependencyProperty UncheckedContentProperty = DependencyProperty.Register("UncheckedContent", typeof(UIElement), typeof(SlidingButton));

    /// <summary>
    /// Set in OnLoaded; while null, OnIsCheckedChanged returns without animating.
    /// </summary>
    private Border _animatedObject;
    /// <summary>
    /// Both animations are created once, from the Border width at the first toggle, so a later
    /// resize does not change their end points.
    /// </summary>
    private DoubleAnimation _slideRight;
    private DoubleAnimation _slideLeft;

    public SlidingButton() => InitializeComponent();

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // Setup waits for Loaded because it needs the applied template of the inner button and the
        // control's Width.
        WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(this, "Loaded", new EventHandler<RoutedEventArgs>(OnLoaded));
    }

    private void OnLoaded(object sender, RoutedEventArgs? e)
    {
        if (!(sender is SlidingButton slidingButton)) 
            return;
        _animatedObject = slidingButton.ToggleButton.Template.FindName("AnimatedObject", slidingButton.ToggleButton) as Border;
        if (_animatedObject == null) 
            return;
        // The Border takes half the control's width, e.g. a 200-wide control gives a 100-wide
        // Border.
        _animatedObject.Width = slidingButton.Width / 2.0;
        // An unchecked start needs no animation, because the Border is left at its default
        // position.
        if (!IsChecked.HasValue || !IsChecked.Value) 
            return;
        OnIsCheckedChanged(IsChecked.Value);
    }

    public object? CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    public ICommand? Command
    {
        get => (ICommand) GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    public CornerRadius CornerRadius
    {
        get => (CornerRadius) GetValue(CornerRadiusProperty);
        set => SetValue(CornerRadiusProperty, value);
    }

    public bool? IsChecked
    {
        get => (bool?) GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }

    public UIElement CheckedContent
    {
        get => (UIElement) GetValue(CheckedContentProperty);
        set => SetValue(CheckedContentProperty, value);
    }

    public UIElement UncheckedContent
    {
        get => (UIElement) GetValue(UncheckedContentProperty);
        set => SetValue(UncheckedContentProperty, value);
    }

    private void OnIsCheckedChanged(bool isChecked)
    {
        if (_animatedObject == null) 
            return;
        if (_slideRight == null)
            _slideRight = new DoubleAnimation(_animatedObject.Width, 0.0, TimeSpan.FromSeconds(0.3));
        if (_slideLeft == null)
            _slideLeft = new DoubleAnimation(0.0, _animatedObject.Width, TimeSpan.FromSeconds(0.3));
        // Unchecked animates X from the Border width back to 0, and checked animates X from 0 to
        // the width, so a 100-wide Border ends 100 units to the right when checked.
        DoubleAnimation timeline = !isChecked ? _slideRight : _slideLeft;
        // A frozen transform cannot be animated, so it is replaced with a fresh TranslateTransform
        // before BeginAnimation.
        if (_animatedObject.RenderTransform.IsFrozen)
            _animatedObject.RenderTransform = new TranslateTransform();
        _animatedObject.RenderTransform.BeginAnimation(TranslateTransform.XProperty, timeline);
    }
}
