using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Navigation;
using PelvaZo.Services;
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
/// The Identity page as the navigation bar opens it, its pages as App registers them, and the footprint scan
/// through the program's own IdentityApi, answered by the web back end's stand-in (stubs/Backend) that the test starts.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class IdentityPageTests : ProtectionServiceTest, IDisposable
{
    private static readonly int s_backEndPort = StartBackEnd();
    private readonly IWebProxy _previousProxy = HttpClient.DefaultProxy;
    private readonly DryIocContainerExtension _container;
    private readonly RegionManager _regions;
    private readonly List<string> _telemetry = new();

    public IdentityPageTests()
    {
        HttpClient.DefaultProxy = new BackEndProxy();
        _container = AppContainer.Create(_valreTec, _unsubscription);
        _container.RegisterInstance<IEnvironmentService>(new PlainHttpBackEnd());
        _container.RegisterInstance(Fake.Of<IAmplitudeService>((method, args) =>
        {
            lock (_telemetry)
            {
                _telemetry.Add((string)args[0]);
            }

            return null;
        }));
        // The logos are WPF resources (Application.Current), which don't load here: a breach keeps its logo name.
        _container.RegisterInstance(Fake.Of<IIdentityLogoService>((_, args) => args[1]));
        // The views are WPF controls; their view models stand in their place under the views' names.
        foreach (var viewModel in new[] { typeof(IdentityViewModel), typeof(IdentityDetailsViewModel), typeof(IdentityEmailEntryViewModel),
                     typeof(IdentityScanInProgressViewModel), typeof(IdentityScanErrorViewModel), typeof(IdentityScanResultsViewModel),
                     typeof(IdentityScanResultsInfoViewModel), typeof(IdentityDataBreachesViewModel) })
        {
            _container.Register(typeof(object), viewModel, viewModel.Name.Replace("ViewModel", "View"));
        }

        _container.Register(typeof(object), typeof(IdentityEmailVerificationViewModel), "OmniscanDfpVerifyEmailView");
        _container.Register(typeof(object), typeof(object), "DashboardView");
        ContainerLocator.SetContainerExtension(() => _container);
        _valreTec.Connect();
        _regions = (RegionManager)_container.Resolve<IRegionManager>();
        foreach (var name in new[] { RegionNames.MainWindowContentRegion, RegionNames.MainWindowSecondaryModalRegion,
                     "IdentityRegion", "IdentityScanResultsRegion", "IdentityItemsDetailsRegion" })
        {
            _regions.Regions.Add(new SingleActiveRegion { Name = name });
        }

        // The navigators post to the UI context they are made on; here it runs each change at once.
        var previousContext = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        try
        {
            _container.Resolve<IIdentityNavigator>();
            _ = new MainWindowViewModel(_container.Resolve<IEventAggregator>(), _regions, _container.Resolve<IOmniscanService>());
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previousContext);
        }

        // What the navigation bar's Identity entry asks for.
        _container.Resolve<IEventAggregator>().GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Identity());
    }

    [Fact]
    public void The_Identity_entry_opens_its_home_whose_scan_of_a_verified_address_lists_its_breaches()
    {
        const string email = "alex.sample@example.com";
        Assert.IsType<IdentityViewModel>(Active(RegionNames.MainWindowContentRegion));
        ScanFromHome(email);

        Assert.Equal(email, Assert.IsType<IdentityScanResultsViewModel>(Active("IdentityRegion")).Email);
        Assert.IsType<IdentityScanResultsInfoViewModel>(Active("IdentityScanResultsRegion"));
        var breaches = Assert.IsType<IdentityDataBreachesViewModel>(Active("IdentityItemsDetailsRegion"));
        Assert.Contains(breaches.DataBreaches, breach => breach.Name == "Example Forum");
        Assert.Equal([AmplitudeEventNames.ShowIdentity, AmplitudeEventNames.StartDFPScan], _telemetry.Where(name => name.EndsWith("Identity") || name.EndsWith("DFPScan")));
    }

    [Fact]
    public void A_scan_the_back_end_refuses_ends_on_the_error_page_whose_retry_asks_for_the_address_again()
    {
        // As the e-mail verification hands on its access token, here one the back end never issued.
        _container.Resolve<IIdentityNavigator>().NavigateIdentityPage(IdentityPage.TangoWelcome,
            new NavigationParameters { { "accessToken", "never-issued" } });

        Until(() => Active("IdentityRegion") is IdentityScanErrorViewModel);
        Assert.Contains(AmplitudeEventNames.FailDFPScan, _telemetry);
        ((IdentityScanErrorViewModel)Active("IdentityRegion")).RetryCommand.Execute();

        Assert.IsType<IdentityEmailEntryViewModel>(Active("IdentityRegion"));
    }

    [Fact]
    public void Identity_opened_again_after_leaving_its_results_shows_them()
    {
        ScanFromHome("alex.sample@example.com");
        var navigation = _container.Resolve<IEventAggregator>().GetEvent<MainContentRegionNavigationRequested>();
        navigation.Publish(IMainContentRegionNavigationParams.Dashboard);
        Assert.Null(Active("IdentityRegion"));

        // The navigation bar's Identity entry names the default page.
        navigation.Publish(IMainContentRegionNavigationParams.Identity());
        Assert.Equal("alex.sample@example.com", Assert.IsType<IdentityScanResultsViewModel>(Active("IdentityRegion")).Email);
    }

    [Fact]
    public void A_call_through_the_navigator_naming_no_page_leaves_the_next_open_on_the_page_asked_for()
    {
        // While the home is shown, a caller of the navigator's interface names no preferred page.
        _container.Resolve<IIdentityNavigator>().HandleIdentityNavigation();
        var navigation = _container.Resolve<IEventAggregator>().GetEvent<MainContentRegionNavigationRequested>();
        navigation.Publish(IMainContentRegionNavigationParams.Dashboard);

        // The advisor's data breach entry.
        navigation.Publish(IMainContentRegionNavigationParams.Identity(IdentityPage.DataBreach));
        Assert.IsType<IdentityScanResultsViewModel>(Active("IdentityRegion"));
    }

    /// <summary>The home's free scan of an address, verified with the code mailed to it, up to its results.</summary>
    private void ScanFromHome(string email)
    {
        var home = Assert.IsType<IdentityDetailsViewModel>(Active("IdentityRegion"));
        home.Email = email;
        home.ScanCommand.Execute("buttonFreeScan");
        // The pages change on the scan's threads: a page is read once it has arrived.
        Until(() => _telemetry.Contains("Show InAppDialog"));
        var verification = Assert.IsType<IdentityEmailVerificationViewModel>(Active(RegionNames.MainWindowSecondaryModalRegion));
        Assert.Equal(email, verification.Email);
        verification.VerificationCode = MailedCode(email);
        verification.VerifyCommand.Execute("buttonVerify");
        Until(() => Active("IdentityItemsDetailsRegion") is IdentityDataBreachesViewModel);
    }

    void IDisposable.Dispose()
    {
        HttpClient.DefaultProxy = _previousProxy;
        Dispose();
    }

    private object Active(string region) => _regions.Regions[region].ActiveViews.SingleOrDefault();

    private void Until(Func<bool> condition)
    {
        Assert.True(SpinWait.SpinUntil(() =>
        {
            lock (_telemetry)
            {
                return condition();
            }
        }, TimeSpan.FromSeconds(30)));
    }

    /// <summary>The code the stand-in "mailed" to the address: it writes it to its log.</summary>
    internal static string MailedCode(string email) =>
        File.ReadLines(Path.Combine(StandInFolder, "generated", "backend.log"))
            .Select(line => Regex.Match(line, $"Identity: the code mailed to {Regex.Escape(email)} is (\\d+)"))
            .Last(match => match.Success).Groups[1].Value;

    internal static string StandInFolder => typeof(Backend.Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
        .First(attribute => attribute.Key == "StandInFolder").Value!;

    private static int StartBackEnd()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        _ = Task.Run(() => Backend.Program.Main([port.ToString()]));
        SpinWait.SpinUntil(() =>
        {
            try
            {
                using var client = new TcpClient();
                client.Connect(IPAddress.Loopback, port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }, TimeSpan.FromSeconds(30));
        return port;
    }

    /// <summary>The identity back end's hosts go through the stand-in, as HTTP_PROXY would send them.</summary>
    internal sealed class BackEndProxy : IWebProxy
    {
        public ICredentials? Credentials { get; set; }
        public Uri GetProxy(Uri destination) => new($"http://127.0.0.1:{s_backEndPort}");
        public bool IsBypassed(Uri host) => !host.Host.EndsWith("cyrus-security.com");
    }

    /// <summary>
    /// The identity URLs in plain http, which the stand-in serves directly: the test process can't be made to trust the
    /// stand-in's CA for https.
    /// </summary>
    internal sealed class PlainHttpBackEnd : ProductionEnvironmentService, IEnvironmentService
    {
        string IEnvironmentService.CyrusIdentitySendRegisterCodeUrl => Plain(CyrusIdentitySendRegisterCodeUrl);
        string IEnvironmentService.CyrusIdentityVerifyRegisterCodeUrl => Plain(CyrusIdentityVerifyRegisterCodeUrl);
        string IEnvironmentService.CyrusIdentityOrderScanUrl => Plain(CyrusIdentityOrderScanUrl);
        string IEnvironmentService.CyrusIdentityGetScanResultsUrl => Plain(CyrusIdentityGetScanResultsUrl);
        string IEnvironmentService.CyrusIdentityLightScanUrl => Plain(CyrusIdentityLightScanUrl);

        private static string Plain(string url) => "http" + url["https".Length..];
    }
}
