/*
 * Keeps the shell's step indicator in line with the omniscan service's OmniscanStep. It reads the
 * step on arrival, follows OmniscanStepChanged while shown, and tells the service when the view is
 * entered and left.
 */
#nullable enable
using PelvaZo.Services;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    public class OmniscanViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private IOmniscanService _omniscanService;
        private int _currentStep;
        private int _stepCount = 3;

        public OmniscanViewModel(IOmniscanService omniscanService)
        {
            _omniscanService = omniscanService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _omniscanService.OmniscanStepChanged += OnOmniscanStepChanged;
            CurrentStep = _omniscanService.OmniscanStep;
            _omniscanService.OmniscanNavigatedTo();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _omniscanService.OmniscanStepChanged -= OnOmniscanStepChanged;
            _omniscanService.OmniscanNavigatedFrom();
        }

        public bool KeepAlive => false;
        public int StepCount
        {
            get => _stepCount;
            set => SetProperty(ref _stepCount, value);
        }

        public int CurrentStep
        {
            get => _currentStep;
            set
            {
                // The three derived properties depend on CurrentStep, so each is raised after it
                // changes.
                SetProperty(ref _currentStep, value);
                RaisePropertyChanged(nameof(ShowProgress));
                RaisePropertyChanged(nameof(StepStatus));
                RaisePropertyChanged(nameof(ProgressTitle));
            }
        }

        /// <summary>
        /// Step 0 hides the progress display.
        /// </summary>
        public bool ShowProgress => CurrentStep > 0;

        /// <summary>
        /// Any step beyond StepCount switches the title; with StepCount 3, step 4 shows the
        /// first-scan-complete text.
        /// </summary>
        public string ProgressTitle => (CurrentStep <= StepCount) ? TranslationService.GetValue("Scanresults") : TranslationService.GetValue("YourFirstScanIsComplete");

        /// <summary>
        /// The upper bound is the literal 3 rather than StepCount; step 2 gives "2 / 3", while step
        /// 0 or 4 gives an empty string.
        /// </summary>
        public string StepStatus => (CurrentStep > 0 && CurrentStep <= 3) ? $"{CurrentStep} / {StepCount}" : string.Empty;

        private void OnOmniscanStepChanged()
        {
            CurrentStep = _omniscanService.OmniscanStep;
        }
    }
}
