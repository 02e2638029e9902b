/*
 * Drives an email-verification dialog in which the user types a code sent to an address passed in
 * by navigation. Navigation supplies the email and a nonce, and fixes whether an Omniscan DFP scan
 * is in progress. The verify command posts the code with the current nonce. The resend command
 * asks for a new code, replaces the nonce and locks resending for a cooldown. On success the
 * dialog closes and the access token goes either to the Omniscan service or to the TangoWelcome
 * identity page. Bindable flags drive the view's busy, error and button states, and each step logs
 * an Amplitude event under one telemetry root.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Identity;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Identity;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class IdentityEmailVerificationViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IIdentityApi _identityApi;
    private readonly IIdentityNavigator _identityNavigator;
    private readonly IOmniscanService _omniscanService;
    private readonly ILogger _logger;

    private DelegateCommand<string> _closeCommand;
    private DelegateCommand<string> _verifyCommand;
    private DelegateCommand<string> _resendCodeCommand;

    /// <summary>
    /// Fixed in OnNavigatedTo. It decides where the access token goes after success and which flow
    /// name failure and resend telemetry report.
    /// </summary>
    private bool _isOmniscan;
    private string _verificationCode;
    private bool _canVerify;
    private bool _codeResent;
    private bool _isResendingCode;
    private bool _isVerifyingCode;
    private bool _actionFailed;
    private string _email;
    /// <summary>
    /// Sent with the code on verification. It starts as the navigation value and is replaced by
    /// every successful resend, so a verify after a resend sends the newest nonce.
    /// </summary>
    private string _nonce;

    private readonly string _rootTelemetry = "dialogDFPVerifyEmail";
    private readonly string _flowDfp = "flowDfp";

    /// <summary>
    /// Starts true so resending is possible before any cooldown has run.
    /// </summary>
    private bool _canResendCode = true;
    private string _errorMessage = string.Empty;

    /// <summary>
    /// Cancelled once in OnNavigatedFrom and never recreated. That ends a pending resend cooldown
    /// when the dialog is left, and any cooldown started after that ends at once.
    /// </summary>
    private readonly CancellationTokenSource _cancellationTokenSource = new();

    public IdentityEmailVerificationViewModel(
        IEventAggregator eventAggregator,
        IRegionManager regionManager,
        IAmplitudeService amplitudeService,
        IIdentityApi identityApi,
        ILoggerFactory loggerFactory,
        IIdentityNavigator identityNavigator,
        IOmniscanService omniscanService)
    {
        _eventAggregator = eventAggregator;
        _amplitudeService = amplitudeService;
        _identityApi = identityApi;
        _identityNavigator = identityNavigator;
        _omniscanService = omniscanService;
        _logger = loggerFactory.CreateLogger<IdentityEmailVerificationViewModel>();
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Both parameters are optional. A missing one leaves its field null, and verification then
        // sends whatever _nonce holds.
        if (navigationContext.Parameters.TryGetValue("email", out string email))
        {
            Email = email;
        }

        if (navigationContext.Parameters.TryGetValue("nonce", out string nonce))
        {
            _nonce = nonce;
        }

        string navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");

        _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties()
        {
            Content = _rootTelemetry,
            Source = navigationSource
        });

        // True only while an Omniscan run is in progress on the DFP scan results page. It is read
        // once at navigation, so later changes to the scan state do not reach this dialog.
        _isOmniscan = _omniscanService.OmniscanStatus == OmniscanStatus.InProgress &&
                      _omniscanService.OmniscanPage == OmniscanPage.DFPScanResults;
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _cancellationTokenSource.Cancel();
    }

    /// <summary>
    /// Commands are built on first read and reused afterwards. Their string argument is the view's
    /// automation id, used only as a telemetry source.
    /// </summary>
    public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

    public DelegateCommand<string> VerifyCommand => _verifyCommand ?? (_verifyCommand = new DelegateCommand<string>(async (automationId) => await OnVerifyCommand(automationId)));

    public DelegateCommand<string> ResendCodeCommand => _resendCodeCommand ?? (_resendCodeCommand = new DelegateCommand<string>(async (automationId) => await OnResendCodeCommand(automationId)));

    public bool KeepAlive => false;

    public bool CanVerify
    {
        get => _canVerify;
        set => SetProperty(ref _canVerify, value);
    }

    public bool CanResendCode
    {
        get => _canResendCode;
        set => SetProperty(ref _canResendCode, value);
    }

    public bool CodeResent
    {
        get => _codeResent;
        set => SetProperty(ref _codeResent, value);
    }

    public string VerificationCode
    {
        get => _verificationCode;
        set
        {
            // Runs on every assignment, so the verify button follows whether any code is present.
            // Clearing the code in the resend path therefore disables verification too.
            CanVerify = !string.IsNullOrEmpty(value);
            SetProperty(ref _verificationCode, value);
        }
    }

    public bool IsVerifyingCode
    {
        get => _isVerifyingCode;
        set => SetProperty(ref _isVerifyingCode, value);
    }

    public string Email
    {
        get => _email;
        set => SetProperty(ref _email, value);
    }

    public bool ActionFailed
    {
        get => _actionFailed;
        set => SetProperty(ref _actionFailed, value);
    }

    public bool IsResendingCode
    {
        get => _isResendingCode;
        set => SetProperty(ref _isResendingCode, value);
    }

    public string ErrorMessage
    {
        get => _errorMessage;
        set => SetProperty(ref _errorMessage, value);
    }

    private void OnCloseCommand(string automationId)
    {
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
        {
            Content = _rootTelemetry,
            Source = automationId
        });
    }

    /// <summary>
    /// The button is disabled and progress shown for the length of the API call. On failure the
    /// error state picks the message and the telemetry reason. CodeInvalid and CodeExpired get
    /// their own texts, while AlreadyUsed, Unexpected and any other state all show the
    /// no-connection message with reason "NoConnection".
    /// </summary>
    private async Task OnVerifyCommand(string automationId)
    {
        CanVerify = false;
        IsVerifyingCode = true;
        var verification = new IdentityCodeVerification
        {
            VerificationCode = VerificationCode,
            Nonce = _nonce
        };
        var result = await _identityApi.PostCodeVerification(verification);
        if (result.Success)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
            {
                Content = _rootTelemetry,
                Source = automationId
            });
            // The modal is closed before the token is handed on, so the next step starts with this
            // dialog already dismissed.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
            if (_isOmniscan)
            {
                _omniscanService.DFPEmailVerificationSucceeded(result.Response.AccessToken);
            }
            else
            {
                // The navigation source joins the telemetry root and the automation id with a dot,
                // e.g. "dialogDFPVerifyEmail." followed by the id.
                _identityNavigator.NavigateIdentityPage(IdentityPage.TangoWelcome, new NavigationParameters()
                {
                    { "accessToken", result.Response.AccessToken },
                    { "navigationSource", _rootTelemetry + "." + automationId }
                });
            }
        }
        else
        {
            ActionFailed = true;
            string reason;
            switch (result.Error)
            {
                case CodeVerificationErrorState.CodeInvalid:
                    ErrorMessage = TranslationService.GetValue("InvalidDFPVerificationCode");
                    reason = "CodeInvalid";
                    break;
                case CodeVerificationErrorState.CodeExpired:
                    ErrorMessage = TranslationService.GetValue("ExpiredDFPVerificationCode");
                    reason = "CodeExpired";
                    break;
                case CodeVerificationErrorState.AlreadyUsed:
                case CodeVerificationErrorState.Unexpected:
                default:
                    ErrorMessage = TranslationService.GetValue("NoConnection");
                    reason = "NoConnection";
                    break;
            }
            _amplitudeService.AddEvent("Fail VerifyEmail", new AmplitudeEventProperties()
            {
                Content = _rootTelemetry,
                Reason = reason,
                Source = _isOmniscan ? "flowOmniscan" : _flowDfp
            });
        }

        // Reached after both outcomes, so verification is enabled again even after a failure. This
        // happens whether or not a code is still entered.
        IsVerifyingCode = false;
        CanVerify = true;
    }

    internal async Task OnResendCodeCommand(string automationId)
    {
        _amplitudeService.AddEvent("Send VerifyEmailCode", new AmplitudeEventProperties()
        {
            Source = $"{(_isOmniscan ? "flowOmniscan" : _flowDfp)}.{_rootTelemetry}.{automationId}",
        });
        // Goes through the property setter, so CanVerify drops to false as well. The old error and
        // "code resent" states are cleared before the request starts.
        VerificationCode = string.Empty;
        ActionFailed = false;
        CanResendCode = false;
        CodeResent = false;
        IsResendingCode = true;

        var request = new IdentityTriggerEmailVerificationCode
        {
            Data = Email
        };
        var result = await _identityApi.PostTriggerEmailVerificationCode(request);

        IsResendingCode = false;
        // Wait before resending is allowed again: 60 seconds after a code was sent, cut to 1
        // second after a failure so the user can retry almost at once.
        var timeout = TimeSpan.FromSeconds(60);

        if (result.Success)
        {
            // Replaces the old nonce, so any later verify is paired with the code from this newest
            // request.
            _nonce = result.Response.Nonce;
            CodeResent = true;
        }
        else
        {
            ActionFailed = true;
            ErrorMessage = TranslationService.GetValue("NoConnection");
            timeout = TimeSpan.FromSeconds(1);
        }

        try
        {
            // Cancellation from OnNavigatedFrom throws TaskCanceledException here. It is logged,
            // and the finally block still re-enables resending.
            await Task.Delay(timeout, _cancellationTokenSource.Token);
        }
        catch (TaskCanceledException)
        {
            _logger.Info("Resend confirmation code after 1 min task was cancelled, due to dialog closing.");
        }
        finally
        {
            CanResendCode = true;
        }
    }
}
