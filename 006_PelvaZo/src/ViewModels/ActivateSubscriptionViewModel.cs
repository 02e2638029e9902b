/*
 * Presents the ways to activate a subscription in the secondary modal: sign in, buy a plan,
 * recover a password, register, or enter a license key or MB code. The navigation source received
 * on arrival is combined with this dialog's telemetry name and each button's automation id. The
 * result tags analytics events and the sign-in activation source. Sign-in and close are requested
 * through event aggregator events. The license key path navigates the same modal region directly,
 * passing on the extended source chain and asking the next view to hide its back button.
 */
using System;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class ActivateSubscriptionViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly ILicenseService _licenseService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IOSFacilities _osFacilities;
        private readonly ICartUrlService _cartUrlService;
        private DelegateCommand<string>? _signInCommand;
        private DelegateCommand<string>? _seeProtectionPlansCommand;
        private DelegateCommand<string>? _forgotPasswordCommand;
        private DelegateCommand<string>? _signUpCommand;
        private DelegateCommand<string>? _licenseKeyOrMBCodeCommand;
        private DelegateCommand<string>? _closeCommand;
        /// <summary>
        /// Telemetry name of this dialog, appended after the incoming source in every source string
        /// built here.
        /// </summary>
        private readonly string _rootTelemetry = "dialogActivateSubscription";
        private string _navigationSource = string.Empty;

        public ActivateSubscriptionViewModel(IEventAggregator eventAggregator,
            IRegionManager regionManager, ILicenseService licenseService, IOSFacilities osFacilities,
            IAmplitudeService amplitudeService, ICartUrlService cartUrlService)
        {
            _eventAggregator = eventAggregator;
            _licenseService = licenseService;
            _regionManager = regionManager;
            _osFacilities = osFacilities;
            _amplitudeService = amplitudeService;
            _cartUrlService = cartUrlService;
        }

        public DelegateCommand<string> SignInCommand => _signInCommand ??= new DelegateCommand<string>(OnSignInCommand);
        public DelegateCommand<string> SeeProtectionPlansCommand => _seeProtectionPlansCommand ??= new DelegateCommand<string>(OnSeeProtectionPlansCommand);
        public DelegateCommand<string> ForgotPasswordCommand => _forgotPasswordCommand ??= new DelegateCommand<string>(OnForgotPasswordCommand);
        public DelegateCommand<string> SignUpCommand => _signUpCommand ??= new DelegateCommand<string>(OnSignUpCommand);
        public DelegateCommand<string> LicenseKeyOrMBCodeCommand => _licenseKeyOrMBCodeCommand ??= new DelegateCommand<string>(OnLicenseKeyOrMBCodeCommand);
        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
        /// <summary>
        /// False makes Prism drop this view from its region once the user navigates away, so each
        /// visit builds a fresh instance.
        /// </summary>
        public bool KeepAlive => false;

        /// <summary>
        /// Read from the license service on each get. No change notification is raised here, so a
        /// binding sees a new value only when it reads the property again.
        /// </summary>
        public bool IsSignedIn => _licenseService.IsAuthorized;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry, Source = _navigationSource });
        }

        /// <summary>
        /// Always accepts being the target, so an instance still present in the region may be
        /// reused instead of created again.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry });
        }

        private void OnSignInCommand(string automationId)
        {
            // For example, source "menu" and automationId "btnSignIn" give
            // "menu.dialogActivateSubscription.btnSignIn". The login modal also receives ssoSignIn
            // set to true.
            var activationSource = $"{_navigationSource}.{_rootTelemetry}.{automationId}";
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(
               SecondaryModalType.Login, new NavigationParameters{ { "activationSource", activationSource }, { "ssoSignIn", true } }
            );
        }

        private void OnSeeProtectionPlansCommand(string automationId)
        {
            // The cart URL comes from the cart URL service for this page identifier with no extra
            // argument. The same URL is opened and recorded in the Launch Cart event.
            var buyAppUrl = _cartUrlService.BuildBuyAppUrl("mb5-my-subscription", null);

            _osFacilities.OpenUrl(new Uri(buyAppUrl));
            _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties()
            {
                Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}",
                Url = buyAppUrl
            });
        }

        private void OnForgotPasswordCommand(string automationId)
        {
            _osFacilities.OpenUrl(new Uri("https://my.vendor.example/forgot-password"));
            // Both account pages log the same Launch MyAccount event, told apart only by the
            // automation id in the source.
            _amplitudeService.AddEvent("Launch MyAccount", new AmplitudeEventProperties()
            {
                Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}",
            });
        }

        private void OnSignUpCommand(string automationId)
        {
            _osFacilities.OpenUrl(new Uri("https://my.vendor.example/registration"));
            _amplitudeService.AddEvent("Launch MyAccount", new AmplitudeEventProperties()
            {
                Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}"
            });
        }

        private void OnLicenseKeyOrMBCodeCommand(string automationId)
        {
            // The source passed on is the incoming source plus this dialog's name, so the key
            // dialog's activation source keeps the full chain. hideBackButton true hides its back
            // button; no isAffiliate is passed, so affiliate mode stays off.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "ActivateLicenseKeyOrMBCodeView",
                new NavigationParameters { { "navigationSource", _navigationSource + "." + _rootTelemetry }, { "hideBackButton", true }
            });
        }

        private void OnCloseCommand(string automationId)
        {
            // Closing is left to whatever subscribes to CloseSecondaryModalEvent; this view model
            // does not change the region itself.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
