/*
 * Highlights one of five rating text blocks as the bound State changes, shrinking and fading the
 * previous block while enlarging and recoloring the new one. A change to State reaches
 * OnStateChanged, which passes the old and new values to RunAnimation. RunAnimation builds one
 * color animation per affected block and hands it to AnimateTextBlock with either the exit or the
 * enter storyboard. The constructor builds both storyboards once with their scale animations, and
 * they are reused: only their color animation is swapped on each run. GetTextBlock and
 * GetStateColor map each state to its block and its brush resource.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Views.CustomControls
{
    public partial class TrustedAdvisorStatus : UserControl
    {
        /// <summary>
        /// The default None means no block is highlighted at first. The callback fires only when
        /// the value actually changes, so setting the same state twice animates nothing.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            nameof(State),
            typeof(TrustedAdvisorState),
            typeof(TrustedAdvisorStatus),
            new UIPropertyMetadata(TrustedAdvisorState.None, new PropertyChangedCallback(OnStateChanged))
        );

        /// <summary>
        /// Milliseconds. Every scale and color animation in this control runs for this one
        /// duration.
        /// </summary>
        private const int DEFAULT_ANIMATION_DURATION = 400;

        private readonly Storyboard _onEnterStoryboard = new Storyboard();
        private readonly Storyboard _onExitStoryboard = new Storyboard();
        private readonly Duration _animationDuration = new Duration(TimeSpan.FromMilliseconds(DEFAULT_ANIMATION_DURATION));
        /// <summary>
        /// Targets Foreground.Color on whichever text block a storyboard is begun on, so it
        /// resolves only when that block's Foreground is a SolidColorBrush.
        /// </summary>
        private readonly PropertyPath _foregroundPropertyPath = new PropertyPath("(0).(1)", TextBlock.ForegroundProperty, SolidColorBrush.ColorProperty);

        public TrustedAdvisorStatus()
        {
            InitializeComponent();

            // These paths resolve against the block a storyboard begins on and expect its
            // LayoutTransform to be a ScaleTransform. Because LayoutTransform is used rather than
            // RenderTransform, an enlarged block also takes more layout space.
            var layoutTransformScaleYPath = new PropertyPath("(0).(1)", FrameworkElement.LayoutTransformProperty, ScaleTransform.ScaleYProperty);
            var layoutTransformScaleXPath = new PropertyPath("(0).(1)", FrameworkElement.LayoutTransformProperty, ScaleTransform.ScaleXProperty);

            // Only a To value is given, so a block grows from whatever scale it has now up to 1.5.
            // The exit animations below return it to 1.
            var onEnterScaleYAnimation = new DoubleAnimation(1.5, _animationDuration);
            var onEnterScaleXAnimation = new DoubleAnimation(1.5, _animationDuration);

            Storyboard.SetTargetProperty(onEnterScaleYAnimation, layoutTransformScaleYPath);
            Storyboard.SetTargetProperty(onEnterScaleXAnimation, layoutTransformScaleXPath);

            _onEnterStoryboard.Children.Add(onEnterScaleYAnimation);
            _onEnterStoryboard.Children.Add(onEnterScaleXAnimation);

            var onExitScaleYAnimation = new DoubleAnimation(1, _animationDuration);
            var onExitScaleXAnimation = new DoubleAnimation(1, _animationDuration);

            Storyboard.SetTargetProperty(onExitScaleYAnimation, layoutTransformScaleYPath);
            Storyboard.SetTargetProperty(onExitScaleXAnimation, layoutTransformScaleXPath);

            _onExitStoryboard.Children.Add(onExitScaleYAnimation);
            _onExitStoryboard.Children.Add(onExitScaleXAnimation);
        }

        public TrustedAdvisorState State {
            get { return (TrustedAdvisorState) GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// A new value of None is ignored, so clearing the state leaves the last highlighted block
        /// enlarged and colored. The old value may be None, which RunAnimation treats as having no
        /// block to exit.
        /// </summary>
        private static void OnStateChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (!(dependencyObject is TrustedAdvisorStatus) ||
                args.NewValue is TrustedAdvisorState.None)
            {
                return;
            }

            var previous = (TrustedAdvisorState) args.OldValue;
            ((TrustedAdvisorStatus)dependencyObject).RunAnimation(previous, (TrustedAdvisorState) args.NewValue);
        }

        private void RunAnimation(TrustedAdvisorState previous, TrustedAdvisorState current)
        {
            // This is the neutral foreground color an unhighlighted block fades from and back to.
            // FindResource throws if the key is missing, and reading Color throws if the resource
            // is not a SolidColorBrush.
            var newColor =
                (Application.Current.FindResource("MB5.Brushes.Font.Tertiary.OnPrimaryBackground") as SolidColorBrush)!
                .Color;

            // Example: going from Good to Excellent fades GoodTextBlock from the Good.Start gauge
            // color to neutral while scaling it back to 1. At the same time ExcellentTextBlock
            // fades from neutral to Good.End while scaling to 1.5, each over 400 ms. Starting from
            // None, only the enter half runs.
            if (previous != TrustedAdvisorState.None)
            {
                var oldColorAnimation = new ColorAnimation(GetStateColor(previous), newColor, _animationDuration);
                AnimateTextBlock(previous, _onExitStoryboard, oldColorAnimation);
            }

            var newColorAnimation = new ColorAnimation(newColor, GetStateColor(current), _animationDuration);
            AnimateTextBlock(current, _onEnterStoryboard, newColorAnimation);
        }

        /// <summary>
        /// Each storyboard holds its two scale animations plus at most one color animation, because
        /// the previous ColorAnimation is removed before the new one is added. Beginning the
        /// storyboard on the chosen text block makes all of its animations target that block.
        /// </summary>
        private void AnimateTextBlock(TrustedAdvisorState state, Storyboard storyboard, ColorAnimation colorAnimation)
        {
            var existingAnimation = storyboard.Children
                .OfType<ColorAnimation>().FirstOrDefault();

            if (existingAnimation != null)
            {
                storyboard.Children.Remove(existingAnimation);
            }

            Storyboard.SetTargetProperty(colorAnimation, _foregroundPropertyPath);
            storyboard.Children.Add(colorAnimation);

            var textBlock = GetTextBlock(state);
            storyboard.Begin(textBlock);
        }

        /// <summary>
        /// Maps each rating to its text block field. None, or any other value, throws, which is why
        /// OnStateChanged filters out None before reaching this.
        /// </summary>
        private TextBlock GetTextBlock(TrustedAdvisorState state)
        {
            switch (state)
            {
                case TrustedAdvisorState.Excellent:
                    return ExcellentTextBlock;
                case TrustedAdvisorState.VeryGood:
                    return VeryGoodTextBlock;
                case TrustedAdvisorState.Good:
                    return GoodTextBlock;
                case TrustedAdvisorState.Fair:
                    return FairTextBlock;
                case TrustedAdvisorState.Poor:
                    return PoorTextBlock;
                default:
                    throw new InvalidOperationException($"There is no text block for state [{state}]");
            }
        }

        /// <summary>
        /// Excellent, VeryGood and Good use the end, middle and start of the Good gauge colors,
        /// while Fair and Poor use the end color of their own range. None throws, and the final
        /// Color access throws if a key resolves to something other than a SolidColorBrush.
        /// </summary>
        private Color GetStateColor(TrustedAdvisorState state)
        {
            SolidColorBrush color;

            switch (state)
            {
                case TrustedAdvisorState.Excellent:
                    color =
                        Application.Current.FindResource("MB.Gauge.Font.Good.End") as
                            SolidColorBrush;
                    break;
                case TrustedAdvisorState.VeryGood:
                    color =
                        Application.Current.FindResource("MB.Gauge.Font.Good.Middle") as
                            SolidColorBrush;
                    break;
                case TrustedAdvisorState.Good:
                    color =
                        Application.Current.FindResource("MB.Gauge.Font.Good.Start") as
                            SolidColorBrush;
                    break;
                case TrustedAdvisorState.Fair:
                    color =
                        Application.Current.FindResource("MB.Gauge.Font.Fair.End") as
                            SolidColorBrush;
                    break;
                case TrustedAdvisorState.Poor:
                    color =
                        Application.Current.FindResource("MB.Gauge.Font.Poor.End") as
                            SolidColorBrush;
                    break;
                default:
                    throw new InvalidOperationException($"There is no color defined for state [{state}]");
            }

            return color!.Color;
        }
    }
}
