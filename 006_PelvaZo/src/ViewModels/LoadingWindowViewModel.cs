using System.Timers;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Core;

namespace PelvaZo.ViewModels
{
    public class LoadingWindowViewModel : BindableBase
    {
        private double _progressValue;
        private LoadingWindowStep _step;
        private readonly System.Timers.Timer _animationTimer;
        private int _secondsOnCurrentStep;

        public LoadingWindowViewModel()
        {
            // Ticks every second and keeps ticking until stopped, so AnimateProgress sees the
            // elapsed whole seconds on the current step.
            _animationTimer = new System.Timers.Timer { Interval = 1000, AutoReset = true};
            // Elapsed is raised on a thread-pool thread, so ProgressValue changes from here do not
            // come from the UI thread.
            _animationTimer.Elapsed += OnTimerTick;
        }

        public bool IsSafeMode => LoadingWindowHelpers.IsSafeMode();

        public double ProgressValue
        {
            get => _progressValue;
            set => SetProperty(ref _progressValue, value);
        }

        public LoadingWindowStep Step
        {
            get => _step; 
            set
            {
                SetProperty(ref _step, value);
                // Runs after every set, so setting the same step again still restarts that step's
                // second count and snaps the bar back to the step's start point.
                UpdateProgress(_step);
            }
        }

        private void UpdateProgress(LoadingWindowStep step)
        {
            // Animated steps start from a fixed point every time
            // We use a timer to move the progress bar gradually toward the next step's point
            // until the step completes and we move to the next-one.
            _secondsOnCurrentStep = 0;
            switch (step)
            {
                case LoadingWindowStep.Init:
                    ProgressValue = 5;
                    break;

                case LoadingWindowStep.LoadFrequentlyUsed:
                    ProgressValue = 10;
                    _animationTimer.Start();
                    break;

                case LoadingWindowStep.LoadAll:
                    // Stopping before Start restarts the interval, so the first tick of this step
                    // comes a full second after the jump to 50.
                    _animationTimer.Stop();
                    ProgressValue = 50;
                    _animationTimer.Start();
                    break;

                // Any step not listed above is handled like Complete: the timer stops and the bar
                // fills.
                default: //LoadingWindowStep.Complete
                    _animationTimer.Stop();
                    ProgressValue = 100;
                    break;
            }
        }

        // Counts the seconds spent on the current step and moves the progress bar
        // at set seconds, until the next step
        private void OnTimerTick(object sender, ElapsedEventArgs e)
        {
            _secondsOnCurrentStep++;

            AnimateProgress();
        }

        private void AnimateProgress()
        {
            // Reads the current step on every tick, so a step change between ticks switches the
            // schedule at once.
            switch (_step)
            {
                case LoadingWindowStep.LoadFrequentlyUsed:
                    // Until we reach the next step (50), move by 10% at seconds 3, 7 and 11
                    switch (_secondsOnCurrentStep)
                    {
                        case 3: 
                        case 7: 
                        case 11:
                            // Three jumps of 10 take the bar from 10 to 40 by second 11; after
                            // that it waits for LoadAll.
                            ProgressValue += 10;
                            break;
                    }
                    break;

                case LoadingWindowStep.LoadAll:
                    // Until we reach the next step (100), move by 15% and then by 20%
                    switch (_secondsOnCurrentStep)
                    {
                        case 1:
                            ProgressValue += 15;
                            break;

                        case 3:
                            // From 50, +15 at second 1 and +20 at second 3 leave the bar at 85
                            // until Complete sets 100.
                            ProgressValue += 20;
                            break;
                    }

                    break;

                // Nothing to animate
                case LoadingWindowStep.Complete:
                case LoadingWindowStep.Init:
                    break;
            }
        }
    }
}
