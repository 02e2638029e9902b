/*
 * Backs the dialog shown before signing out, offering a plain sign-out or deactivation followed by
 * sign-out. Navigation supplies the telemetry source and an optional deactivatingPlusTrial flag,
 * and arrival logs Show InAppDialog. Both actions start a license-service call without awaiting it
 * and then close through OnCloseCommand, which logs Close InAppDialog and publishes
 * CloseSecondaryModalEvent. Only the deactivating path also logs Deactivate Product.
 */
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
    public class BeforeYouSignOutViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private string _navigationSource;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILicenseService _licenseService;
        private readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<string> _signOutCommand;
        private DelegateCommand<string> _deactivateAndSignOutCommand;
        private DelegateCommand<string> _closeCommand;
        private bool _deactivatingPlusTrial;
        private readonly string _rootTelemetry = "dialogBeforeSignOut";

        public BeforeYouSignOutViewModel(
            IEventAggregator eventAggregator,
            ILicenseService licenseService,
            IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _licenseService = licenseService;
            _amplitudeService = amplitudeService;
        }

        public DelegateCommand<string> SignOutCommand => _signOutCommand ??= new DelegateCommand<string>(OnSignOutCommand);

        public DelegateCommand<string> DeactivateAndSignOutCommand => _deactivateAndSignOutCommand ??= new DelegateCommand<string>(OnDeactivateAndSignOutCommand);

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);

        public bool KeepAlive => false;

        public bool DeactivatingPlusTrial
        {
            get => _deactivatingPlusTrial;
            set => SetProperty(ref _deactivatingPlusTrial, value);
        }

        /// <summary>
        /// Reads the same parameters as the deactivation dialog: navigationSource for telemetry,
        /// and deactivatingPlusTrial only when it is present; otherwise the flag keeps its default
        /// of false.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {   _navigationSource = navigationContext.Parameters?.GetValue<string>("navigationSource");
            if (navigationContext != null && navigationContext.Parameters?.TryGetValue<bool>("deactivatingPlusTrial", out var deactivatingPlusTrial) == true)
            {
                DeactivatingPlusTrial = deactivatingPlusTrial;
            }

            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties { Source = _navigationSource, Content = _rootTelemetry});
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Plain sign-out logs no event of its own; its only telemetry is the close event, with
        /// source dialogBeforeSignOut plus the automation id.
        /// </summary>
        private void OnSignOutCommand(string automationId)
        {
            _licenseService.UnauthorizeAsync();
            OnCloseCommand(automationId);
        }

        private void OnDeactivateAndSignOutCommand(string automationId)
        {
            // A single call handles both deactivation and sign-out; it is not awaited, so the
            // dialog closes at once.
            _licenseService.DeactivateAndUnauthorizeAsync();

            // The navigation source leads the string, so an absent one with id btnDeactivate
            // yields .dialogBeforeSignOut.btnDeactivate.
            _amplitudeService.AddEvent("Deactivate Product", new AmplitudeEventProperties { Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}" });

            OnCloseCommand(automationId);
        }

        private void OnCloseCommand(string automationId)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry, Source = $"{_rootTelemetry}.{automationId}" });
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
