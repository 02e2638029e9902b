using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Core;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// Starts the premium trial through the license service, which asks the protection service, and
/// tells how long a running trial has left. Whether a trial may start is the service's answer
/// alone.
/// </summary>
public class TrialService : ITrialService
{
    private readonly ILicenseService _licenseService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ILogger _logger;
    private readonly object _sync = new();
    private string? _pendingTrialStartSource;
    private bool _configured;
    private bool _trialJustEnded;
    private bool _expirationModalShown;

    public TrialService(ILicenseService licenseService, IAmplitudeService amplitudeService, ILoggerFactory loggerFactory)
    {
        _licenseService = licenseService;
        _amplitudeService = amplitudeService;
        _logger = loggerFactory.CreateLogger<TrialService>();
    }

    public event Action<_ReturnCode>? TrialStartResponseReceived;

    public void Configure()
    {
        lock (_sync)
        {
            if (_configured)
            {
                return;
            }

            _configured = true;
        }

        _licenseService.StartTrialResponse += OnStartTrialResponse;
        _licenseService.LicenseStatePremiumChanging += OnLicenseStatePremiumChanging;
    }

    /// <summary>Starts the trial without a screen of its own, only where one is available.</summary>
    public void BackgroundForceStartPremiumTrial(string trialStartSource)
    {
        if (!_licenseService.PremiumTrialAvailable)
        {
            _logger.LogInformation("No premium trial available to start from {Source}.", trialStartSource);
            return;
        }

        ActivatePremiumTrial(trialStartSource);
    }

    /// <summary>Once for each expired trial.</summary>
    public bool ShowTrialExpirationModal()
    {
        lock (_sync)
        {
            if (_licenseService.LicenseStatePremium != _LicenseStateEnum.LicenseStateTrialExpired || _expirationModalShown)
            {
                return false;
            }

            _expirationModalShown = true;
            return true;
        }
    }

    /// <summary>
    /// Whole days until the trial ends, a started day counting as one; 0 outside a trial or once
    /// it has ended.
    /// </summary>
    public int GetPremiumTrialExpirationDays()
    {
        var expiration = _licenseService.PremiumTrialExpirationDate;
        if (!_licenseService.IsPremiumTrial || expiration is null)
        {
            return 0;
        }

        var left = expiration.Value.ToUniversalTime() - DateTime.UtcNow;
        return left <= TimeSpan.Zero ? 0 : (int)Math.Ceiling(left.TotalDays);
    }

    /// <summary>The days left as a notification shows them; empty outside a trial.</summary>
    public string GetNotificationTrialExpirationString()
    {
        if (!_licenseService.IsPremiumTrial)
        {
            return string.Empty;
        }

        var days = GetPremiumTrialExpirationDays();
        return days switch
        {
            > 1 => string.Format(TranslationService.GetValue("XDaysLeft") ?? string.Empty, days),
            1 => TranslationService.GetValue("ExpiresToday") ?? string.Empty,
            _ => TranslationService.GetValue("Expired") ?? string.Empty
        };
    }

    /// <summary>The answer comes back through TrialStartResponseReceived.</summary>
    public void ActivatePremiumTrial(string trialStartSource)
    {
        Configure();
        lock (_sync)
        {
            _pendingTrialStartSource = trialStartSource;
        }

        _licenseService.StartTrialV2(_LicenseModule.LicenseModulePremium);
    }

    public bool ConsumeTrialJustEnded()
    {
        lock (_sync)
        {
            var justEnded = _trialJustEnded;
            _trialJustEnded = false;
            return justEnded;
        }
    }

    private void OnStartTrialResponse(_ReturnCode returnCode)
    {
        string? source;
        lock (_sync)
        {
            source = _pendingTrialStartSource;
            _pendingTrialStartSource = null;
        }

        var succeeded = returnCode == _ReturnCode.SDK_ERR_SUCCESS;
        _amplitudeService.AddEvent(succeeded ? AmplitudeEventNames.StartTrial : AmplitudeEventNames.FailStartTrial, new AmplitudeEventProperties
        {
            Source = source,
            Type = returnCode.ToString()
        });
        TrialStartResponseReceived?.Invoke(returnCode);
    }

    private void OnLicenseStatePremiumChanging(_LicenseStateEnum oldState, _LicenseStateEnum newState)
    {
        if (oldState == _LicenseStateEnum.LicenseStateTrial && newState != _LicenseStateEnum.LicenseStateTrial)
        {
            lock (_sync)
            {
                _trialJustEnded = true;
                _expirationModalShown = false;
            }
        }
    }
}
