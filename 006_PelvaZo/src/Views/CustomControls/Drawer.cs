/*
 * Slide-out panel moved sideways by animating a translate transform, so that when collapsed only a
 * strip ButtonWidth wide stays visible. On the first width change it plays a one-time slide-in
 * from the collapsed offset and then detaches that handler. After that, each click animates
 * between 0 and ButtonWidth minus the width, and clicks are ignored while IsAnimating is set.
 * While collapsed, width changes reposition it directly so the strip keeps its size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PelvaZo.Views.CustomControls;

public partial class Drawer
{
    public static readonly DependencyProperty ButtonWidthProperty = DependencyProperty.Register(
        nameof(ButtonWidth),
        typeof(double),
        typeof(Drawer),
        new PropertyMetadata(DEFAULT_BUTTON_WIDTH));

    public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register(
        nameof(AnimationDuration),
        typeof(double),
        typeof(Drawer),
        new PropertyMetadata(DEFAULT_ANIMATION_DURATION));

    public static readonly DependencyProperty IsAnimatingProperty = DependencyProperty.Register(
        nameof(IsAnimating),
        typeof(bool),
        typeof(Drawer));

    /// <summary>
    /// Starts false, so the first click collapses.
    /// </summary>
    private bool _collapsed;
    /// <summary>
    /// True while collapsed; tells OnSizeChanged to keep the offset matched to the current width.
    /// </summary>
    private bool _keepInSync;

    private const double DEFAULT_BUTTON_WIDTH = 20;
    private const double DEFAULT_ANIMATION_DURATION = 0.5;

    public Drawer()
    {
        InitializeComponent();
        SizeChanged += RunAnimation;
        SizeChanged += OnSizeChanged;
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    public double ButtonWidth
    {
        get => (double)GetValue(ButtonWidthProperty);
        set => SetValue(ButtonWidthProperty, value);
    }

    /// <summary>
    /// Animation duration in seconds
    /// </summary>
    public double AnimationDuration
    {
        get => (double)GetValue(AnimationDurationProperty);
        set => SetValue(AnimationDurationProperty, value);
    }

    public bool IsAnimating
    {
        get => (bool)GetValue(IsAnimatingProperty);
        set => SetValue(IsAnimatingProperty, value);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Removing before adding prevents a double subscription, since OnUnloaded detaches these
        // handlers and Loaded can fire again when the control is re-added.
        SizeChanged -= OnSizeChanged;
        SizeChanged += OnSizeChanged;
        Unloaded -= OnUnloaded;
        Unloaded += OnUnloaded;

        var parent = VisualTreeHelper.GetParent(this);
        if (parent is not null)
        {
            // Clipping the parent hides the part of the drawer translated outside it.
            var clipToBounds = parent.GetValue(ClipToBoundsProperty);
            if (clipToBounds is not true)
                parent.SetValue(ClipToBoundsProperty, true);
        }
    }

    private void RunAnimation(object sender, SizeChangedEventArgs e)
    {
        if (!e.WidthChanged)
            return;

        // FillBehavior.Stop drops the animated value at the end, so X returns to the transform's
        // base value instead of holding the end value.
        var animation = CreateAnimation(true, FillBehavior.Stop);
        RenderTransform.BeginAnimation(TranslateTransform.XProperty, animation);
        SizeChanged -= RunAnimation;
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        if (!_keepInSync || !e.WidthChanged)
            return;

        var width = double.IsNaN(Width) ? ActualWidth : Width;
        // Example: width 300 and ButtonWidth 20 give an offset of -280, leaving 20 pixels in view.
        RenderTransform = new TranslateTransform(ButtonWidth - width, 0);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        Unloaded -= OnUnloaded;
        SizeChanged -= OnSizeChanged;
    }

    private void OnClick(object sender, RoutedEventArgs e)
    {
        if (IsAnimating)
            return;

        IsAnimating = true;
        if (_collapsed)
        {
            var animation = CreateAnimation(true);
            RenderTransform.BeginAnimation(TranslateTransform.XProperty, animation);
            _keepInSync = false;
        }
        else
        {
            var animation = CreateAnimation(false);
            RenderTransform.BeginAnimation(TranslateTransform.XProperty, animation);
            _keepInSync = true;
        }

        _collapsed = !_collapsed;
    }

    private DoubleAnimation CreateAnimation(bool expand, FillBehavior fillBehavior = FillBehavior.HoldEnd)
    {
        var width = double.IsNaN(Width) ? ActualWidth : Width;
        var duration = TimeSpan.FromSeconds(AnimationDuration);
        // Expanding runs from ButtonWidth minus width up to 0 and collapsing runs the reverse; the
        // default HoldEnd keeps the final offset once the animation ends.
        var from = expand ? ButtonWidth - width : 0;
        var to = expand ? 0 : ButtonWidth - width;
        var animation = new DoubleAnimation(from, to, duration, fillBehavior)
        {
            EasingFunction = new SineEase()
        };
        animation.Completed += OnAnimationCompleted;
        return animation;
    }

    private void OnAnimationCompleted(object sender, EventArgs e)
    {
        // Also raised by the initial slide-in, which never set IsAnimating.
        IsAnimating = false;
    }
}
