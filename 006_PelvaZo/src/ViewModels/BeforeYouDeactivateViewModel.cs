/*
 * Backs the dialog shown before deactivating the product. Navigation supplies the source used in
 * telemetry and an optional deactivatingPlusTrial value, which is copied into a public,
 * change-notifying flag. Showing the dialog logs Show InAppDialog. Keeping the subscription just
 * closes. Deactivating starts license deactivation, logs Deactivate Product with the combined
 * source, and then closes. Both paths end in OnCloseCommand, which logs Close InAppDialog and
 * publishes CloseSecondaryModalEvent.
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
    public class BeforeYouDeactivateViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private string _navigationSource;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILicenseService _licenseService;
        private readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<string> _keepSubscriptionActive;
        private DelegateCommand<string> _deactivateCommand;
        private DelegateCommand<string> _closeCommand;
        /// <summary>
        /// Stays false unless navigation passes a deactivatingPlusTrial value; since KeepAlive is
        /// false, each dialog starts from a new instance.
        /// </summary>
        private bool _deactivatingPlusTrial;
        private readonly string _rootTelemetry = "dialogBeforeYouDeactivate";

        public BeforeYouDeactivateViewModel(
            IEventAggregator eventAggregator,
            ILicenseService licenseService,
            IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _licenseService = licenseService;
            _amplitudeService = amplitudeService;
        }

        public DelegateCommand<string> KeepSubscriptionActiveCommand => _keepSubscriptionActive ??= new DelegateCommand<string>(OnKeepSubscriptionActiveCommand);

        public DelegateCommand<string> DeactivateCommand => _deactivateCommand ??= new DelegateCommand<string>(OnDeactivateCommand);

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);

        public bool KeepAlive => false;

        public bool DeactivatingPlusTrial
        {
            get => _deactivatingPlusTrial;
            set => SetProperty(ref _deactivatingPlusTrial, value);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _navigationSource = navigationContext.Parameters?.GetValue<string>("navigationSource");

            // TryGetValue behind ?. yields a nullable bool, so the comparison with true treats a
            // missing parameter collection and a missing key alike and leaves the flag unchanged.
            if (navigationContext != null && navigationContext.Parameters?.TryGetValue<bool>("deactivatingPlusTrial", out var deactivatingPlusTrial) == true)
            {
                DeactivatingPlusTrial = deactivatingPlusTrial;
            }

            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties { Source = _navigationSource, Content = _rootTelemetry });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void OnKeepSubscriptionActiveCommand(string automationId)
        {
            OnCloseCommand(automationId);
        }

        private void OnDeactivateCommand(string automationId)
        {
            // Started without awaiting, so the event and the close below run at once, however
            // deactivation turns out.
            _licenseService.DeactivateAsync();

            // The source joins the navigation source, the dialog prefix and the automation id with
            // dots, for example account.dialogBeforeYouDeactivate.btnDeactivate.
            _amplitudeService.AddEvent("Deactivate Product", new AmplitudeEventProperties { Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}" });

            OnCloseCommand(automationId);
        }

        private void OnCloseCommand(string automationId)
        {
            // The close event carries only the dialog prefix and automation id, so a deactivation
            // logs two events with different source shapes.
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry, Source = $"{_rootTelemetry}.{automationId}" });
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
