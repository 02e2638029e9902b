/*
 * Backs the opening screen of the dashboard tutorial in the secondary modal region. On navigation
 * it logs a "begin" show event and reads the welcome-tutorial customizations. These decide whether
 * the VPN step is hidden and whether the experimental variant's title, description, image and skip
 * text are used. Starting or skipping the tour navigates to the steps view or the check-later
 * view, passing both flags as navigation parameters so the next view uses the same variant.
 * Closing logs the event and closes the modal.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using System.Linq;
using System.Windows;

namespace PelvaZo.ViewModels
{
    public class WelcomeTutorialViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly ICustomizationService _customizationService;
        private readonly IEventAggregator _eventAggregator;
        private DelegateCommand<string> _letsGoCommand;
        private DelegateCommand<string> _skipTutorialCommand;
        private DelegateCommand<string> _closeCommand;
        private readonly IRegionManager _regionManager;
        private readonly IAmplitudeService _amplitudeService;
        private bool _hideVPNStep;
        private bool _isExperiment;
        /// <summary>
        /// Used as the telemetry content for every event on this screen, so it is distinct from the
        /// "stepN" values logged by the steps view.
        /// </summary>
        private readonly string _rootTelemetry = "begin";

        public WelcomeTutorialViewModel(IEventAggregator eventAggregator, IRegionManager regionManager,
            IAmplitudeService amplitudeService, ICustomizationService customizationService)
        {
            _customizationService = customizationService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _amplitudeService = amplitudeService;
        }

        public DelegateCommand<string> LetsGoCommand
        {
            get { return _letsGoCommand ?? (_letsGoCommand = new DelegateCommand<string>(OnLetsGoCommand)); }
        }

        public DelegateCommand<string> SkipTutorialCommand
        {
            get { return _skipTutorialCommand ?? (_skipTutorialCommand = new DelegateCommand<string>(OnSkipTutorialCommand)); }
        }

        public DelegateCommand<string> CloseCommand
        {
            get { return _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand)); }
        }

        public bool KeepAlive => false;
        public int StepCount
        {
            // Hard-coded to match the steps view: 5 items with the VPN step, 4 without. The
            // experimental list also has 5, and CheckCustomization forces _hideVPNStep to false
            // for it.
            get { return _hideVPNStep ? 4 : 5; }
        }
        /// <summary>
        /// This and the next three computed properties depend on IsExperiment, and
        /// RaiseExperimentalPropertiesChanged notifies them all when it is set.
        /// </summary>
        public string Description => TranslationService.GetValue(IsExperiment
            ? "TutorialBeginDescription"
            : "WelcomeToNewDashboardDesc");

        public object ImageSource => Application.Current?.Resources?[IsExperiment
            ? "RENROBEX.Images.Tutorial.TutorialBegin"
            : "RENROBEX.Images.Tutorial.WelcomeNewDashboard"];

        public string SkipButtonText => TranslationService.GetValue(IsExperiment
            ? "TutorialBeginSkipButton"
            : "SkipTour");

        public string Title => TranslationService.GetValue(IsExperiment
            ? "TutorialBeginTitle"
            : "WelcomeToNewDashboard");

        public bool IsExperiment
        {
            get => _isExperiment;
            set
            {
                SetProperty(ref _isExperiment, value);
                // Raised on every set, even when SetProperty found the value unchanged.
                RaiseExperimentalPropertiesChanged();
            }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Show DashboardTutorial", new AmplitudeEventProperties
            {
                Content = _rootTelemetry
            });
            CheckCustomization();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void CheckCustomization()
        {
            var customizations = _customizationService.GetCustomizations(CustomizableModule.DashboardWelcomeTutorial);
            // A present IsVpnProKillSwitchTrialVisible customization hides the VPN step, unless
            // the experiment branch below overrides it.
            _hideVPNStep = customizations.Contains(CustomizationType.IsVpnProKillSwitchTrialVisible);
            // The experiment applies only when DiscountOfferCopyB is present and
            // Experiment2UnchangedCustomerFeedback is absent. In that case the VPN flag is
            // cleared, so StepCount reports 5, matching the five experimental items.
            if (customizations.Contains(CustomizationType.DiscountOfferCopyB)
                && !customizations.Contains(CustomizationType.Experiment2UnchangedCustomerFeedback))
            {
                IsExperiment = true;
                _hideVPNStep = false;
            }
            // StepCount has no setter, so its change is raised here after _hideVPNStep may have
            // been updated.
            RaisePropertyChanged(nameof(StepCount));
        }

        #region Commands

        private void OnLetsGoCommand(string automationId)
        {
            // The parameter names must match those read by the steps view's OnNavigatedTo, or that
            // view falls back to false for the missing flag.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "TutorialStepsView",
                new NavigationParameters
                {
                    { "hideVPNStep", _hideVPNStep },
                    { "isExperiment", IsExperiment }
                });
        }

        private void OnSkipTutorialCommand(string automationId)
        {
            _amplitudeService.AddEvent("Close DashboardTutorial", new AmplitudeEventProperties
            {
                Content = _rootTelemetry
            });

            // Skipping logs a close event and then navigates to the check-later view with the same
            // flags, rather than closing the modal.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "CheckTutorialLaterView",
                new NavigationParameters
                {
                    { "hideVPNStep", _hideVPNStep },
                    { "isExperiment", IsExperiment }
                });
        }

        private void OnCloseCommand(string automationId)
        {
            // Closing logs the same close event as skipping, but dismisses the modal directly
            // instead of navigating.
            _amplitudeService.AddEvent("Close DashboardTutorial", new AmplitudeEventProperties
            {
                Content = _rootTelemetry
            });
            _eventAggregator
                .GetEvent<CloseSecondaryModalEvent>()
                .Publish();
        }
        #endregion

        private void RaiseExperimentalPropertiesChanged()
        {
            RaisePropertyChanged(nameof(Description));
            RaisePropertyChanged(nameof(ImageSource));
            RaisePropertyChanged(nameof(SkipButtonText));
            RaisePropertyChanged(nameof(Title));
        }
    }
}
