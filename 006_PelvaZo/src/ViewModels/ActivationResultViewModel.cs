/*
 * Drives the screen that shows the outcome of a license, trial or single sign-on activation, and
 * raises the telemetry for it. OnNavigatedToAsync reads the navigation parameters, subscribes to
 * the license and trial services, and either finishes a sign-in result inline or starts an
 * activation or trial whose outcome comes back later through OnNewActivationResponse or
 * OnTrialStartResponseReceived. Those handlers and the sign-in path all go through
 * SetActivationErrorInformation to fill the success or error texts. The state setters record a
 * dialog name in _rootTelemetry, which the telemetry and modal navigation then reuse.
 * OnNavigatedFromAsync unsubscribes and cancels the token shared by the awaited calls.
 */
using PelvaZo.Core;
using ReturnCode = Draberia.Protection.Interop._ReturnCode;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using LicenseRedeemMethod = Draberia.Protection.Interop._LicenseRedeemMethod;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class ActivationResultViewModel : BindableBase, IAsyncNavigationAware
{
    /// <summary>
    /// Reason string sent with the "Fail Activation" event when authorization after single sign-on
    /// does not succeed.
    /// </summary>
    private const string SSO_AUTH_FAIL_REASON = "ssoAuth";

    private readonly IEventAggregator _eventAggregator;

    private readonly ILicenseService _licenseService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICymeTro _settings;

    private readonly ICustomizationService _customizationService;
    private readonly IAuthorizationService _authorizationService;
    private readonly ITrialService _trialService;
    private readonly IHolocronService _holocronService;
    private readonly ILogger<ActivationResultViewModel> _logger;

    private DelegateCommand<string>? _finishCommand;
    private DelegateCommand<string>? _continueToDashboardCommand;
    private DelegateCommand<string>? _backCommand;
    private DelegateCommand<string>? _closeCommand;
    private DelegateCommand<string>? _protectMoreDevicesCommand;

    private bool _activatingTrial;
    private bool _isForcedKeyActivation;
    private bool _isActivating;
    private bool _closeWhenBack;
    private bool _isSsoSignInFlow;
    private bool _isSuccess;
    private bool _isError;
    private bool _deepLinkActivationError;
    private bool _hasMultipleSeats;

    private string? _errorTitle;
    private string? _errorDescription;
    private string? _errorCode;
    private string? _rootTelemetry;
    private string? _trialStartSource;
    private string? _activationSource;

    /// <summary>
    /// Token source shared by the awaited sign-in and subscription calls. It is cancelled and set
    /// to null when leaving the view, and recreated on the next navigation here.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSource = new();

    public ActivationResultViewModel(
        IEventAggregator eventAggregator,
        ILoggerFactory loggerFactory,
        ILicenseService licenseService,
        ICymeTro cymeTro,
        IAmplitudeService amplitudeService,
        ICustomizationService customizationService,
        IAuthorizationService authorizationService,
        ITrialService trialService,
        IHolocronService holocronService)
    {
        _eventAggregator = eventAggregator;
        _licenseService = licenseService;
        _amplitudeService = amplitudeService;
        _settings = cymeTro;
        _customizationService = customizationService;
        _trialService = trialService;
        _authorizationService = authorizationService;
        _holocronService = holocronService;
        _logger = loggerFactory.CreateLogger<ActivationResultViewModel>();
    }

    public DelegateCommand<string> FinishCommand => _finishCommand ??= new DelegateCommand<string>(OnFinishCommand);
    public DelegateCommand<string> ContinueToDashboardCommand => _continueToDashboardCommand ??= new DelegateCommand<string>(OnContinueToDashboardCommand);
    public DelegateCommand<string> BackCommand => _backCommand ??= new DelegateCommand<string>(OnBackCommand);
    public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
    public DelegateCommand<string> ProtectMoreDevicesCommand => _protectMoreDevicesCommand ??= new DelegateCommand<string>(OnProtectMoreDevicesCommand);

    public bool KeepAlive => false;
    /// <summary>
    /// True while the welcome page is not yet completed, so continuing from this screen also closes
    /// the welcome region onto the dashboard.
    /// </summary>
    public bool WillNavigateDashboard => !_settings.GetModel<ApplicationSettings>().WelcomePageCompleted;

    /// <summary>
    /// True when the Activation module's customizations include the Teams type.
    /// </summary>
    public bool IsTeams => _customizationService
        .GetCustomizations(CustomizableModule.Activation)
        .Contains(CustomizationType.Teams);

    /// <summary>
    /// Raising IsActivating records the verifying dialog as the current telemetry screen name.
    /// Lowering it leaves the previous name in place.
    /// </summary>
    public bool IsActivating
    {
        get => _isActivating;
        set
        {
            SetProperty(ref _isActivating, value);
            if(value)
                _rootTelemetry = "dialogVerifyingInformation";
        }
    }

    /// <summary>
    /// Setting IsError to true records the failed dialog name. A later IsSuccess = true overwrites
    /// it, which the response handlers rely on.
    /// </summary>
    public bool IsError
    {
        get => _isError;
        set
        {
            SetProperty(ref _isError, value);
            if(value)
                _rootTelemetry = "dialogActivationFailed";
        }
    }

    /// <summary>
    /// The telemetry name is chosen from HasMultipleSeats and ActivatingTrial as they are at the
    /// moment of the set, so both must be settled first. For example, with HasMultipleSeats false
    /// and ActivatingTrial true, the name becomes "dialogTrialActivated".
    /// </summary>
    public bool IsSuccess
    {
        get => _isSuccess;
        set
        {
            SetProperty(ref _isSuccess, value);
            if(value)
                _rootTelemetry = HasMultipleSeats
                    ? "dialogWelcomeAndActivateMoreSeats"
                    : ActivatingTrial
                        ? "dialogTrialActivated"
                        : "dialogSubscriptionActivated";
        }
    }

    public bool ActivatingTrial
    {
        get => _activatingTrial;
        set => SetProperty(ref _activatingTrial, value);
    }

    public bool DeepLinkActivationError
    {
        get => _deepLinkActivationError;
        set => SetProperty(ref _deepLinkActivationError, value);
    }

    public bool IsForcedKeyActivation
    {
        get => _isForcedKeyActivation;
        set => SetProperty(ref _isForcedKeyActivation, value);
    }

    public string? ErrorTitle
    {
        get => _errorTitle;
        set => SetProperty(ref _errorTitle, value);
    }

    public string? ErrorDescription
    {
        get => _errorDescription;
        set => SetProperty(ref _errorDescription, value);
    }

    /// <summary>
    /// Computed on each read from a translated template and the product name. Because nothing backs
    /// it, a change in HasMultipleSeats needs an explicit RaisePropertyChanged, as
    /// VerifyFreeSeatsOnSubscription does.
    /// </summary>
    public string LicenseActivatedDescription => string.Format(
        TranslationService.GetValue(HasMultipleSeats
            ? "YourXSubscriptionIsActivatedMoreSeats"
            : "YourXSubscriptionIsActivated"),
        _licenseService.ProductFriendlyName);

    /// <summary>
    /// Empty unless HasMultipleSeats. Otherwise the available entitlement volume is placed into the
    /// translated template.
    /// </summary>
    public string LicenseActivatedMultipleSeatsAdditionalDescription => HasMultipleSeats
        ? string.Format(
            TranslationService.GetValue("YourXSubscriptionIsActivatedMoreSeatsDesc"),
            _licenseService.EntitlementVolumeAvailable)
        : string.Empty;

    public string? ErrorCode
    {
        get => _errorCode;
        set => SetProperty(ref _errorCode, value);
    }

    public bool HasMultipleSeats
    {
        get => _hasMultipleSeats;
        set => SetProperty(ref _hasMultipleSeats, value);
    }

    public bool PremiumTrialAvailable => _licenseService.PremiumTrialAvailable;

    /// <summary>
    /// Runs on every navigation here. It resets the screen to the verifying state and then follows
    /// exactly one of the SSO or activateDefault branches, if either parameter is true. After that
    /// it separately handles forcedKeyActivation or activatingTrial.
    /// </summary>
    public async Task OnNavigatedToAsync(NavigationContext navigationContext)
    {
        // May be null when the parameter is absent. It is later compared with "deepLink" and used
        // as the telemetry source.
        _activationSource = navigationContext?.Parameters?.GetValue<string>("activationSource");

        // Start listening for authorization and license responses
        _licenseService.NewActivationResponse += OnNewActivationResponse;
        // Subscriptions are removed in OnNavigatedFromAsync, so responses arriving after the view
        // is left are not handled here.
        _trialService.TrialStartResponseReceived += OnTrialStartResponseReceived;

        // Set a new cancellation token
        if (_cancellationTokenSource == null)
        {
            _cancellationTokenSource = new CancellationTokenSource();
        }

        // Clearing IsError and IsSuccess after IsActivating leaves _rootTelemetry on the verifying
        // dialog, since only true values change it.
        IsActivating = true;
        IsError = false;
        IsSuccess = false;

        // Only overwrites the field when the parameter exists, so a value from an earlier
        // navigation to this instance would otherwise stay.
        if (navigationContext?.Parameters?.TryGetValue<bool>("closeWhenBack", out var closeWhenBackValue) == true)
        {
            _closeWhenBack = closeWhenBackValue;
        }

        if (navigationContext?.Parameters?.TryGetValue<bool>("ssoSignIn", out var ssoSignIn) == true && ssoSignIn)
        {
            _isSsoSignInFlow = true;

            // The sign-in result decides the three branches below: licensed or sign-in-only,
            // signed in but needing activation, or sign-in failure.
            var signInResponse = await _authorizationService.SignInAsync(_cancellationTokenSource.Token);

            // This branch finishes entirely here when the main module is already licensed or the
            // caller asked for sign-in only. No activation response event is awaited.
            if (signInResponse.Success &&
                (_licenseService.IsMainModuleLicensed ||
                 ((navigationContext?.Parameters?.TryGetValue<bool>("signInOnly", out var signInOnly) == true &&
                   signInOnly))))
            {
                var returnCode = await _licenseService.AuthorizeAsync(signInResponse.Response);

                // Setting error responses directly instead of using authorization response callback
                // since SignInV2Async with "sso2Auth" scope in AuthZ DLL sends verification code, which Draberia app should never receive
                IsActivating = false;
                // Called before the success check, because on success it sets IsSuccess and may
                // set ActivatingTrial. On failure it fills only the texts, so IsError is raised
                // separately below.
                SetActivationErrorInformation(returnCode);
                if (returnCode == ReturnCode.Success)
                {
                    SendAuthorizedTelemetry();
                    // On success the secondary modal is closed right away instead of showing the
                    // result screen.
                    OnCloseCommand(string.Empty);
                }
                else
                {
                    IsError = true;
                    SendFailActivationTelemetry(_activationSource, SSO_AUTH_FAIL_REASON);
                }
            }
            else if (signInResponse.Success)
            {
                // Sign-in worked but no license is held yet. Authorization is followed by choosing
                // the default subscription and starting activation, whose result arrives through
                // OnNewActivationResponse.
                var returnCode = await _licenseService.AuthorizeAsync(signInResponse.Response);

                if (returnCode == ReturnCode.Success)
                {
                    SendAuthorizedTelemetry();

                    // Display the subscriptions because the sso2Auth scope can allow a user to sign into an account in the MB portal that
                    // does not have a subscription associated with it for the desktop product
                    await _holocronService.UpdateDefaultSubscriptionAsync(_cancellationTokenSource.Token);

                    // The call is not awaited. IsActivating stays true until the activation
                    // response event clears it.
                    _licenseService.ActivateV3Async(string.Empty, LicenseRedeemMethod.Default);
                }
                else
                {
                    IsActivating = false;
                    IsError = true;
                    SetActivationErrorInformation(returnCode);
                    SendFailActivationTelemetry(_activationSource, SSO_AUTH_FAIL_REASON);
                }
            }
            else
            {
                // The sign-in itself failed. Its error code is used, or GeneralError when none is
                // given, which shows the invalid license key texts.
                IsActivating = false;
                IsError = true;
                SetActivationErrorInformation(signInResponse?.Error ?? ReturnCode.GeneralError);
            }

            // Published after any of the three SSO outcomes.
            _eventAggregator.GetEvent<ForceActivateMainWindowEvent>().Publish();
        }
        else if (navigationContext?.Parameters?.TryGetValue<bool>("activateDefault", out var activateDefault) == true && activateDefault)
        {
            // This happens if user clicks on manual activation from sso login when there are mulitple subscriptions
            if (_licenseService.IsAuthorized)
            {
                // The default subscription is refreshed only when already authorized. Activation
                // is started either way.
                await _holocronService.UpdateDefaultSubscriptionAsync(_cancellationTokenSource.Token);
            }

            // As in the SSO path, the result is delivered through the NewActivationResponse event
            // and the task is not awaited.
            _licenseService.ActivateV3Async(string.Empty, LicenseRedeemMethod.Default);
        }

        // Assigns whatever value the parameter carries, including false. The trial branch is only
        // considered when this parameter is absent.
        if (navigationContext.Parameters.TryGetValue<bool>("forcedKeyActivation", out var forceKeyActivation))
        {
            IsForcedKeyActivation = forceKeyActivation;
        }
        else if (navigationContext?.Parameters?.TryGetValue<bool>("activatingTrial", out var activatingTrial) == true && activatingTrial)
        {
            // Must be set before the trial response arrives, so that IsSuccess picks the trial
            // dialog name and Back opens trial information.
            ActivatingTrial = activatingTrial;

            // An absent source is passed on as an empty string.
            _trialStartSource = navigationContext?.Parameters?.GetValue<string>("trialStartSource") ?? string.Empty;
            _trialService.ActivatePremiumTrial(_trialStartSource);
        }
    }

    /// <summary>
    /// Returning true lets Prism reuse the current instance for navigation to this view.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    #region navigation lifecycle

    /// <summary>
    /// Detaches both response handlers before cancelling, so no late result updates a screen that
    /// has been left.
    /// </summary>
    public Task OnNavigatedFromAsync(NavigationContext navigationContext)
    {
        _licenseService.NewActivationResponse -= OnNewActivationResponse;
        _trialService.TrialStartResponseReceived -= OnTrialStartResponseReceived;

        // A token that is already cancelled is neither cancelled again nor cleared.
        if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = null;
        }

        return Task.CompletedTask;
    }

    #endregion navigation lifecycle

    #region commands

    /// <summary>
    /// Finish has no behaviour of its own and only closes the secondary modal.
    /// </summary>
    private void OnFinishCommand(string automationId)
    {
        OnCloseCommand(automationId);
    }

    /// <summary>
    /// Both modals are closed in every case. The welcome region is closed onto the dashboard only
    /// while the welcome page is still pending.
    /// </summary>
    private void OnContinueToDashboardCommand(string automationId)
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();

        if (!WillNavigateDashboard)
            return;

        _eventAggregator.GetEvent<CloseWelcomeRegionEvent>().Publish(Enums.Enums.CloseWelcomeNavigationType.Dashboard);
    }

    /// <summary>
    /// closeWhenBack takes priority over forced key activation, which in turn takes priority over
    /// returning to the trial or subscription information modal.
    /// </summary>
    private void OnBackCommand(string automationId)
    {
        if (_closeWhenBack)
        {
            OnCloseCommand(automationId);
        }
        else if (IsForcedKeyActivation)
        {
            // The current dialog name goes along as the navigation source, or an empty string if
            // none has been recorded.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(Enums.Enums.SecondaryModalType.ActivateProtection, new NavigationParameters()
            {
                { "isAffiliate", true },
                { "navigationSource", _rootTelemetry ?? string.Empty }
            });
        }
        else
        {
            // ActivatingTrial chooses the information modal the user came from.
            var secondaryModalType = ActivatingTrial
                    ? Enums.Enums.SecondaryModalType.TrialInformation
                    : Enums.Enums.SecondaryModalType.SubscriptionInformation;

            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(secondaryModalType,
            new NavigationParameters
            {
                {
                    "navigationSource", _rootTelemetry ?? string.Empty
                }
            });
        }
    }

    /// <summary>
    /// Only the secondary modal is closed. The primary modal stays open.
    /// </summary>
    private void OnCloseCommand(string automationId)
    {
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }

    /// <summary>
    /// Opens the seat modal, passing the current dialog name as its source.
    /// </summary>
    private void OnProtectMoreDevicesCommand(string automationId)
    {
        _eventAggregator
            .GetEvent<DisplaySecondaryModalEvent>()
            .Publish(Enums.Enums.SecondaryModalType.ProtectMoreDevices,
                new NavigationParameters
                {
                    { "navigationSource", _rootTelemetry ?? string.Empty }
                });
    }

    #endregion commands

    #region events

    /// <summary>
    /// On activation response from AuthZ
    /// </summary>
    private void OnNewActivationResponse(ActivationResponseData responseData)
    {
        // Every response ends the verifying state before the outcome is shown.
        IsActivating = false;
        // A device limit response does not set IsError here. It hands over to the dedicated modal
        // after the telemetry is sent.
        if (responseData.ReturnCode == ReturnCode.DeviceLimitExceeded)
        {
            SendAmplitudeTelemetryForActivationResponse(responseData);
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(Enums.Enums.SecondaryModalType.DeviceLimitExceeded, new NavigationParameters
                {
                    { "navigationSource", _rootTelemetry }
                });
        }
        else if (responseData.ReturnCode == ReturnCode.NoSubscriptionFound && _isSsoSignInFlow)
        {
            // Only during the SSO flow does a missing subscription lead to the free VPN
            // interstitial, or close when not eligible. Outside SSO it falls through to the
            // general path below.
            SendAmplitudeTelemetryForActivationResponse(responseData);

            // Display interstitial to entitle user for free VPN license or to return to the dashboard
            if (IsEligibleForFreeVpn())
            {
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(Enums.Enums.SecondaryModalType.ActivationResultFailed, new NavigationParameters
                {
                    { "navigationSource", _rootTelemetry }
                });
            }
            else
            {
                OnCloseCommand(string.Empty);
            }
        }
        else
        {
            // The general path covers success too. IsError first records the failed dialog name,
            // and HasMultipleSeats is reset. VerifyFreeSeatsOnSubscription may set it again, and a
            // Success code then makes SetActivationErrorInformation set IsSuccess. For example, a
            // Success code with three available seats ends with _rootTelemetry
            // "dialogWelcomeAndActivateMoreSeats" before the telemetry is sent.
            IsError = true;
            HasMultipleSeats = false;
            // True only for a non-success code when the activation source was "deepLink".
            DeepLinkActivationError = responseData.ReturnCode != ReturnCode.Success && _activationSource == "deepLink";
            VerifyFreeSeatsOnSubscription(responseData.ReturnCode);
            SetActivationErrorInformation(responseData.ReturnCode);
            SendAmplitudeTelemetryForActivationResponse(responseData);
        }
    }

    /// <summary>
    /// On trial start response from ambient pd
    /// </summary>
    private void OnTrialStartResponseReceived(ReturnCode returnCode)
    {
        // IsError is raised first and cleared again on success, so _rootTelemetry ends up as the
        // failed or the trial-activated dialog name.
        IsActivating = false;
        IsError = true;

        switch (returnCode)
        {
            case ReturnCode.Success:
                IsSuccess = true;
                IsError = false;
                break;
            default:
                ErrorTitle = TranslationService.GetValue("TrialActivationFailed");
                ErrorDescription = TranslationService.GetValue("TrialActivationFailedDesc");
                // The raw enum name of the code is shown after the translated label.
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: {returnCode}";
                break;
        }

        // Sent last so that it reads the final _rootTelemetry value.
        SendAmplitudeTelemetryForTrialActivationResponse(returnCode);
    }

    #endregion events

    #region error handling

    /// <summary>
    /// Maps a return code to translated error title, description and code text. Only the Success
    /// case changes IsSuccess and IsError. Callers set IsError themselves for failures.
    /// </summary>
    private void SetActivationErrorInformation(ReturnCode returnCode)
    {
        switch (returnCode)
        {
            case ReturnCode.Success:
                // Checking for trial in case the customer's trial information was sent before the trialStart API
                if (_licenseService.IsPlusTrial)
                {
                    // A trial reported by the license service before the trial start response
                    // still selects the trial variants of the texts and telemetry name.
                    ActivatingTrial = true;
                }

                // IsSuccess is set after ActivatingTrial so that the dialog name reflects the
                // trial.
                IsSuccess = true;
                IsError = false;
                break;
            case ReturnCode.NoSubscriptionFound:
                ErrorTitle = TranslationService.GetValue("NoSubscriptionFound");
                ErrorDescription = TranslationService.GetValue("NoSubscriptionFoundDesc");
                // Several distinct return codes share this displayed code, so the title and
                // description tell them apart.
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB404102";
                break;
            case ReturnCode.SignInAuthentication2FA:
                // Logged as a warning and shown as a general activation failure that includes the
                // code name.
                _logger.Warning($"Invalid return code: {returnCode}. SSO2 authorization should not request 2FA code from UI application.");
                ErrorTitle = TranslationService.GetValue("SubscriptionActivationFailed");
                ErrorDescription = TranslationService.GetValue("SubscriptionActivationFailedDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: {returnCode}. SSO2 authorization should not request 2FA code";
                break;
            case ReturnCode.GeneralError:
            // A general error shows the same invalid key texts as an invalid entitlement key.
            case ReturnCode.InvalidEntitlementKey:
                ErrorTitle = TranslationService.GetValue("Invalidlicensekey");
                ErrorDescription = TranslationService.GetValue("InvalidlicensekeyDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB404102";
                break;
            case ReturnCode.DeviceLimitExceeded:
                ErrorTitle = TranslationService.GetValue("DeviceLimitExceeded");
                ErrorDescription = TranslationService.GetValue("DeviceLimitExceededDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB403104";
                break;
            case ReturnCode.Failure:
            // Both a general failure and a network failure are shown as a network error.
            case ReturnCode.FailureNetwork:
                ErrorTitle = TranslationService.GetValue("NetworkError");
                ErrorDescription = TranslationService.GetValue("NetworkErrorDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB404104";
                break;
            case ReturnCode.LoginFailed:
                ErrorTitle = TranslationService.GetValue("SignInFailed");
                ErrorDescription = TranslationService.GetValue("SignInFailedDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB405108";
                break;
            case ReturnCode.AccountSuspended:
            // A suspended account and a closed account share the locked account texts.
            case ReturnCode.AccountClosed:
                ErrorTitle = TranslationService.GetValue("AccountLocked");
                ErrorDescription = TranslationService.GetValue("AccountLockedDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB405100";
                break;
            case ReturnCode.InvalidVerificationCode:
                ErrorTitle = TranslationService.GetValue("InvalidVerificationCode");
                ErrorDescription = TranslationService.GetValue("InvalidVerificationCodeDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB405108";
                break;
            case ReturnCode.LicenseKeyAlreadyActivated:
                ErrorTitle = TranslationService.GetValue("InvalidMBCode");
                ErrorDescription = TranslationService.GetValue("InvalidMBCodeDesc");
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: MB404102";
                break;
            default:
                ErrorTitle = TranslationService.GetValue("SubscriptionActivationFailed");
                ErrorDescription = TranslationService.GetValue("SubscriptionActivationFailedDesc");
                // Any code not listed above shows the generic failure with the enum name in place
                // of a fixed display code.
                ErrorCode = $"{TranslationService.GetValue("ErrorCode")}: {returnCode}";
                break;
        }
    }
    #endregion error handling

    #region telemetry

    /// <summary>
    /// Emits telemetry only for the Free, Accelerate, OneLabs and StickyDeal redeem methods.
    /// Responses with any other method return before anything is sent.
    /// </summary>
    private void SendAmplitudeTelemetryForActivationResponse(ActivationResponseData responseData)
    {
        string sourceEvent;

        // Send telemetry for AuthZ events
        switch (responseData.LicenseRedeemMethod)
        {
            case LicenseRedeemMethod.Free:
            case LicenseRedeemMethod.Accelerate:
            case LicenseRedeemMethod.OneLabs:
            case LicenseRedeemMethod.StickyDeal:
                sourceEvent = _activationSource;
                break;
            default:
                return;
        }

        // Success emits a dialog view (when a dialog name is known) and "Activate Product".
        // SignInAuthentication2FA emits nothing, and every other code emits "Fail Activation".
        switch (responseData.ReturnCode)
        {
            case ReturnCode.Success:
                // Skipped when no dialog name has been recorded.
                if (!String.IsNullOrEmpty(_rootTelemetry))
                {
                    _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
                    {
                        Content = _rootTelemetry
                    });
                }
                // When ActivationProperties is null, the null-conditional chain leaves those three
                // properties null. The subscription id is upper-cased with the invariant culture.
                _amplitudeService.AddEvent("Activate Product", new AmplitudeEventProperties
                {
                    Source = sourceEvent,
                    IsFirstActivation = responseData?.ActivationProperties?.IsFirstActivation.ToString(),
                    DaysSincePurchase = responseData?.ActivationProperties?.DaysSincePurchase.ToString(),
                    TransactionSource = responseData?.ActivationProperties?.TransactionSource,
                    SubscriptionId = _licenseService.EntitlementSubscriptionId?.ToUpperInvariant()
                });
                break;
            case ReturnCode.SignInAuthentication2FA: // This scenario should be handled as an error and never send activation telemetry
                break;
            default:
                // The enum name of the return code is used as the failure reason.
                SendFailActivationTelemetry(sourceEvent, responseData.ReturnCode.ToString());
                break;
        }
    }

    /// <summary>
    /// Sent after a successful SSO authorization, with the activation source from the navigation
    /// parameters.
    /// </summary>
    private void SendAuthorizedTelemetry()
    {
        _amplitudeService.AddEvent("AuthorizationStatus Changed", new AmplitudeEventProperties
        {
            Status = "authorized",
            Source = _activationSource,
        });
    }

    /// <summary>
    /// Shared by the SSO path, which passes the fixed SSO reason, and by the activation response
    /// path, which passes the return code name.
    /// </summary>
    private void SendFailActivationTelemetry(string source, string reason)
    {
        _amplitudeService.AddEvent("Fail Activation", new()
        {
            Source = source,
            Reason = reason
        });
    }

    /// <summary>
    /// Only a successful trial start is reported, and only when a dialog name is set. Failed trial
    /// starts send nothing.
    /// </summary>
    private void SendAmplitudeTelemetryForTrialActivationResponse(ReturnCode returnCode)
    {
        switch (returnCode)
        {
            case ReturnCode.Success:
                if (!String.IsNullOrEmpty(_rootTelemetry))
                {
                    _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
                    {
                        Content = _rootTelemetry
                    });
                }
                break;
        }
    }


    /// <summary>
    /// Determine if customer is eligible for seat management based on the returned license
    /// </summary>
    private void VerifyFreeSeatsOnSubscription(ReturnCode returnCode)
    {
        // Returns early unless the code is Success and at least one seat remains. For example, an
        // available volume of 0 leaves HasMultipleSeats false, while 2 sets it true.
        if (returnCode != ReturnCode.Success || _licenseService.EntitlementVolumeAvailable < 1)
        {
            return;
        }

        HasMultipleSeats = true;
        // Both descriptions are computed from HasMultipleSeats, so the view is told to reread
        // them.
        RaisePropertyChanged(nameof(LicenseActivatedDescription));
        RaisePropertyChanged(nameof(LicenseActivatedMultipleSeatsAdditionalDescription));
    }


    /// <summary>
    /// Determine if customer is eligble for free VPN based on the customer's free VPN status and customization framework
    /// </summary>
    private bool IsEligibleForFreeVpn()
    {
        // Both conditions must hold: the free VPN status is ConnectedToggleOn, and the
        // ActivationResult customizations contain the free VPN type.
        return _licenseService.FreeVpnStatus == FreeVpnStatus.ConnectedToggleOn &&
               _customizationService.GetCustomizations(CustomizableModule.ActivationResult)
                                    .Contains(CustomizationType.FreeVpnForSsoUsersAndNonAccelerate);
    }

    #endregion
}
