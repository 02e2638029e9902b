/*
 * Drives ActivationResultViewModel through a refused license key and a refused trial. CymeTro,
 * LicenseService and TrialService are wired on one ConnectedValreTec, and the view model reads
 * results from the same LicenseService. Navigation puts the view model into its activating state.
 * The result then arrives through the shared service, so each test navigates first and then
 * triggers or awaits the outcome. The error title comes from TranslationService, and the error
 * code ends with the code returned.
 */
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Events;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The activation result screen explains what the protection service answered; the service's
/// licence server refuses every key and trial, so the screen shows why.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public class ActivationResultTests
{
    private readonly ConnectedValreTec _valreTec = new();
    private readonly LicenseService _licenseService;
    private readonly ActivationResultViewModel _viewModel;

    public ActivationResultTests()
    {
        var unsubscription = new UnsubscriptionService();
        var cymeTro = new CymeTro(_valreTec, new PoliciesService(_valreTec, unsubscription, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
        // Registering the store on _valreTec makes later lookups of ICymeTro resolve to this same
        // instance.
        _valreTec.Register<ICymeTro>(cymeTro);
        _licenseService = new LicenseService(_valreTec, NullLoggerFactory.Instance, unsubscription, cymeTro, new OSFacilities());
        var trialService = new TrialService(_licenseService, new NoEvents(), NullLoggerFactory.Instance);
        // The trial service is configured before Connect, so it is already set up when the
        // connection comes up.
        trialService.Configure();
        _valreTec.Connect();
        // Collaborators this flow does not use are passed as null.
        _viewModel = new ActivationResultViewModel(new EventAggregator(), NullLoggerFactory.Instance, _licenseService, cymeTro, null, null, null,
            trialService, null);
    }

    [Fact]
    public async Task A_refused_license_key_shows_the_invalid_key_error()
    {
        // forcedKeyActivation leaves the view model waiting for a key result, so it reports
        // activating before any key is sent.
        await _viewModel.OnNavigatedToAsync(new NavigationContext(null, null, new NavigationParameters { { "forcedKeyActivation", true } }));
        Assert.True(_viewModel.IsActivating);

        // The view model learns the outcome through the license service it shares, not from this
        // call's return value.
        await _licenseService.ActivateV3Async("ABCD-EFGH-IJKL-MNOP", _LicenseRedeemMethod.VTLicenseRedeemMethodUnknown);

        Assert.False(_viewModel.IsActivating);
        Assert.True(_viewModel.IsError);
        Assert.False(_viewModel.IsSuccess);
        Assert.Equal(TranslationService.GetValue("Invalidlicensekey"), _viewModel.ErrorTitle);
        Assert.EndsWith("MB404102", _viewModel.ErrorCode);
    }

    [Fact]
    public async Task A_refused_trial_shows_the_trial_error_with_its_code()
    {
        // Navigation with activatingTrial starts the trial by itself. The test therefore waits for
        // ErrorCode to change instead of calling the service directly.
        var answered = new TaskCompletionSource();
        _viewModel.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(ActivationResultViewModel.ErrorCode))
            {
                answered.TrySetResult();
            }
        };

        await _viewModel.OnNavigatedToAsync(new NavigationContext(null, null,
            new NavigationParameters { { "activatingTrial", true }, { "trialStartSource", "test" } }));
        // The ten-second limit makes the test fail rather than hang if no answer arrives.
        await answered.Task.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.True(_viewModel.ActivatingTrial);
        Assert.True(_viewModel.IsError);
        Assert.False(_viewModel.IsSuccess);
        Assert.Equal(TranslationService.GetValue("TrialActivationFailed"), _viewModel.ErrorTitle);
        Assert.EndsWith(nameof(_ReturnCode.kTrialNotAvailable), _viewModel.ErrorCode);
    }

    /// <summary>
    /// Every event call here does nothing, so trial events go nowhere.
    /// </summary>
    private sealed class NoEvents : IAmplitudeService
    {
        public void AddEvent(string eventType, AmplitudeEventProperties? eventProperties = null) { }
        public void AddEventWithCustomUserProperties(string eventType, AmplitudeUserProperties userProperties, AmplitudeEventProperties? eventProperties = null) { }
        public void Configure() { }
    }
}
