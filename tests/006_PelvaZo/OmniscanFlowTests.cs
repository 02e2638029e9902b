/*
 * Runs the first-scan flow end to end. Start builds the container, connects, configures
 * IOmniscanService, adds the regions and publishes MainWindowOpened, after which the content
 * region holds OmniscanViewModel. The test then drives each page's commands in turn: start,
 * progress, threat results, identity results with e-mail verification, advisor and buy-now.
 * Finally it checks the stored status and that a second Start opens the dashboard. HOME, TMPDIR,
 * XDG_CONFIG_HOME, HttpClient.DefaultProxy and the synchronization context are process-wide, so
 * they are changed for the run and restored in finally. _regions is replaced by every Start, so
 * Active always reads the latest window.
 */
using System.Net.Http;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Core.Identity;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The first-scan flow as a new user on the free licence goes through it: from the start's Configure and the
/// main window it opens, through its pages as App registers them, on the protection service's and the web back
/// end's stand-ins, to its stored end.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class OmniscanFlowTests : ProtectionServiceTest
{
    private const string Email = "alex.sample@example.com";
    private RegionManager _regions;

    [Fact]
    public void A_free_licence_goes_through_the_first_scan_flow_to_its_end_and_the_next_start_opens_the_dashboard()
    {
        // Every file the run writes stays under the test's own root, because HOME and the other
        // variables are pointed there below.
        var home = Directory.CreateDirectory(Path.Combine(_root.FullName, "home")).FullName;
        var infected = Path.Combine(Directory.CreateDirectory(Path.Combine(home, "Downloads")).FullName, "sample.com");
        // Writes the standard EICAR antivirus test string, so the scan finds exactly one threat at
        // a known path.
        File.WriteAllText(infected, @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
        // The current values are saved, null included, so finally can restore each variable as it
        // was.
        var previous = new[] { "HOME", "TMPDIR", "XDG_CONFIG_HOME" }.ToDictionary(name => name, Environment.GetEnvironmentVariable);
        var previousProxy = HttpClient.DefaultProxy;
        var previousContext = SynchronizationContext.Current;
        Environment.SetEnvironmentVariable("HOME", home);
        Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateDirectory(Path.Combine(home, "tmp")).FullName);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
        // Back-end requests go through IdentityPageTests.BackEndProxy for the whole run, including
        // the breach lookup and the mailed code.
        HttpClient.DefaultProxy = new IdentityPageTests.BackEndProxy();
        // Pages that post to the context they were made on get ScannerPagesTests.UiContext.
        SynchronizationContext.SetSynchronizationContext(new ScannerPagesTests.UiContext());
        TranslationService.LanguageCode = "en-US";
        try
        {
            var container = Start(_valreTec);
            // The run begins on the free licence, with the flow due and shown in the content
            // region.
            Assert.Equal(_LicenseStateEnum.LicenseStateFree, container.Resolve<ILicenseService>().LicenseStatePremium);
            Assert.True(container.Resolve<IOmniscanService>().ShouldNavigateOmniscan);
            Assert.IsType<OmniscanViewModel>(Active(RegionNames.MainWindowContentRegion));

            var start = Assert.IsType<OmniscanStartViewModel>(Active(RegionNames.OmniscanContentRegion));
            // An empty address shows no error and leaves Start enabled. A partial address like
            // "alex.sample@" shows "Please enter a valid email" and disables Start.
            foreach (var refused in new[] { "", "alex.sample@" })
            {
                start.Email = refused;
                Assert.Equal(refused == "" ? null : "Please enter a valid email", start[nameof(start.Email)]);
                Assert.Equal(refused == "", start.StartScanCommand!.CanExecute("buttonStartScan"));
            }

            start.Email = Email;
            start.StartScanCommand!.Execute("buttonStartScan");
            // The threat scan and the e-mail's breach lookup run at once, here in a few milliseconds, while the page
            // opens: it follows both to their end.
            Until(() => Active(RegionNames.OmniscanContentRegion) is OmniscanScanProgressViewModel { AreScansCompleted: true, DataBreachCount: 2 });
            ((OmniscanScanProgressViewModel)Active(RegionNames.OmniscanContentRegion)).ContinueCommand.Execute("buttonContinue");

            var threats = Assert.IsType<OmniscanThreatScanResultsViewModel>(Active(RegionNames.OmniscanContentRegion));
            // The written file must be the only threat, reported at its full path.
            Assert.Equal(infected, Assert.Single(threats.Threats).Location);
            threats.QuarantineCommand.Execute("buttonResolve");
            // Quarantine completes in the background. Once it reports resolved, the file is gone
            // from disk.
            Until(() => threats.AreThreatsResolved);
            Assert.False(File.Exists(infected));
            threats.NextCommand.Execute("buttonNext");

            var identity = Assert.IsType<OmniscanIdentityScanResultsViewModel>(Active(RegionNames.OmniscanContentRegion));
            // The identity page carries the entered address and the same count of 2 that the
            // progress page waited for.
            Assert.Equal((Email, 2), (identity.Email, identity.BreachesCount));
            identity.MoreDetailsCommand.Execute("buttonMoreDetails");
            // More details first opens the e-mail verification modal in the secondary modal
            // region, so the test waits for it to appear there.
            Until(() => Active(RegionNames.MainWindowSecondaryModalRegion) is IdentityEmailVerificationViewModel);
            var verification = (IdentityEmailVerificationViewModel)Active(RegionNames.MainWindowSecondaryModalRegion);
            // IdentityPageTests.MailedCode reads the code the back end issued for this address.
            verification.VerificationCode = IdentityPageTests.MailedCode(Email);
            verification.VerifyCommand.Execute("buttonVerify");
            // A correct code expands the details, after which the breach list holds "Example
            // Forum".
            Until(() => identity.IsDetailsExpanded);
            Assert.Contains(identity.Breaches, breach => breach.Name == "Example Forum");
            identity.NextCommand.Execute("buttonNext");

            Assert.IsType<OmniscanAdvisorResultsViewModel>(Active(RegionNames.OmniscanContentRegion)).DoneCommand.Execute("buttonDone");
            // Maybe later on the buy-now page is the step that ends the flow.
            Assert.IsType<OmniscanBuyNowViewModel>(Active(RegionNames.OmniscanContentRegion)).MaybeLaterCommand.Execute("buttonMaybeLater");

            // The end is stored as the name of OmniscanStatus.Completed in ApplicationSettings,
            // and the content region switches to the dashboard.
            Assert.Equal(nameof(OmniscanStatus.Completed), container.Resolve<ICymeTro>().GetModel<ApplicationSettings>().OmniscanStatus);
            Assert.IsType<ClassicDashboardViewModel>(Active(RegionNames.MainWindowContentRegion));
            // A fresh connection and container read the same settings from disk, so the flow is no
            // longer due and the dashboard opens straight away.
            var next = Start(new ConnectedValreTec());
            Assert.False(next.Resolve<IOmniscanService>().ShouldNavigateOmniscan);
            Assert.IsType<ClassicDashboardViewModel>(Active(RegionNames.MainWindowContentRegion));
        }
        finally
        {
            // Process-wide state is put back even when an assertion fails, so later tests in the
            // collection see their usual environment.
            SynchronizationContext.SetSynchronizationContext(previousContext);
            HttpClient.DefaultProxy = previousProxy;
            foreach (var (name, value) in previous)
            {
                Environment.SetEnvironmentVariable(name, value);
            }
        }
    }

    /// <summary>
    /// A start of the program as App makes it: the services, the connection, the first-scan flow configured, and
    /// the main window opened; the views are WPF controls, so their view models stand in their place.
    /// </summary>
    private DryIocContainerExtension Start(ConnectedValreTec valreTec)
    {
        // Each call makes a whole new container, so a second call starts from the settings left on
        // disk by the first.
        var container = AppContainer.Create(valreTec, _unsubscription);
        // Registered before any service that reads IEnvironmentService is resolved, so they get
        // PlainHttpBackEnd.
        container.RegisterInstance<IEnvironmentService>(new IdentityPageTests.PlainHttpBackEnd());
        // Telemetry's user properties read Windows Security Center (WMI), which is not here.
        container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        // The logos are WPF resources (Application.Current), which don't load here.
        container.RegisterInstance(Fake.Of<IIdentityLogoService>((_, args) => args[1]));
        foreach (var viewModel in new[] { typeof(OmniscanViewModel), typeof(OmniscanStartViewModel), typeof(OmniscanScanProgressViewModel),
                     typeof(OmniscanThreatScanResultsViewModel), typeof(OmniscanIdentityScanResultsViewModel),
                     typeof(OmniscanAdvisorResultsViewModel), typeof(OmniscanBuyNowViewModel) })
        {
            // Each view model is registered under its view's name. For example,
            // OmniscanStartViewModel becomes "OmniscanStartView".
            container.Register(typeof(object), viewModel, viewModel.Name.Replace("ViewModel", "View"));
        }

        // The verification page is navigated under a name unlike its view model's, so it is
        // registered by hand.
        container.Register(typeof(object), typeof(IdentityEmailVerificationViewModel), "OmniscanDfpVerifyEmailView");
        container.Register(typeof(object), typeof(ClassicDashboardViewModel), "DashboardView");
        ContainerLocator.SetContainerExtension(() => container);
        // The scan, clean and licence services are created before Connect. Configure follows only
        // after the connection, the order the summary's start lists.
        container.Resolve<IScanService>();
        container.Resolve<ICleanService>();
        container.Resolve<ILicenseService>();
        valreTec.Connect();
        container.Resolve<IOmniscanService>().Configure();
        // Cast to the concrete RegionManager, since the _regions field that Active reads has that
        // type.
        _regions = (RegionManager)container.Resolve<IRegionManager>();
        foreach (var name in new[] { RegionNames.MainWindowContentRegion, RegionNames.MainWindowSecondaryModalRegion, RegionNames.OmniscanContentRegion })
        {
            _regions.Regions.Add(new SingleActiveRegion { Name = name });
        }

        var events = container.Resolve<IEventAggregator>();
        _ = new MainWindowViewModel(events, _regions, container.Resolve<IOmniscanService>());
        // The Initialization reason is what lets the view model choose between the first-scan flow
        // and the dashboard.
        events.GetEvent<MainWindowOpened>().Publish(new MainWindowNavigationPayload { OpenReason = OpenReason.Initialization });
        return container;
    }

    private object Active(string region) => _regions.Regions[region].ActiveViews.SingleOrDefault();

    /// <summary>
    /// Polls the condition for up to 30 seconds and fails the test if it never holds.
    /// </summary>
    private static void Until(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(30)));
}
