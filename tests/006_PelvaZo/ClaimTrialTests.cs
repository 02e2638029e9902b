/*
 * Wires the trial path by hand: CymeTro over _valreTec and a PoliciesService, LicenseService on
 * top of it, and TrialService over the licence service. The amplitude service answers null to
 * every call. Both modal view models share one EventAggregator and are registered as instances
 * under their view names, so navigation in the secondary modal region returns these exact objects
 * and Assert.Same can compare them. The test publishes the ClaimTrial modal event, starts the
 * trial from the welcome, and waits for ActivationResultViewModel to change ErrorCode before it
 * reads the result.
 */
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// Claiming a trial opens the premium trial welcome; its start shows the activation result, which
/// asks the protection service for the trial through TrialService. The service's licence server
/// refuses it, and the result says so.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public class ClaimTrialTests : ProtectionServiceTest
{
    [Fact]
    public async Task A_claimed_trial_is_asked_of_the_service_and_its_refusal_shown()
    {
        var cymeTro = new CymeTro(_valreTec, new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
        // Registered with _valreTec as ICymeTro before Connect, besides being passed directly to
        // the services below.
        _valreTec.Register<ICymeTro>(cymeTro);
        var licenseService = new LicenseService(_valreTec, NullLoggerFactory.Instance, _unsubscription, cymeTro, new OSFacilities());
        var amplitude = Fake.Of<IAmplitudeService>((_, _) => null);
        var trialService = new TrialService(licenseService, amplitude, NullLoggerFactory.Instance);
        _valreTec.Connect();

        var events = new EventAggregator();
        // Only the events, CymeTro, amplitude and trial service are given here; the remaining
        // constructor arguments are null in this test.
        var welcome = new WelcomeToPremiumTrialViewModel(events, cymeTro, null, amplitude, null, trialService, null);
        var result = new ActivationResultViewModel(events, NullLoggerFactory.Instance, licenseService, cymeTro, null, null, null, trialService, null);
        var container = new DryIocContainerExtension();
        container.Instance.RegisterInstance(typeof(object), welcome, "WelcomeToPremiumTrialView");
        container.Instance.RegisterInstance(typeof(object), result, "ActivationResultView");
        ContainerLocator.SetContainerExtension(() => container);
        var regions = new RegionManager();
        regions.Regions.Add(new SingleActiveRegion { Name = RegionNames.MainWindowSecondaryModalRegion });
        _ = new MainWindowViewModel(events, regions, null);
        // Gives the one active view, or null when there is none; SingleOrDefault throws if the
        // region ever holds two.
        object Shown() => regions.Regions[RegionNames.MainWindowSecondaryModalRegion].ActiveViews.SingleOrDefault();

        // navigationSource names the nav bar button the claim came from.
        events.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ClaimTrial,
            new NavigationParameters { { "navigationSource", "NavBar.btnClaimTrial" } });
        Assert.Same(welcome, Shown());

        var answered = new TaskCompletionSource();
        // Attached before the trial starts, so an answer that comes back quickly is not missed.
        result.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(ActivationResultViewModel.ErrorCode))
            {
                // Only the first ErrorCode change completes the wait; TrySetResult ignores any
                // later ones.
                answered.TrySetResult();
            }
        };
        welcome.StartTrialCommand.Execute("btnStartTrial");
        // WaitAsync throws a TimeoutException after ten seconds if no answer arrives.
        await answered.Task.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.Same(result, Shown());
        Assert.True(result.ActivatingTrial);
        Assert.True(result.IsError);
        Assert.False(result.IsSuccess);
        Assert.False(licenseService.IsPremiumTrial);
        Assert.Equal(TranslationService.GetValue("TrialActivationFailed"), result.ErrorTitle);
        // Only the end of ErrorCode is compared with the return code's name.
        Assert.EndsWith(nameof(_ReturnCode.kTrialNotAvailable), result.ErrorCode);
    }
}
