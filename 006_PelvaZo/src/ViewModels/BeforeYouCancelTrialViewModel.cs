/*
 * Backs the dialog shown before ending a premium trial. On arrival it records the navigation
 * source and logs a Show InAppDialog event. Continuing the trial just closes the dialog.
 * Deactivating first asks the license service to end the premium trial, logs End Trial, and then
 * closes. Every close path logs Close InAppDialog and publishes CloseSecondaryModalEvent.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core.Events;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    public class BeforeYouCancelTrialViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private string _navigationSource;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILicenseService _licenseService;
        private readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<string> _continueTrialCommand;
        private DelegateCommand<string> _deactivateTrialCommand;
        private DelegateCommand<string> _closeCommand;
        private readonly string _rootTelemetry = "dialogBeforeYouCancelTrial";

        public BeforeYouCancelTrialViewModel(
            IEventAggregator eventAggregator,
            ILicenseService licenseService,
            IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _licenseService = licenseService;
            _amplitudeService = amplitudeService;
        }

        public DelegateCommand<string> ContinueTrialCommand => _continueTrialCommand ??= new DelegateCommand<string>(OnContinueTrialCommand);

        public DelegateCommand<string> DeactivateTrialCommand => _deactivateTrialCommand ??= new DelegateCommand<string>(OnDeactivateTrialCommand);

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);

        public bool KeepAlive => false;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Kept for the End Trial source string; it stays null when the caller passes no
            // navigationSource.
            _navigationSource = navigationContext.Parameters?.GetValue<string>("navigationSource");

            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties { Source = _navigationSource, Content = _rootTelemetry});
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void OnContinueTrialCommand(string automationId)
        {
            OnCloseCommand(automationId);
        }

        private void OnDeactivateTrialCommand(string automationId)
        {
            // The returned task is not awaited, so the telemetry and close below run right away
            // without waiting for the trial to end.
            _licenseService.EndTrialV2Async(_LicenseModule.Premium);

            // With navigationSource settings and automation id btnEnd the source is
            // settings.dialogBeforeYouCancelTrial.btnEnd; a null navigationSource yields a leading
            // dot.
            _amplitudeService.AddEvent("End Trial", new AmplitudeEventProperties { Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}" });

            OnCloseCommand(automationId);
        }

        private void OnCloseCommand(string automationId)
        {
            // Unlike the End Trial event, this source omits the navigation source, so one
            // deactivation produces two events whose source strings have different shapes.
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry, Source = $"{_rootTelemetry}.{automationId}" });
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
