/*
 * Runs one tray notification's show-and-hide cycle. Animate sets up and starts the in storyboard,
 * which fades one element's opacity from 0 to 1 while sliding another element along Canvas.Top or
 * Canvas.Left from off the taskbar edge to 0. When the in storyboard completes, the auto-dismiss
 * timer starts if it is enabled and not paused. The timer's tick runs the out storyboard, which
 * fades the element out and slides it back. When that ends, StopAnimation clears the timer and the
 * targets, and AnimationCompleted is raised. The animations and storyboards are built once and
 * reused, so each Animate call overwrites the targets, durations and offsets left by the previous
 * call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using PelvaZo.Tray.Enums;

namespace PelvaZo.Tray.Helpers;

/// <summary>
/// Provides fade-in, fade-out, and slide animations for tray notification views.
/// </summary>
internal class TrayAnimator
{
    private readonly DoubleAnimation _fadeInAnimation;
    private readonly DoubleAnimation _fadeOutAnimation;
    private readonly DoubleAnimation _slideInAnimation;
    private readonly DoubleAnimation _slideOutAnimation;
    private readonly Storyboard _inStoryboard;
    private readonly Storyboard _outStoryboard;
    private readonly PropertyPath _canvasTopPropertyPath;
    private readonly PropertyPath _canvasLeftPropertyPath;
    /// <summary>
    /// Its interval is assigned only in Animate, and only when AutoDismiss is true.
    /// </summary>
    private readonly DispatcherTimer _displayTimeoutTimer;

    private TrayNotificationOptions _currentOptions;
    /// <summary>
    /// Set by PauseDisplayTimeout and cleared by RestartDisplayTimeout; it is read when the in
    /// storyboard completes, so a pause during the slide-in stops the timer from starting.
    /// </summary>
    private bool _paused;

    internal event EventHandler AnimationCompleted;

    internal TrayAnimator()
    {
        _displayTimeoutTimer = new DispatcherTimer();
        _displayTimeoutTimer.Tick += DisplayTimeoutTimerTick;

        _fadeInAnimation = new DoubleAnimation { From = 0, To = 1 };
        _fadeOutAnimation = new DoubleAnimation { From = 1, To = 0 };
        _slideInAnimation = new DoubleAnimation();
        _slideOutAnimation = new DoubleAnimation();

        // With FillBehavior.Stop the animated Opacity and Canvas values fall back to the element's
        // base values once each storyboard ends, instead of holding their final values.
        _inStoryboard = new Storyboard { FillBehavior = FillBehavior.Stop };
        _inStoryboard.Children.Add(_fadeInAnimation);
        _inStoryboard.Children.Add(_slideInAnimation);
        _inStoryboard.Completed += InStoryboardCompleted;

        _outStoryboard = new Storyboard { FillBehavior = FillBehavior.Stop };
        _outStoryboard.Children.Add(_fadeOutAnimation);
        _outStoryboard.Children.Add(_slideOutAnimation);
        _outStoryboard.Completed += OutStoryboardCompleted;

        _canvasTopPropertyPath = new PropertyPath(Canvas.TopProperty);
        _canvasLeftPropertyPath = new PropertyPath(Canvas.LeftProperty);

        Storyboard.SetTargetProperty(_fadeInAnimation, new PropertyPath(UIElement.OpacityProperty));
        Storyboard.SetTargetProperty(_fadeOutAnimation, new PropertyPath(UIElement.OpacityProperty));
    }

    internal void Animate(
        FrameworkElement fadingElement,
        FrameworkElement slidingElement,
        TaskbarPosition taskbarPosition,
        TrayNotificationOptions options)
    {
        _currentOptions = options;

        if (options.AutoDismiss)
        {
            _displayTimeoutTimer.Interval = TimeSpan.FromMilliseconds(options.TimeoutDuration);
        }

        var inDuration = new Duration(TimeSpan.FromMilliseconds(options.InAnimationDuration));
        var outDuration = new Duration(TimeSpan.FromMilliseconds(options.OutAnimationDuration));

        _inStoryboard.Duration = inDuration;
        _fadeInAnimation.Duration = inDuration;
        _slideInAnimation.Duration = inDuration;

        _outStoryboard.Duration = outDuration;
        _fadeOutAnimation.Duration = outDuration;
        _slideOutAnimation.Duration = outDuration;

        Storyboard.SetTarget(_fadeInAnimation, fadingElement);
        Storyboard.SetTarget(_fadeOutAnimation, fadingElement);

        Storyboard.SetTarget(_slideInAnimation, slidingElement);
        Storyboard.SetTarget(_slideOutAnimation, slidingElement);

        // Both slides meet at offset 0: slide-in ends there and slide-out starts there.
        _slideInAnimation.To = 0;
        _slideOutAnimation.From = 0;

        // The offset is the element's measured size along the slide axis. For example, Bottom with
        // a DesiredSize.Height of 120 slides in from 120 to 0 and out from 0 to 120. Top and Left
        // use negative offsets. Unknown is handled like Bottom. An element that has not been
        // measured has a DesiredSize of 0, so it fades without sliding.
        switch (taskbarPosition)
        {
            case TaskbarPosition.Top:
                _slideInAnimation.From = -slidingElement.DesiredSize.Height;
                Storyboard.SetTargetProperty(_slideInAnimation, _canvasTopPropertyPath);
                Storyboard.SetTargetProperty(_slideOutAnimation, _canvasTopPropertyPath);
                break;
            case TaskbarPosition.Unknown:
            case TaskbarPosition.Bottom:
                _slideInAnimation.From = slidingElement.DesiredSize.Height;
                Storyboard.SetTargetProperty(_slideInAnimation, _canvasTopPropertyPath);
                Storyboard.SetTargetProperty(_slideOutAnimation, _canvasTopPropertyPath);
                break;
            case TaskbarPosition.Left:
                _slideInAnimation.From = -slidingElement.DesiredSize.Width;
                Storyboard.SetTargetProperty(_slideInAnimation, _canvasLeftPropertyPath);
                Storyboard.SetTargetProperty(_slideOutAnimation, _canvasLeftPropertyPath);
                break;
            case TaskbarPosition.Right:
                _slideInAnimation.From = slidingElement.DesiredSize.Width;
                Storyboard.SetTargetProperty(_slideInAnimation, _canvasLeftPropertyPath);
                Storyboard.SetTargetProperty(_slideOutAnimation, _canvasLeftPropertyPath);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(taskbarPosition), taskbarPosition, null);
        }

        // The slide-out goes back to the same off-edge offset the slide-in started from.
        _slideOutAnimation.To = _slideInAnimation.From;

        _inStoryboard.Begin();
    }

    internal void StopAnimation()
    {
        _displayTimeoutTimer.Stop();

        _inStoryboard.Stop();
        _outStoryboard.Stop();

        // Clearing the targets stops the shared animations from holding references to the last
        // notification's elements.
        Storyboard.SetTarget(_fadeInAnimation, null);
        Storyboard.SetTarget(_fadeOutAnimation, null);
        Storyboard.SetTarget(_slideInAnimation, null);
        Storyboard.SetTarget(_slideOutAnimation, null);
    }

    internal void PauseDisplayTimeout()
    {
        _paused = true;
        _displayTimeoutTimer.Stop();
    }

    internal void RestartDisplayTimeout()
    {
        _paused = false;
        _displayTimeoutTimer.Start();
    }

    internal void ForwardInAnimation()
    {
        // Jumps the in storyboard to the end of its duration.
        _inStoryboard.SkipToFill();
    }

    private void DisplayTimeoutTimerTick(object sender, EventArgs e)
    {
        // The timer is stopped first, so each start produces only one dismissal.
        _displayTimeoutTimer.Stop();
        _outStoryboard.Begin();
    }

    private void InStoryboardCompleted(object sender, EventArgs e)
    {
        if (!_paused && _currentOptions.AutoDismiss)
        {
            _displayTimeoutTimer.Start();
        }
    }

    private void OutStoryboardCompleted(object sender, EventArgs e)
    {
        // The timer and targets are cleared before handlers run, so a handler can call Animate
        // again for the next notification.
        StopAnimation();
        AnimationCompleted?.Invoke(this, EventArgs.Empty);
    }
}
