/*
 * Backs a modal dialog shown for an expired subscription, offering to open a renewal page, go to
 * subscription activation, step back, or close. MyAccountOpened is a bindable flag: opening the
 * renewal page sets it and the back command clears it, so the view can switch between two states.
 * The navigation hooks do nothing and the instance is not kept alive, so the flag starts false
 * each time the dialog is shown.
 */
using System;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Events = PelvaZo.Events;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.ViewModels
{
    public class SubscriptionExpiredViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IOSFacilities _osFacilities;
        private readonly ILicensingUrlService _licensingUrlService;
        private readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<string> _myAccountCommand;
        private DelegateCommand<string> _activateSubscriptionCommand;
        private DelegateCommand<string> _backCommand;
        private DelegateCommand<string> _closeCommand;
        /// <summary>
        /// Backs MyAccountOpened; SetProperty raises a change only when the value actually differs.
        /// </summary>
        private bool _myAccountOpened;
        private readonly string _rootTelemetry = "dialogSubscriptionExpired";

        public SubscriptionExpiredViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IOSFacilities osFacilities, ILicensingUrlService licensingUrlService, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _osFacilities = osFacilities;
            _licensingUrlService = licensingUrlService;
            _amplitudeService = amplitudeService;
        }

        public DelegateCommand<string> MyAccountCommand => _myAccountCommand ?? (_myAccountCommand = new DelegateCommand<string>(this.OnMyAccountCommand));
        public DelegateCommand<string> ActivateSubscriptionCommand => _activateSubscriptionCommand ?? (_activateSubscriptionCommand = new DelegateCommand<string>(this.OnActivateSubscriptionCommand));
        public DelegateCommand<string> BackCommand => _backCommand ?? (_backCommand = new DelegateCommand<string>(this.OnBackCommand));
        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(this.OnCloseCommand));

        public bool KeepAlive => false;

        public bool MyAccountOpened
        {
            get { return _myAccountOpened; }
            set { SetProperty(ref _myAccountOpened, value); }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void OnMyAccountCommand(string automationId)
        {
            // A fixed default address, used when the licensing service returns no renew link.
            Uri link = new Uri("https://my.account.example");

            string renewLink = _licensingUrlService.GetRenewLink("mb5-dialog-subscription-expired-mr");
            // A null or empty renew link keeps the default; any other value replaces it and must
            // be an absolute address for new Uri to accept it.
            if (!string.IsNullOrEmpty(renewLink))
                link = new Uri(renewLink);

            _osFacilities.OpenUrl(link);
            // E.g. automation id "btnRenew" gives Source "dialogSubscriptionExpired.btnRenew"; no
            // navigation source is prepended because this dialog reads none.
            _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties { Source = _rootTelemetry + "." + automationId, Type = "renew" });
            // Set only after the page is opened, which switches the view to its after-renewal
            // state.
            MyAccountOpened = true;
        }

        private void OnActivateSubscriptionCommand(string automationId)
        {
            // Navigates without parameters, so the activation view gets no navigation source.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.ActivateSubscriptionView));
        }

        private void OnBackCommand(string automationId)
        {
            // Only clears the flag; no navigation happens, so the dialog returns to its first
            // state.
            MyAccountOpened = false;
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<Events.CloseSecondaryModalEvent>().Publish();
        }
    }
}
