/*
 * Collects a license key or MB code from the user, checks it as it is typed, and starts activation
 * through the license service. Navigation parameters set affiliate mode and whether the back
 * button shows. The incoming navigation source is kept and used to build telemetry source strings
 * of the form source.dialog.automationId. Activating first moves the secondary modal region to the
 * result view, pre-fetches the default subscription when the user is not authorized, then calls
 * activation. The other commands open help pages, go back to the subscription dialog, or publish
 * an event that closes the modal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Models;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System.ComponentModel;
using Draberia.Protection.Interop;

namespace PelvaZo.ViewModels
{
    public class ActivateLicenseKeyOrMBCodeViewModel : BindableBase, IDataErrorInfo, INavigationAware, IRegionMemberLifetime
    {
        private readonly IRegionManager _regionManager;
        private readonly ILicenseService _licenseService;
        private readonly IOSFacilities _osFacilities;
        private readonly ICustomizationService _customizationService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHolocronService _holocronService;
        private readonly ILogger<ActivateLicenseKeyOrMBCodeViewModel> _logger;

        public ActivateLicenseKeyOrMBCodeViewModel(IRegionManager regionManager, ILicenseService licenseService, IOSFacilities osFacilities, ICustomizationService customizationService, IAmplitudeService amplitudeService, IEventAggregator eventAggregator, IHolocronService holocronService, ILoggerFactory loggerFactory)
        {
            _licenseService = licenseService;
            _regionManager = regionManager;
            _osFacilities = osFacilities;
            _customizationService = customizationService;
            _amplitudeService = amplitudeService;
            _eventAggregator = eventAggregator;
            _holocronService = holocronService;
            _logger = loggerFactory.CreateLogger<ActivateLicenseKeyOrMBCodeViewModel>();
        }

        private DelegateCommand<string>? _activateCommand;
        private DelegateCommand<string>? _findLicenseKeyCommand;
        private DelegateCommand<string>? _activationHelpCommand;
        private DelegateCommand<string>? _whatIsMbCodeCommand;
        private DelegateCommand<string>? _backCommand;
        private DelegateCommand<string>? _closeCommand;
        /// <summary>
        /// Telemetry name of this dialog. It is the middle segment of every source string built
        /// here, and the whole navigationSource that OnBackCommand passes back.
        /// </summary>
        private readonly string _rootTelemetry = "dialogActivateLicenseKeyOrMBCode";
        /// <summary>
        /// Source string received on navigation; it is the first segment of the activation source
        /// and of the KBA telemetry sources.
        /// </summary>
        private string _navigationSource = string.Empty;

        /// <summary>
        /// The command is enabled only while CanActivate is true. CanActivate is computed and no
        /// PropertyChanged is raised for it in this class, so the indexer's RaiseCanExecuteChanged
        /// call is what re-evaluates the command as the text changes.
        /// </summary>
        public DelegateCommand<string> ActivateCommand => _activateCommand ??= new DelegateCommand<string>(async automationId => await OnActivateCommand(automationId)).ObservesCanExecute(() => CanActivate);
        public DelegateCommand<string> FindLicenseKeyCommand => _findLicenseKeyCommand ??= new DelegateCommand<string>(OnFindLicenseKeyCommand);
        public DelegateCommand<string> ActivationHelpCommand => _activationHelpCommand ??= new DelegateCommand<string>(OnActivationHelpCommand);
        public DelegateCommand<string> WhatIsMBCodeCommand => _whatIsMbCodeCommand ??= new DelegateCommand<string>(OnWhatIsMBCodeCommand);
        public DelegateCommand<string> BackCommand => _backCommand ??= new DelegateCommand<string>(OnBackCommand);
        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
        /// <summary>
        /// False makes Prism remove this view from its region when the user navigates away, so a
        /// later visit starts with an empty field and default flags.
        /// </summary>
        public bool KeepAlive => false;
        private string _licenseKeyOrMbCode;
        private bool _isAffiliate;
        private bool _hideBackButton;

        public string LicenseKeyOrMBCode
        {
            get => _licenseKeyOrMbCode;
            // Input is trimmed before it is stored, so surrounding whitespace never affects the
            // key or MB code checks; "  abc " is stored and checked as "abc".
            set => SetProperty(ref _licenseKeyOrMbCode, value.Trim());
        }
        
        public bool IsValidLicenseKey => LicenseKeyOrMBCode.IsValidLicenseKey();

        public bool IsValidMBCode => LicenseKeyOrMBCode.IsValidMBCode();
        /// <summary>
        /// If the text passes both checks, OnActivateCommand treats it as a license key because
        /// that test comes first.
        /// </summary>
        public bool CanActivate => IsValidLicenseKey || IsValidMBCode;
        public bool IsAffiliate
        {
            get => _isAffiliate;
            set => SetProperty(ref _isAffiliate, value);
        }
        public bool HideBackButton
        {
            get => _hideBackButton;
            set => SetProperty(ref _hideBackButton, value);
        }

        /// <summary>
        /// There is no object-level error; errors are reported per property through the indexer.
        /// </summary>
        public string Error => null;
        public string this[string propertyName]
        {
            get
            {
                // Only LicenseKeyOrMBCode is checked; every other property name returns null,
                // meaning no error.
                if (propertyName == nameof(LicenseKeyOrMBCode))
                {
                    _activateCommand?.RaiseCanExecuteChanged();
                    // An empty or unset field is not flagged, so the dialog opens without an error
                    // message. Only non-empty text that is neither a key nor an MB code returns
                    // the translated error.
                    if (!string.IsNullOrEmpty(LicenseKeyOrMBCode) && !IsValidLicenseKey && !IsValidMBCode)
                    {
                        return TranslationService.GetValue("InvalidLicenseKeyOrMBCode");
                    }
                }
                return null;
            }
        }


        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Affiliate navigation hides the back button. A hideBackButton parameter checked next
            // can override that, because it is applied afterwards.
            if (navigationContext.Parameters.TryGetValue("isAffiliate", out bool isAffiliateSource))
            {
                IsAffiliate = isAffiliateSource;
                HideBackButton = true;
            }

            if (navigationContext.Parameters.TryGetValue("hideBackButton", out bool hideBackButton))
            {
                HideBackButton = hideBackButton;
            }

            // Stored for the life of this instance; the Show event below and every later command
            // source use it.
            _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry, Source = _navigationSource });
        }
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties { Content = _rootTelemetry });
        }



        /// <summary>
        /// Navigates to the activation result view and starts activating the entered license key or MB code.
        /// </summary>
        private async Task OnActivateCommand(string automationId)
        {
            // forcedKeyActivation carries the affiliate flag to the result view. The activation
            // source chains the incoming source, this dialog and the button: navigationSource
            // "menu.dialogActivateSubscription" and automationId "btnActivate" give
            // "menu.dialogActivateSubscription.dialogActivateLicenseKeyOrMBCode.btnActivate".
            var navigationParams = new NavigationParameters() { { "forcedKeyActivation", IsAffiliate } };
            navigationParams.Add("activationSource", $"{_navigationSource}.{_rootTelemetry}.{automationId}");

            // Navigation is requested before anything is awaited, so the result view is shown
            // while the pre-fetch and activation run.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "ActivationResultView", navigationParams);

            // For a user who is not signed in, the default subscription is refreshed before
            // activation. A failure is only logged as a warning, and activation still goes ahead.
            if (!_licenseService.IsAuthorized)
            {
                try
                {
                    await _holocronService.UpdateDefaultSubscriptionAsync();
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "Failed to pre-fetch the default subscription before activation.");
                }
            }

            if (IsValidLicenseKey)
            {
                _licenseService.ActivateV3Async(LicenseKeyOrMBCode, _LicenseRedeemMethod.VTLicenseRedeemMethodUnknown);
            }
            else if (IsValidMBCode)
            {
                // MB codes are normalized before they are sent and use the MB code redeem method,
                // while license keys are sent as entered with the unknown method.
                var normalizedMBCode = LicenseKeyOrMBCode.NormalizeMBCode();
                _licenseService.ActivateV3Async(normalizedMBCode, _LicenseRedeemMethod.VTLicenseRedeemMethodMbCode);
            }
        }

        private void OnFindLicenseKeyCommand(string automationId)
        {
            // A redirect page exists for only one customization type of the license UI. For all
            // others the URL is empty and the command does nothing, not even telemetry.
            var customizationRedirectUrl = _customizationService.GetCustomizations(CustomizableModule.LicenseUI).Contains(CustomizationType.AmericaOnline)
                ? "https://links.vendor.example/partnersubscriptions"
                : string.Empty;

            if (!string.IsNullOrEmpty(customizationRedirectUrl))
            {
                _osFacilities.OpenUrl(new Uri(customizationRedirectUrl));
                SendKbaTelemetry(automationId);
            }
        }

        private void OnActivationHelpCommand(string automationId)
        {
            _osFacilities.OpenUrl(new Uri("https://links.vendor.example/mb5-activation-help"));
            SendKbaTelemetry(automationId);
        }

        private void OnWhatIsMBCodeCommand(string automationId)
        {
            _osFacilities.OpenUrl(new Uri(" https://links.vendor.example/mb5-mbcode-help "));
            SendKbaTelemetry(automationId);
        }

        /// <summary>
        /// Returns to the subscription dialog, passing only this dialog's telemetry name as its
        /// navigation source rather than the chain received here.
        /// </summary>
        private void OnBackCommand(string automationId)
        {
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "ActivateSubscriptionView", new NavigationParameters
            {
                { "navigationSource", _rootTelemetry ?? "" }
            });
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        /// <summary>
        /// Logs a help-article launch using the same source format as activation,
        /// source.dialog.automationId.
        /// </summary>
        private void SendKbaTelemetry(string automationId)
        {
            _amplitudeService.AddEvent("Launch KBA", new AmplitudeEventProperties()
            {
                Source = $"{_navigationSource}.{_rootTelemetry}.{automationId}"
            });
        }
    }
}
