/*
 * Backs a dialog that sends the user to an upgrade page in the browser and then lets them report
 * the purchase as done. Opening the dialog logs a "Show InAppDialog" event. LogInCommand opens the
 * license service's UpgradeLink, logs it and sets BrowserWasOpened for the view to bind to.
 * CompletedPurchaseCommand calls the license service's Check before closing, while CloseCommand
 * closes without it; both close by publishing CloseSecondaryModalEvent.
 */
using System;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.ViewModels
{
    public class UpgradeSubscriptionInMyAccountViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ILicenseService _licenseService;
        private readonly IOSFacilities _osFacilities;

        private DelegateCommand<string> _logInCommand;
        private DelegateCommand<string> _completedPurchaseCommand;
        private DelegateCommand<string> _closeCommand;
        /// <summary>
        /// Only OnLogInCommand sets this, and only to true, once the upgrade link has been opened.
        /// </summary>
        private bool _browserWasOpened;
        private readonly string _rootTelemetry = "UpgradeSubscriptionInMyAccountDialog";

        public UpgradeSubscriptionInMyAccountViewModel(IEventAggregator eventAggregator,
            IOSFacilities osFacilities,
            IAmplitudeService amplitudeService,
            ILicenseService licenseService)
        {
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
            _osFacilities = osFacilities;
            _licenseService = licenseService;
        }

        public DelegateCommand<string> LogInCommand =>
            _logInCommand ?? (_logInCommand = new DelegateCommand<string>(OnLogInCommand));
        public DelegateCommand<string> CompletedPurchaseCommand =>
            _completedPurchaseCommand ?? (_completedPurchaseCommand = new DelegateCommand<string>(ExecuteCompletedPurchaseCommand));
        public DelegateCommand<string> CloseCommand =>
            _closeCommand ?? (_closeCommand = new DelegateCommand<string>(ExecuteCloseCommand));
        public bool BrowserWasOpened
        {
            get => _browserWasOpened;
            set => SetProperty(ref _browserWasOpened, value);
        }
        /// <summary>
        /// False tells Prism not to keep this view in its region after navigation leaves it.
        /// </summary>
        public bool KeepAlive => false;
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Unlike the command events, this one carries no Source, because no navigation
            // parameters are read.
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
            });
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext) { }

        private void OnLogInCommand(string automationId)
        {
            var uri = _licenseService.UpgradeLink;

            // A null or empty link does nothing: no browser is opened, no telemetry is sent, and
            // BrowserWasOpened keeps its value.
            if (!string.IsNullOrEmpty(uri))
            {
                _osFacilities.OpenUrl(new Uri(_licenseService.UpgradeLink));
                // Source is, for example, "UpgradeSubscriptionInMyAccountDialog.btnLogIn", and Url
                // records the link value read above.
                _amplitudeService.AddEvent("Launch MyAccount", new AmplitudeEventProperties
                {
                    Source = _rootTelemetry + "." + automationId,
                    Url = uri
                });
                BrowserWasOpened = true;
            }
        }

        private void ExecuteCloseCommand(string automationId)
        {
            // send telemetry
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });

            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteCompletedPurchaseCommand(string automationId)
        {
            // Check runs before the close is logged and published, so it is called while the
            // dialog is still showing.
            _licenseService.Check();

            // send telemetry
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = _rootTelemetry + "." + automationId
            });

            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
