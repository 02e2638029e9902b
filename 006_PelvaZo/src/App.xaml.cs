using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using DryIoc;
using Draberia.Protection.Interop;
using PelvaZo.Automation;
using PelvaZo.Core;
using PelvaZo.Core.Benchmarking;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Core.Models;
using PelvaZo.Data;
using PelvaZo.Data.Extensions;
using PelvaZo.Dialogs;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Logging;
using PelvaZo.Models.NotificationModels;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Events;
using PelvaZo.Services.Exceptions;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Logging;
using PelvaZo.Services.Spotlight;
using PelvaZo.Services.WebcamMonitoring;
using PelvaZo.Tray.Extensions;
using PelvaZo.Tray.Interfaces;
using PelvaZo.Views;
using PelvaZo.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Xaml.Behaviors;
using Prism.DryIoc;
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using Prism.Services.Dialogs;
using Sentry;
using SystemEvents = Microsoft.Win32.SystemEvents;
// WriteTo.File, Serilog's file sink, is an extension method of this class.
using static Serilog.FileLoggerConfigurationExtensions;

namespace PelvaZo;

/// <summary>
/// Root of user interface
/// </summary>
public partial class App : PrismApplication
{
    private readonly DispatcherTimer _irisTimer = new();

    /// <summary>
    /// Starts at Information. SetLogLevel changes it at runtime when the service's level changes.
    /// </summary>
    private readonly Serilog.Core.LoggingLevelSwitch _loggingLevelSwitch = new(Serilog.Events.LogEventLevel.Information)
    {
        MinimumLevel = Serilog.Events.LogEventLevel.Information
    };

    /// <summary>
    /// Views in these tray regions survive ClearAllViews when the main window closes.
    /// </summary>
    private readonly IReadOnlyList<string> _excludedRegionNames = new[]
        { "ModernTrayActionsRegion", "ModernTrayInfoRegion" };

    private IValreTec _valreTec;
    private ILogger _logger;
    private IEventAggregator _eventAggregator;
    private IRegionManager _regionManager;
    private ITrayService _trayService;
    private IHistoryService _historyService;
    private ICymeTro _settings;
    private IPoliciesService _policiesService;
    private ILicenseService _licenseService;
    private IOSFacilities _osFacilities;
    private IMemoryService _memoryService;
    private IUpdateService _updateService;
    private IAmplitudeService _amplitudeService;
    private IThemeService _themeService;
    private IDbIntegrityService _dbIntegrityService;
    private IOmniscanService _omniscanService;
    private IAutomationCommandManager _automationCommandManager;
    private _LicenseStateEnum _licenseState;

    private bool _noWindow;
    private bool _isWindowOpen;
    private bool _startupComplete;
    /// <summary>
    /// This is an int rather than a bool so Interlocked.CompareExchange can guard ExitApp.
    /// </summary>
    private int _isAppExiting;

    private const uint RPC_SERVER_ERROR = 0x800706BA;
    private const uint DWM_COMPOSITION_DISABLED = 0x80263001;

    // Logging configuration
    private const int LOG_FILESIZE_LIMIT_BYTES = 10_000_000;
    private const int LOG_FILE_COUNT_LIMIT = 10;
    /// <summary>
    /// ThreadId:D4 pads 7 to "0007", and Level:u3 writes levels as three upper-case letters, such
    /// as "INF".
    /// </summary>
    private const string LOG_OUTPUT_TEMPLATE = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Architecture}] [{SessionId}] [{ProcessId}] [{ThreadId:D4}] [{Level:u3}] {Message:lj}{NewLine}{Exception}";
    private Window _loadingWindow;
    private bool _hasCurrentDispatcherUnhandledException;

    /// <summary>
    /// Gets or sets the single instance service.
    /// </summary>
    /// <value>
    /// The single instance service.
    /// </value>
    internal SingleInstanceService SingleInstanceService { get; set; }

    /// <summary>
    /// Gets or sets the sentry service.
    /// </summary>
    /// <value>
    /// The sentry service.
    /// </value>
    internal ISentryService SentryService { get; set; }

    /// <summary>
    /// Gets or sets the benchmark service.
    /// </summary>
    /// <value>
    /// The benchmark service.
    /// </value>
    internal IBenchmarkService BenchmarkService { get; set; }

    internal IValreTecConnectionFactory ValreTecConnectionFactory { get; init; }

    /// <inheritdoc />
    protected override void OnStartup(StartupEventArgs e)
    {
        // The app never quits just because its last window closes. Closing the main window only
        // tears down views, and the process ends through ExitApp.
        Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
        // Handlers go in before anything else so that failures during container setup and startup
        // are caught too.
        Application.Current.DispatcherUnhandledException += CurrentDispatcherUnhandledException;
        AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
        TaskScheduler.UnobservedTaskException += TaskSchedulerUnobservedTaskException;

        // [Technical Debt] Workaround for WM_CLOSE-induced native crash in ucrtbase.dll.
        // Must be installed on the WPF dispatcher thread (UI thread).
        InstallDispatcherWmCloseFilter();

        // This is an exact match on the token "nowindow". In that mode no loading window is shown
        // and CreateShell returns null.
        if (e.Args.Contains("nowindow"))
        {
            _noWindow = true;
        }
        else if (LoadingWindowHelpers.LoadingWindowEnabled())
        {
            // Shown before base.OnStartup so it is visible while container setup and OnInitialized
            // block the UI thread.
            ShowLoadingWindow();
        }

        // Prism's startup runs here, including CreateShell and OnInitialized.
        base.OnStartup(e);

        // Signals only after the whole base startup has returned.
        SingleInstanceService.NotifyInitializationCompleted();
    }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        // Rendering tier check must be called from the UI thread;
        ConfigureRenderAcceleration();
        // Posted to the loading window's own thread. It does nothing when no loading window
        // exists.
        UpdateLoadingWindowStep(LoadingWindowStep.ApplyTheme);

        /* Preserve license state PRIOR to starting the service so that we can identify if we "just" entered the appropriate state for premium during app initialization 
         * This is helpful if we want to know if a trial has started while the app was installed.
         */
        _licenseState = _licenseService.LicenseStatePremium;

        using (var _ = BenchmarkService.CreateBenchmark("Subscribe to Service and UI events", "Startup"))
        {
            SubscribeToServicesEvents();
            SubscribeToScanEvents();
            SubscribeToUIEvents();
            SystemEvents.TimeChanged += OnTimeChanged;
        }

        using (var setThemeBenchmark = BenchmarkService.CreateBenchmark("Set Theme", "Startup"))
        {
            _eventAggregator.GetEvent<ThemeChanged>().Publish(_themeService.Theme);
        }

        using (var loadReportsBenchmark = BenchmarkService.CreateBenchmark("Initiate loading of History reports", "Startup"))
        {
            // Not awaited; startup does not wait for reports to load.
            _historyService.LoadReportsAsync(CancellationToken.None);
        }

        using (var startupChecksBenchmark = BenchmarkService.CreateBenchmark("Handle startup checks", "Startup"))
        {
            HandleStartupLicenseCheck();
            HandleWhatsNewStartupCheck();
        }

        using (var startIrisTimerBenchmark = BenchmarkService.CreateBenchmark("Start Iris timer", "Startup"))
        {
            Container.Resolve<IConditionalExpressionEvaluator>().Configure();
            StartFirstIrisExecution();
        }

        var currentVersion = _valreTec.ProductVersion;
        Container.Resolve<ICymeTro>().AddOrUpdate<ApplicationSettings>(settings =>
        {
            // On first run, or after a version change, the stored version differs, so the update
            // timestamp is set. Restarting the same version leaves it alone.
            if (settings.LastExecutedOnVersion != currentVersion)
            {
                settings.LastUpdateTimestamp = DateTime.UtcNow;
            }

            settings.LastExecutedOnVersion = currentVersion;
            settings.FirstStartupCompleted = true;
        });

        // all startup setup related must be resolved before this.
        BenchmarkService.EndSession("Startup");

        var startupDuration = BenchmarkService.GetSessionDuration("Startup");

        var registryService = Container.Resolve<IRegistryService>();
        if (registryService.GetWriteStartupReportEnabled())
        {
            BenchmarkService.WriteSessionReport("Startup", currentVersion);
        }

        // The session is discarded once it is reported, whether or not a report was written.
        BenchmarkService.RemoveSession("Startup");

        _amplitudeService.AddEvent("Start SOLSALIX", new AmplitudeEventProperties
        {
            Duration = $"{startupDuration:0.0}",
            Type = _noWindow ? "background" : "foreground"
        });

        _logger.Info($"Startup complete, application load time: {startupDuration} seconds.");

        // must be the last thing to set, so that we don't receive ThemeChanged event too early. 
        _startupComplete = true;

        // Signal MBData UI-Complete event early.
        SignalStartupCompleteToMBSetup();

        // if nowindow, process(for tray) starts via startup or autostart service
        if (_noWindow)
        {
            // set back to false so that it won't forever run in nowindow, i.e. it should start with tray icon
            _noWindow = false;
        }
        else
        {
            // Only this Initialization open closes the loading window. In nowindow mode none was
            // shown.
            _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.Initialization);
        }

        // Runs after startup is reported so these services do not add to the measured load time.
        HandlePostStartupBackgroundInitializations();
    }

    private void SignalStartupCompleteToMBSetup()
    {
        // Signal MBSetup
        _ = Task.Run(() =>
        {
            const string mbsetupEventName = "Local\\MBSetup_UI_Complete_e87776ec-399f-4dfc-b9a2-30398982651c";

            try
            {
                // When no process has created the event, TryOpenExisting returns false and nothing
                // is signaled.
                if (EventWaitHandle.TryOpenExisting(mbsetupEventName, out var startupCompleteEvent))
                {
                    using (startupCompleteEvent)
                    {
                        startupCompleteEvent.Set();
                    }

                    _logger.Info("Signaled MBSetup startup complete event.");
                }
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Error during signaling MBSetup startup complete event.");
            }
        });
    }

    /// <inheritdoc />
    protected override Window CreateShell()
    {
        // Prism calls this once the container is built and before OnInitialized: the first place
        // where the start can resolve what CreateShell and OnInitialized use.
        if (_valreTec == null)
        {
            ResolveStartupServices();
        }

        // noWindow argument still needs few things initialized e.g. connect to ValreTec/cache licenses/init settings
        // check OnInitialized()
        // but not to return window and Container.Resolve<MainWindow>(), RegionManager
        if (_noWindow)
        {
            // The shell is not shown here in any case. Showing happens in
            // OnMainWindowOpenRequested.
            return null;
        }

        // The benchmark is recorded only for the first shell, built during startup. Later
        // reopenings skip it.
        using var benchmark = _startupComplete ? null :
            BenchmarkService.CreateBenchmark("CreateShell (MainWindow + RegionManager)", "Startup");

        try
        {
            // Reading this property serves as a connection probe. Any exception triggers a
            // reconnect before the window is built.
            _ = _valreTec.TryAccessSolsalixController;
        }
        catch (Exception)
        {
            _valreTec.Connect(true);
        }

        var window = Container.Resolve<MainWindow>();
        _regionManager = Container.Resolve<IRegionManager>();
        // Every shell, also one opened after nowindow or reopened, answers the page, modal and
        // main-window events through the shell's view model.
        window.DataContext = Container.Resolve<MainWindowViewModel>();
        RestoreWindowLayout(window);

        // Weak handlers, so the subscriptions do not keep a closed window alive. Closing saves the
        // window's place and tears down the regions before Closed is published.
        WeakEventManager<MainWindow, EventArgs>.AddHandler(window, "Closing", (sender, _) =>
        {
            SaveWindowLayout((Window)sender);
            ClearAllViews();
        });

        // Don't remove this event handler. RegionManager.UpdateRegions() needs to be called every
        // time the main window is closed/reopened. It finds all regions under the main window's main grid(LayoutRoot)
        WeakEventManager<MainWindow, EventArgs>.AddHandler(window, "Closed", (_, _) => _eventAggregator.GetEvent<MainWindowClosed>().Publish());
        WeakEventManager<MainWindow, EventArgs>.AddHandler(window, "Activated", (_, _) => _eventAggregator.GetEvent<MainWindowActivated>().Publish());
        // Attaches the region manager and finds the regions inside the new window, so the opened
        // event can navigate them.
        RegionManager.SetRegionManager(window, _regionManager);
        RegionManager.UpdateRegions();

        return window;
    }

    /// <summary>
    /// Puts the window where it was last closed, if the screen it was on is still there.
    /// </summary>
    private void RestoreWindowLayout(Window window)
    {
        var layout = Container.Resolve<Data.Services.IWindowLayoutService>().GetCurrentWindowLayout();
        if (layout == null || !System.Windows.Forms.Screen.AllScreens.Any(screen => screen.DeviceName == layout.DeviceName))
        {
            return;
        }

        window.WindowStartupLocation = WindowStartupLocation.Manual;
        window.Top = layout.Top;
        window.Left = layout.Left;
        window.Width = layout.Width;
        window.Height = layout.Height;
        if (layout.Maximized)
        {
            window.WindowState = WindowState.Maximized;
        }
    }

    /// <summary>
    /// Saves the window's normal bounds (also when it is minimized or maximized) and its screen.
    /// </summary>
    private void SaveWindowLayout(Window window)
    {
        var bounds = window.RestoreBounds;
        Container.Resolve<Data.Services.IWindowLayoutService>().SetCurrentWindowLayout(new WindowLayout
        {
            Top = bounds.Top,
            Left = bounds.Left,
            Width = bounds.Width,
            Height = bounds.Height,
            Maximized = window.WindowState == WindowState.Maximized,
            DeviceName = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(window).Handle).DeviceName
        });
    }

    /// <inheritdoc />
    protected override void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // Logging first: the factory is built on first use, after IOSFacilities has set the paths
        // the log file goes to (see ResolveStartupServices).
        containerRegistry.RegisterServices(services => services.AddLogging(builder =>
            builder.Services.AddSingleton<ILoggerProvider>(provider => new Serilog.Extensions.Logging.SerilogLoggerProvider(
                new Serilog.LoggerConfiguration()
                    .MinimumLevel.ControlledBy(_loggingLevelSwitch)
                    .Enrich.WithSystemInformation()
                    .WriteTo.File(System.IO.Path.Combine(OSFacilities.AppDataPath ?? AppContext.BaseDirectory, "Logs", "PelvaZo.log"),
                        outputTemplate: LOG_OUTPUT_TEMPLATE,
                        fileSizeLimitBytes: LOG_FILESIZE_LIMIT_BYTES,
                        rollOnFileSizeLimit: true,
                        retainedFileCountLimit: LOG_FILE_COUNT_LIMIT)
                    .CreateLogger(), dispose: true))));

        // The instances Program.Main made before the container existed.
        containerRegistry.RegisterInstance(ValreTecConnectionFactory);
        containerRegistry.RegisterInstance(BenchmarkService);
        containerRegistry.RegisterInstance(SentryService);

        containerRegistry.RegisterDbServices();
        // The database's pass phrase: mbcut's secret over the first n words the program has for this
        // machine (its one word is the machine id).
        containerRegistry.RegisterSingleton<Func<int, SecureString>>(container =>
        {
            var mbCutService = container.Resolve<IMbCutService>();
            return count => mbCutService.GenerateSecureString(new[] { mbCutService.GetMachineID() }.Take(count).ToList());
        });
        containerRegistry.RegisterSingleton<IEnvironmentService, ProductionEnvironmentService>();

        // Services, repositories, navigators and notifiers live as long as the program: each class
        // that implements the interface of its own name (AeService: IAEService) is that interface's
        // single instance, and a class that is resolved by itself is one too.
        var assemblies = new[] { typeof(App).Assembly, typeof(IValreTec).Assembly, typeof(OSFacilities).Assembly, typeof(ITrayService).Assembly };
        foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
        {
            var serviceInterface = type.GetInterfaces().FirstOrDefault(i => i.Name.Equals("I" + type.Name, StringComparison.OrdinalIgnoreCase));
            if (serviceInterface != null && !containerRegistry.IsRegistered(serviceInterface))
            {
                containerRegistry.RegisterSingleton(serviceInterface, type);
            }
            else if (type.Namespace?.StartsWith("PelvaZo.Models.NotificationModels") == true)
            {
                containerRegistry.RegisterSingleton(type, type);
            }
        }

        containerRegistry.RegisterSingleton<MainWindowViewModel>();

        // Views are navigated to, and dialogs opened, by their class name; Prism finds each one's
        // view model by name (Views.XView -> ViewModels.XViewModel).
        foreach (var view in typeof(App).Assembly.GetTypes().Where(t => t.Namespace?.StartsWith("PelvaZo.Views") == true
                     && typeof(FrameworkElement).IsAssignableFrom(t) && !t.IsAbstract && !typeof(Window).IsAssignableFrom(t)))
        {
            containerRegistry.Register(typeof(object), view, view.Name);
        }

        // The firewall's create/edit rule modal is shown under its modal name; CustomizeRuleViewModel drives it.
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.WindowsFirewallControlEditRuleView).ToString(), typeof(ViewModels.CustomizeRuleViewModel));
        // The standard rule settings are the advanced editor's fields in short; its view model serves both ("type" tells them apart).
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.CustomizeStandardRuleView).ToString(), typeof(ViewModels.CustomizeAdvancedRuleViewModel));

        // The start page and its cards bind the members of the first commit's dashboard and card
        // view models, whose names differ from the views'.
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.DashboardView).ToString(), typeof(ViewModels.ClassicDashboardViewModel));
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.ClassicScannerCardView).ToString(), typeof(ViewModels.ScannerCardViewModel));
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.ClassicRealTimeProtectionCardView).ToString(), typeof(ViewModels.RealTimeProtectionCardViewModel));
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.ClassicSecurityAdvisorOtherDevicesCardView).ToString(), typeof(ViewModels.SecurityAdvisorOtherDevicesCardViewModel));
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.ClassicDetectionHistoryCardView).ToString(), typeof(ViewModels.DetectionHistoryCardViewModel));

        // The advanced exploit protection pages subscribe to the dialog's apply and restore events when
        // made; one view model each, so a page shown again is the same one and no earlier copy writes.
        containerRegistry.RegisterSingleton<ViewModels.ApplicationHardeningViewModel>();
        containerRegistry.RegisterSingleton<ViewModels.ApplicationBehaviorProtectionViewModel>();

        // The trusted advisor modal that SpotlightService opens is the security advisor modal.
        containerRegistry.Register(typeof(object), typeof(Views.SecurityAdvisorView), "TrustedAdvisorView");
        // The first-scan flow's e-mail check is the identity e-mail verification under another name.
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.OmniscanDfpVerifyEmailView).ToString(), typeof(ViewModels.IdentityEmailVerificationViewModel));
        // The scanner's results page (the History_ScanResults command) shows the last scan's summary from the history.
        Prism.Mvvm.ViewModelLocationProvider.Register(typeof(Views.ScanResultsView).ToString(), typeof(ViewModels.ScanSelectViewModel));

        containerRegistry.RegisterDialogWindow<Dialogs.DialogWindow>();
        // The plain dialog of 004 keeps its view model beside it, so both are named here. The
        // notifications-disabled notice is such a plain dialog: a title, a text and one button.
        containerRegistry.RegisterDialog<Draberia.UI.Controls.Dialogs.SimpleDialog, Draberia.UI.Controls.Dialogs.SimpleDialogViewModel>();
        containerRegistry.RegisterDialog<Draberia.UI.Controls.Dialogs.SimpleDialog, Draberia.UI.Controls.Dialogs.SimpleDialogViewModel>(nameof(Defines.DialogType.NotificationsDisabledInfoDialog));
        // The tray shows these by class name.
        containerRegistry.RegisterForNotification<TrayNotifications.Views.SimpleNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.ScanReminderNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.VpnConnectedNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.WebcamAccessNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.WebsiteBlockedNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.WelcomeToMb5NotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.WhatsNewNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.RTPBlockedNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.RansomwareBlockedNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.GeneralBlockNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.ScanNewDownloadsNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.FreeVPNBandwidthNotificationView>();
        containerRegistry.RegisterForNotification<TrayNotifications.Views.OptionsMenu.OptionsMenuView>();
    }

    private void ResolveStartupServices()
    {
        // Ensures IOSFacilities object is created - which in turn, initialize OSFacilities with essential strings
        // like Program Data and App Data paths.
        using (var _ = BenchmarkService.CreateBenchmark("Initialize IOSFacilities", "Startup"))
        {
            // Must be resolved first, because other services depend on the paths it initializes.
            _osFacilities = Container.Resolve<IOSFacilities>();
        }

        // Created here so that logging callback functions are not null when flushing buffer in resolved services
        using (var _ = BenchmarkService.CreateBenchmark("Resolve necessary services before ValreTec connection", "Startup"))
        {
            _eventAggregator = Container.Resolve<IEventAggregator>();
            var loggerFactory = Container.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger<App>();
            // Added once the logger factory exists, so the single-instance service can log from
            // this point on.
            SingleInstanceService.AddLogger(loggerFactory);

            WriteStartupLogs(_logger);

            _valreTec = Container.Resolve<IValreTec>();

            Container.Resolve<ITelemetryService>();
            Container.Resolve<IAEService>();
            Container.Resolve<IARWService>();
            Container.Resolve<ICleanService>();
            Container.Resolve<ICloudService>();
            _licenseService = Container.Resolve<ILicenseService>();
            Container.Resolve<ILogService>();
            _policiesService = Container.Resolve<IPoliciesService>();
            Container.Resolve<IScannerController>();
            Container.Resolve<IScanService>();
            _updateService = Container.Resolve<IUpdateService>();
            Container.Resolve<ISPService>();
            Container.Resolve<IRTPService>();
            Container.Resolve<IMWACService>();
            _settings = Container.Resolve<ICymeTro>();
            _historyService = Container.Resolve<IHistoryService>();
            Container.Resolve<IVPNService>();
        }

        // ensure that the UI doesn't get stuck on "connecting" loadingstep during long connections/making db during first-run
        UpdateLoadingWindowStep(LoadingWindowStep.Connect);

        try
        {
            // Run in parallel.
            var connectValreTecTask = Task.Run(() =>
            {
                using var benchmark = BenchmarkService.CreateBenchmark(
                    "Connect to ValreTec and initialize controller-dependent services (parallel)",
                    "Startup");
                _valreTec.Connect(false);
            });

            var initializeAndEnsureDBTask = Task.Run(() =>
            {
                using var benchmark = BenchmarkService.CreateBenchmark(
                    "Initialize and ensure DB integrity (parallel)",
                    "Startup");
                // Assigned on a worker thread. The dispatcher exception handler reads it with ?.
                // because it is null until this runs.
                _dbIntegrityService = Container.Resolve<IDbIntegrityService>();
                Container.EnsureDatabaseCreated();
            });

            // Both tasks must finish before anything below runs. The later services depend on the
            // service connection and on the database existing.
            Task.WaitAll(connectValreTecTask, initializeAndEnsureDBTask);
        }
        catch (AggregateException exception)
        {
            _logger.Error("Critical error during ValreTec connection or Database initialization!");
            // Rethrows the first inner exception rather than the AggregateException. The
            // unhandled-exception handlers can then match types such as
            // ValreTecNotRespondingException.
            throw exception.InnerException;
        }

        UpdateLoadingWindowStep(LoadingWindowStep.UpdateDatabase);

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IApplicationProxy", "Startup"))
        {
            Container.Resolve<IApplicationProxy>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IBrowserGuardService", "Startup"))
        {
            // Keeps the browser extension's detection counts in the database from now on, once
            // the database exists.
            Container.Resolve<IBrowserGuardService>();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Set LogLevel and update SentrySDK configuration", "Startup"))
        {
            // Must follow Connect, since the level comes from the connected service.
            SetLogLevel(_valreTec.LogLevel);
        }

        using (var _ = BenchmarkService.CreateBenchmark("Set TranslationService properties", "Startup"))
        {
            // Falls back to "en-US" when the policy gives no language. This must be set before the
            // tray service is resolved below.
            TranslationService.LanguageCode = _policiesService.DisplayLanguage ?? "en-US";
            TranslationService.WidenStrings = _settings.GetModel<ApplicationSettings>().WidenStrings;
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IDefaultSettingsConfigurationService", "Startup"))
        {
            Container.Resolve<IDefaultSettingsConfigurationService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize INotificationsSettingsService", "Startup"))
        {
            Container.Resolve<INotificationsSettingsService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IAmplitudeService", "Startup"))
        {
            Container.Resolve<IAmplitudeApi>().Configure();
            _amplitudeService = Container.Resolve<IAmplitudeService>();
            _amplitudeService.Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IWifiMonitoringService", "Startup"))
        {
            Container.Resolve<IWifiMonitoringService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IThemeService", "Startup"))
        {
            // Retrieves theme from the registry, value is set from the last state of the UI;
            _themeService = Container.Resolve<IThemeService>();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IMemoryService", "Startup"))
        {
            _memoryService = Container.Resolve<IMemoryService>();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize ILicenseTelemetryService", "Startup"))
        {
            Container.Resolve<ILicenseTelemetryService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize ISettingsTelemetryService", "Startup"))
        {
            Container.Resolve<ISettingsTelemetryService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IHolocronService", "Startup"))
        {
            Container.Resolve<IHolocronService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IWindowsPrivacySettingsService", "Startup"))
        {
            Container.Resolve<IWindowsPrivacySettingsService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize Trusted Advisor services", "Startup"))
        {
            Container.ResolveAdvisorServices();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IOmniscanService", "Startup"))
        {
            _omniscanService = Container.Resolve<IOmniscanService>();
            _omniscanService.Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IWhatsNewContentService", "Startup"))
        {
            Container.Resolve<IWhatsNewContentService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize ITrialService", "Startup"))
        {
            Container.Resolve<ITrialService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IAutomationCommandManager", "Startup"))
        {
            _automationCommandManager = Container.Resolve<IAutomationCommandManager>();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IRIS services", "Startup"))
        {
            Container.Resolve<IIrisClientFlagService>().Configure();
            Container.Resolve<IIrisTargetService>();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IAmplitudeClientFlagService", "Startup"))
        {
            Container.Resolve<IAmplitudeClientFlagService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IStatisticalTelemetryService", "Startup"))
        {
            Container.Resolve<IStatisticalTelemetryApi>();
            Container.Resolve<IStatisticalTelemetryService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize ISpotlightService", "Startup"))
        {
            Container.Resolve<ISpotlightService>().Initialize();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IMonthlyScanService", "Startup"))
        {
            Container.Resolve<IMonthlyScanService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize IMonthlySummaryReportService", "Startup"))
        {
            Container.Resolve<IMonthlySummaryReportService>().Configure();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize Notifications Pipeline", "Startup"))
        {
            Container.ResolveNotificationService();
        }

        using (var _ = BenchmarkService.CreateBenchmark("Initialize ITrayService", "Startup"))
        {
            // The LanguageCode must be set prior to initializing the Tray
            _trayService = Container.Resolve<ITrayService>();
            _trayService.Create();
            // The automation manager needs the tray service, so it is wired only after the tray
            // service exists.
            _automationCommandManager.SetTrayService(_trayService);
        }
    }

    /// <summary>
    /// None of these tasks is awaited. Each step has its own try, so one failure neither stops the
    /// others nor reaches the unhandled-exception handlers.
    /// </summary>
    private void HandlePostStartupBackgroundInitializations()
    {
        // Run UI-independent initializations in the background

        // Notifiers and WebcamMonitoringService
        var notifiersTask = Task.Run(() =>
        {
            try
            {
                InitializeNotifiers();
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Error during post-startup notifier initialization.");
            }

            try
            {
                Container.Resolve<IWebcamMonitoringService>().Configure();
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Error during post-startup WebcamMonitoringService initialization.");
            }
        });

        // ApplicationsScannerService
        var applicationsScannerTask = Task.Run(() =>
        {
            try
            {
                Container.ResolveApplicationsScannerService();
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Error during post-startup ApplicationsScannerService initialization.");
            }
        });

        // Advisor history cleanup
        var advisorCleanupTask = Task.Run(() =>
        {
            try
            {
                Container.CleanupAdvisorHistory();
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Error during post-startup advisor history cleanup.");
            }
        });
    }

    private void InitializeNotifiers()
    {
        // The protection notification model is skipped in safe mode.
        if (!_osFacilities.IsSafeMode())
        {
            Container.Resolve<ProtectionNotificationModel>();
        }

        Container.Resolve<ScanNotificationModel>();
        Container.Resolve<ScanNewDownloadsNotifier>();
        Container.Resolve<VPNNotificationModel>();
        Container.Resolve<LicenseNotifier>();
        Container.Resolve<ScanReminderNotifier>();
        Container.Resolve<UpdateNotifier>();
        Container.Resolve<SecurityAdvisorNotifier>();
        Container.Resolve<TrialLifecycleNotifier>();
        Container.Resolve<TrialResetNotifier>();
        Container.Resolve<WelcomeToMb5Notifier>();
        Container.Resolve<WhatsNewNotifier>();
        Container.Resolve<GracePeriodNotifier>();
        Container.Resolve<WindowsFirewallControlNotifier>();
        Container.Resolve<ComputerRebootNotifier>();
        Container.Resolve<FileShredderNotifier>();
        Container.Resolve<WebcamAccessNotifier>();
        Container.Resolve<MonthlySummaryNotifier>();
        Container.Resolve<FreeVPNNotifier>();
    }

    /// <summary>
    /// The "{{ default }}" fingerprint keeps Sentry's default grouping and adds the code, so events
    /// split per code. For example, a COMException with HRESULT 0x800706BA gets the tag
    /// "COM.HRESULT" = "0x800706BA".
    /// </summary>
    internal void InitializeSentryExceptionHandlers()
    {
        SentryService.AddExceptionEventHandler<Win32Exception>((ex, ev) =>
        {
            // The native code is printed in decimal; 5 becomes "5". The exception type becomes
            // "System.ComponentModel.Win32Exception [Win32.ErrorCode: 5]".
            var code = ex.NativeErrorCode.ToString();

            ev.SetFingerprint("{{ default }}", "Win32", code);
            ev.SetTag("ExceptionType", "Win32");
            ev.SetTag("Win32.ErrorCode", code);

            foreach (var exception in ev.SentryExceptions)
            {
                if (exception.Type?.Contains(typeof(Win32Exception).FullName) ?? false)
                {
                    exception.Type = $"{exception.Type} [{"Win32.ErrorCode"}: {code}]";
                }
            }
        });

        SentryService.AddExceptionEventHandler<COMException>((ex, ev) =>
        {
            // A negative int prints as its two's-complement hex, so -2147023174 becomes
            // "0x800706BA".
            var code = $"0x{ex.ErrorCode:X}";

            ev.SetFingerprint("{{ default }}", "HRESULT", code);
            ev.SetTag("ExceptionType", "COM");
            ev.SetTag("COM.HRESULT", code);

            foreach (var exception in ev.SentryExceptions)
            {
                if (exception.Type?.Contains(typeof(COMException).FullName) ?? false)
                {
                    exception.Type = $"{exception.Type} [{"COM.HRESULT"}: {code}]";
                }
            }
        });
    }

    private void HandleStartupLicenseCheck()
    {
        var settingsService = Container.Resolve<ICymeTro>();
        var settings = settingsService.GetModel<ApplicationSettings>();
        // This is a one-shot check. The flag is cleared only after Check returns, so if Check
        // throws, the check is repeated at the next start.
        if (settings.StartupLicenseCheck)
        {
            _licenseService.Check();

            settingsService.AddOrUpdate<ApplicationSettings>(settings =>
            {
                settings.StartupLicenseCheck = false;
            });
        }
    }

    /// <summary>
    /// Callback for when the exit UI event occurs. Ensure the UI is only closed via the service process.
    /// </summary>
    private void OnExitUIRequested(ExitCodes exitCode)
    {
        var stopServiceArgParams = "StopService";
        // The UI does not exit itself here. Stopping the service raises ServiceStopping, which
        // leads to ExitApp.
        if (_osFacilities.RunDraberiaAssistant($"--{stopServiceArgParams}"))
        {
            _logger.Info($"Tray exit confirmed. {stopServiceArgParams} called.");
        }
    }

    /// <summary>
    /// Notifies components that the main window is closing.
    /// </summary>
    /// <param name="reason">The reason the main window is closing.</param>
    private void OnMainWindowCloseRequested(CloseReason reason)
    {
        // Note: MainWindow.Closing event and MainWindowClosing event still needs MainWindow to be the MainWindow object type.
        if (MainWindow is MainWindow)
        {
            MainWindow.Close();
            _amplitudeService.AddEvent("Close PELVAZO", new AmplitudeEventProperties { Source = reason.ToString() });
        }
    }

    /// <summary>
    /// Notifies components that the main window has closed.
    /// </summary>
    private void OnMainWindowClosed()
    {
        _isWindowOpen = false;
        // The working-set limit is on only while the window is closed, and it is lifted again when
        // the window opens.
        _memoryService.EnableMaxWorkingSetLimit();
    }

    /// <summary>
    /// Notifies components that the main window has been opened.
    /// </summary>
    private void OnMainWindowOpened(IMainWindowNavigationPayload payload)
    {
        _isWindowOpen = true;
        _osFacilities.SetImmersiveDarkMode(_themeService.Theme, MainWindow);
        _memoryService.DisableMaxWorkingSetLimit();

        CheckShowUpdateComplete();
    }

    private void CheckShowUpdateComplete()
    {
        const string afterUpdateKey = "AfterUiUpdateFlag";
        if (_osFacilities.HasKey(afterUpdateKey))
        {
            // The key is deleted before publishing, so the fully-updated message appears only
            // once.
            _osFacilities.DeleteKey(afterUpdateKey);
            _eventAggregator.GetEvent<CheckForUpdatesEvent>().Publish(new CheckForUpdatesOptions
            {
                ShowFullyUpdated = true
            });
        }
    }

    /// <summary>
    /// Notifies components that the main window should be opened.
    /// </summary>
    /// <param name="payload">The the arguments used to lookup how to navigate.</param>
    private void OnMainWindowOpenRequested(IMainWindowNavigationPayload payload)
    {
        // A standalone dialog, such as the service-not-responding dialog, may be the MainWindow.
        // It is activated instead of building a shell.
        if (MainWindow is Dialogs.DialogWindow)
        {
            MainWindow.Activate();
            return;
        }

        // ClearAllViews sets MainWindow to null when the window closes, so every reopening builds
        // a new shell.
        if (MainWindow is not Views.MainWindow)
        {
            MainWindow = CreateShell();
        }

        if (_isWindowOpen)
        {
            if (MainWindow.WindowState == WindowState.Minimized)
            {
                // defaults to "Normal" size; user can maximize if they so choose
                MainWindow.WindowState = WindowState.Normal;
            }

            MainWindow.Activate();
            _eventAggregator.GetEvent<MainWindowNavigationRequested>().Publish(payload);
        }
        else
        {
            _amplitudeService.AddEvent("Open PELVAZO", new AmplitudeEventProperties { Source = payload.OpenReason.ToString() });
            MainWindow.Show();
            MainWindow.Activate();
            _eventAggregator.GetEvent<MainWindowOpened>().Publish(payload);

            if (payload.OpenReason == OpenReason.Initialization)
            {
                // Closed only after the main window is shown, so there is no moment without a
                // window during startup.
                CloseLoadingWindow();
            }
        }
    }

    /// <summary>
    /// Shows the initial loading window that allows the App to finish its startup in the background.
    /// </summary>
    private void ShowLoadingWindow()
    {
        using var _ = BenchmarkService.CreateBenchmark("Display Loading Window", "Startup");

        // The theme and language come from the registry because their services are not resolved
        // yet. OnThemeChanged keeps the registry value current.
        SetThemeResourceDictionaries(LoadingWindowHelpers.GetThemeFromRegistry());
        TranslationService.LanguageCode = LoadingWindowHelpers.GetLanguageCodeFromRegistry();

        // The loading window runs on its own STA thread with its own dispatcher, so it keeps
        // painting while the UI thread is busy with startup. Until this thread assigns
        // _loadingWindow, calls to update or close it do nothing.
        var thread = new Thread(() =>
        {
            _loadingWindow = new LoadingWindow { DataContext = new LoadingWindowViewModel() };
            _loadingWindow.ShowDialog();
        });

        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>
    /// Closing happens on the loading window's own dispatcher. That ends ShowDialog, and with it
    /// the loading thread.
    /// </summary>
    private void CloseLoadingWindow() =>
        _loadingWindow?.Dispatcher?.BeginInvoke(new Action(() => { _loadingWindow?.Close(); }));

    private void UpdateLoadingWindowStep(LoadingWindowStep step) =>
        _loadingWindow?.Dispatcher?.BeginInvoke(new Action(() =>
        {
            if (_loadingWindow?.DataContext is LoadingWindowViewModel vm)
            {
                vm.Step = step;
            }
        }));

    private void ConfigureRenderAcceleration()
    {
        // The tier is held in the high word, so 0x00020000 >> 16 gives 2.
        var renderTier = RenderCapability.Tier >> 16;

        _logger.Info("WPF render tier: " + renderTier);
        if (renderTier == 0)
        {
            // Graphics hardware lacks support for accelerating the full WPF graphics stack.
            // This may result in a degraded, but functional performance for basic 2D WPF applications.
            _logger.Info("No hardware acceleration available, using software rendering.");
            // ProcessRenderMode applies to every window in the process.
            RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
        }
    }

    private void OnLicenseStatePremiumChanged(_LicenseStateEnum newLicenseState)
    {
        // if license state previously was trial and now reverts to free, end the trial
        if (_licenseState == _LicenseStateEnum.LICENSESTATE_PREMIUM_TRIAL &&
            newLicenseState == _LicenseStateEnum.LICENSESTATE_FREEMIUM)
        {
            _amplitudeService.AddEvent("End Trial", new AmplitudeEventProperties
            {
                Source = "LicenseStatePremiumChanged"
            });
        }

        _licenseState = newLicenseState;

        // The protection layers change with the licence; the advisor compares the scores of the
        // two licence states once they settle.
        Container.Resolve<Services.SecurityAdvisor.ITrustedAdvisorUpgradeExperienceService>().StartMonitoringProtectionLayers();

        // user no longer has premium features, so revert to Standard Protection
        if (!_licenseService.HasPremiumFeatures)
        {
            Container.Resolve<ITamperProtectionService>().ResetSettings();
        }
    }

    private void OnValreTecStopping() => ExitApp(ExitCodes.ServiceStopped);

    /// <summary>
    /// Notifies components that the UI should be closed.
    /// </summary>
    private void OnShutdownUI() => ExitApp(ExitCodes.ShutdownUI);

    private void OnUIComponentsUpdated()
    {
        // Without SDK auto-update, UI component updates are ignored.
        if (!_updateService.AutoUpdateSdkCtlr)
        {
            return;
        }

        if (!_isWindowOpen)
        {
            // With no window open, there is no user to prompt, so the update goes ahead right
            // away.
            _valreTec.ProceedWithUIUpdate(0);
            return;
        }

        _eventAggregator.GetEvent<CheckForUpdatesEvent>().Publish(new CheckForUpdatesOptions
        {
            ShowPendingRestart = true
        });
    }

    /// <summary>
    /// Exits the application.
    /// </summary>
    private void ExitApp(ExitCodes exitCode)
    {
        // Only the first caller gets past this, because CompareExchange moves the flag from 0 to 1
        // exactly once. Service stopping, ShutdownUI from two services, and the pipe error can all
        // arrive and race here.
        if (Interlocked.CompareExchange(ref _isAppExiting, 1, 0) != 0)
        {
            return;
        }

        _logger.Info($"{CommonStrings.ProgramName} shutting down. Reason: {exitCode}");

        try
        {
            // Teardown order is notifications, tray, single-instance service, then Sentry, and all
            // of it happens before the process exit request.
            Container.CleanupNotifications();

            _trayService?.Dispose();

            SingleInstanceService?.Dispose();
            SentryService?.Dispose();

            _osFacilities.Exit((int)exitCode);
        }
        catch (Exception e)
        {
            _logger.Error(e, "This should not happen. Application should have exited gracefully!");
            // Runs if any teardown step or _osFacilities.Exit throws, so the process still ends
            // with the requested code.
            Environment.Exit((int)exitCode);
        }
    }

    /// <summary>
    /// Notifies components that the theme has changed.
    /// </summary>
    private void OnThemeChanged(Theme theme)
    {
        SetThemeResourceDictionaries(theme);

        // MainWindow may be null or a dialog when the window is closed, so the dark-mode chrome is
        // applied only while it is open.
        if (_isWindowOpen)
        {
            _osFacilities.SetImmersiveDarkMode(theme, MainWindow);
        }

        // Needed so that LoadingWindow.xaml Theme can properly reapply based on an updated theme
        Container.Resolve<IRegistryService>().SetTheme(theme.ToString());
    }

    private void SetThemeResourceDictionaries(Theme theme)
    {
        // The dictionaries are replaced by index. App resources must hold at least four merged
        // dictionaries in this order: theme, images, Iris images, gradients. The theme's enum name
        // forms the assembly and folder names.
        Current.Resources.MergedDictionaries[0].Source = new Uri($"pack://application:,,,/Draberia.UI.Theme.{theme};component/Theme.xaml", UriKind.RelativeOrAbsolute);
        Current.Resources.MergedDictionaries[1].Source = new Uri($"/Resources/Images/{theme}/Images.xaml", UriKind.RelativeOrAbsolute);
        Current.Resources.MergedDictionaries[2].Source = new Uri($"/Resources/Images/{theme}/IrisImages.xaml", UriKind.RelativeOrAbsolute);
        Current.Resources.MergedDictionaries[3].Source = new Uri($"/Resources/Iris/{theme}/Gradients.xaml", UriKind.RelativeOrAbsolute);
    }

    /// <summary>
    /// Called by SingleInstanceService, which need not be on the UI thread, so window and event
    /// work is marshalled through Dispatcher.Invoke.
    /// </summary>
    private void OnArgumentsReceived(string commandLine)
    {
        if (commandLine.Contains($"--{AutomationCommand.ErrorPELVAZOSecondInstancePipeError}"))
        {
            HandleSecondInstancePipeError(commandLine);

            return;
        }

        // there are two use-cases when automating through second instance, Activate with either nowindow or normal params 
        if (commandLine.Contains("--Activate"))
        {
            // Logs only up to and including "--Activate" and drops what follows. For example,
            // "ui.exe --Activate x y" is logged as "ui.exe --Activate".
            var automationCommandArguments = commandLine[..(commandLine.IndexOf("--Activate") + "--Activate".Length)];
            _logger?.Info($"Received arguments from second instance '{automationCommandArguments}'");
        }
        else
        {
            _logger?.Info($"Received arguments from second instance '{commandLine}'");
        }

        // From description of Regex.Matches MSDN entry:
        // Retrieve a list of the full match instance values, similar to what the shellapi.h command line parser returns
        var items = System.Text.RegularExpressions.Regex
                .Matches(commandLine, @"[\""].+?[\""]|[^ ]+")
                .Cast<Match>()
                .Select(x => x.Value.Trim('"'))
                .ToList();

        // Command line arguments starting with '--' are mapped to automation commands
        if (items.Count >= 2 && items[1].StartsWith("--"))
        {
            var command = items[1][2..];
            // The match against enum names ignores case. The parse below then uses the canonical
            // name.
            var automationCommandStr = Enum.GetNames(typeof(AutomationCommand)).FirstOrDefault(element => element.Equals(command, StringComparison.InvariantCultureIgnoreCase));
            if (automationCommandStr != null)
            {
                if (Enum.TryParse<AutomationCommand>(automationCommandStr, out var automationCommand))
                {
                    switch (automationCommand)
                    {
                        case AutomationCommand.OpenQuarantineFilterSearch:
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                OnMainWindowOpenRequested(new MainWindowNavigationPayload { OpenReason = OpenReason.Automation });
                            });
                            // The filter is taken from the third token.
                            Container.Resolve<IAutomationCommandManager>().ExecuteAutomationCommand(AutomationCommand.OpenQuarantineFilterSearch, items[2]);
                            break;
                        case AutomationCommand.OpenLocalPUPSettings:
                            Application.Current.Dispatcher.Invoke(() => 
                            { 
                                OnMainWindowOpenRequested(new MainWindowNavigationPayload { OpenReason = OpenReason.Automation });
                            });

                            Container.Resolve<IAutomationCommandManager>().ExecuteAutomationCommand(AutomationCommand.OpenLocalPUPSettings, items[2]);
                            break;
                        case AutomationCommand.OpenTopLevelPageFilterSearch:
                            {
                                var commandKeyword = items[1];
                                // Takes the raw command line after the keyword and one separator,
                                // keeping spaces that tokenizing would split. "ui.exe
                                // --OpenTopLevelPageFilterSearch a=1 b=2" gives "a=1 b=2". No
                                // window is opened for this command.
                                var urlParameters = commandLine[(commandLine.IndexOf(commandKeyword) + commandKeyword.Length + 1)..];
                                Container.Resolve<IAutomationCommandManager>().ExecuteAutomationCommand(AutomationCommand.OpenTopLevelPageFilterSearch, urlParameters);
                                break;

                            }
                        case AutomationCommand.NotificationDialogInteraction:
                            // The target is parsed from the last token. The event is not published
                            // if parsing fails.
                            if (Enum.TryParse<NotificationAutomationTarget>(items.LastOrDefault(), out var target))
                            {
                                _eventAggregator.GetEvent<NotificationAutomationEvent>().Publish((automationCommand, target));
                            }

                            break;
                        // Automation Events with no arguments
                        case AutomationCommand.QuickScan:
                        case AutomationCommand.ThreatScan:
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                _eventAggregator.GetEvent<AutomationEvent>().Publish(automationCommand);
                            });
                            break;
                        default:
                            {
                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.ArgumentsInvocation);
                                });

                                _logger?.Info($"Firing automation command '{automationCommandStr}'");

                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    _eventAggregator.GetEvent<AutomationEvent>().Publish(automationCommand);
                                });
                                break;
                            }
                    }
                }
                // Invalid command line arguments detected.
                else
                {
                    _logger?.Error($"Failed to generate an automation event for '{automationCommandStr}'");
                }
            }
            // Invalid command line arguments detected.
            else
            {
                _logger?.Error($"Unknown command '{command}'");
            }
        }
        else if (items.Count >= 2)
        {
            // Any token containing "criticalprompt", ignoring case, triggers the prompt.
            var criticalPrompt = items.FirstOrDefault(element => element.Contains("criticalprompt", StringComparison.InvariantCultureIgnoreCase));
            if (criticalPrompt != null)
            {
                Container.Resolve<ComputerRebootNotifier>().ShowCriticalPrompt();
            }
        }
        else
        {
            // second-instance communication return to inform the running app that its first instance should show the UI via event to ensure main thread runs it
            _logger?.Info("Received signal from second instance. First instance will display MainWindow.");

            // A single token, the bare executable, is a plain activation from a second instance.
            Application.Current.Dispatcher.Invoke(() =>
            {
                _eventAggregator.GetEvent<MainWindowOpenRequested>().Publish(OpenReason.ArgumentsInvocation);
            });
        }
    }

    private void TaskSchedulerUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        // Only the first inner exception of the flattened aggregate is logged.
        var ex = e.Exception.Flatten().InnerException;
        _logger?.Warning(ex, "Handled unobserved task exception!");
    }

    /// <summary>
    /// Order matters here. A dispatcher exception left unhandled sets
    /// _hasCurrentDispatcherUnhandledException. CurrentDomainUnhandledException then only logs it
    /// instead of showing dialogs or reconnecting again.
    /// </summary>
    private void CurrentDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        if (e.Exception is ValreTecNotRespondingException valreTecNotRespondingException)
        {
            // In nowindow mode before startup finishes, no dialog is shown and the exception stays
            // unhandled.
            if (_noWindow && !_startupComplete)
            {
                _hasCurrentDispatcherUnhandledException = true;
                e.Handled = false;
                return;
            }

            ShowValreTecNotRespondingDialog(valreTecNotRespondingException, e.Dispatcher);
            e.Handled = true;
            return;
        }

        // [Technical Debt] WPF window DWM chrome may throw an unhandled 0x80263001 COM exception while the window is still alive.
        // Mark it as handled and log a warning.
        if (e.Exception is COMException { ErrorCode: unchecked((int)DWM_COMPOSITION_DISABLED) } comException)
        {
            _logger?.Warning(comException, "Handled transient DWM composition failure while updating window chrome.");
            e.Handled = true;
            return;
        }

        if (e.Exception is COMException { ErrorCode: unchecked((int)RPC_SERVER_ERROR) } exception)
        {
            // Marked handled before reconnecting. If the reconnect reports the service as not
            // responding, the dialog replaces the crash.
            e.Handled = true;
            try
            {
                _valreTec.Connect(true);
            }
            catch (ValreTecNotRespondingException ex)
            {
                ShowValreTecNotRespondingDialog(ex, e.Dispatcher);
            }

            return;
        }

        _logger?.Error(e.Exception, $"{e.GetType()} was caught!");

        // [Technical Debt] Exceptions raised from StartProtection are marked as handled.
        if (e.Exception.TargetSite is { Name: { } name } && name.Contains("StartProtection"))
        {
            e.Handled = true;
            return;
        }

        // Some users are experiencing an error with malformed DB which causes the UI to be stuck loading indefinitely. 
        if (_dbIntegrityService?.HandleDbException(e.Exception) ?? false)
        {
            e.Handled = true;
            return;
        }

        // Leave the exception unhandled so that the UI does not continue to operate in unknown conditions.
        _hasCurrentDispatcherUnhandledException = true;
        e.Handled = false;
    }

    private void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // The dispatcher handler already saw this exception and left it unhandled on purpose, so
        // only log it.
        if (_hasCurrentDispatcherUnhandledException)
        {
            _logger?.Error(e.ExceptionObject as Exception, $"{e.GetType()} was caught but unhandled by CurrentDispatcherUnhandledException().");
            return;
        }

        if (e.ExceptionObject is ValreTecNotRespondingException exception)
        {
            // we don't want to show a message box if we are starting as console.
            if (_noWindow && !_startupComplete)
            {
                return;
            }

            ShowValreTecNotRespondingDialog(exception);
        }

        if (e.ExceptionObject is COMException { ErrorCode: unchecked((int)RPC_SERVER_ERROR) })
        {
            try
            {
                _valreTec.Connect(true);
            }
            catch (ValreTecNotRespondingException ex)
            {
                ShowValreTecNotRespondingDialog(ex);
            }
        }
        else
        {
            _logger?.Error(e.ExceptionObject as Exception, $"{e.GetType()} was caught!");
        }
    }

    private void StartFirstIrisExecution() =>
        Task.Run(async () =>
        {
            // this is for QA/development to be able to test Iris from staging   
            if (_osFacilities.ReadRegistryValueData("HKEY_CURRENT_USER\\Software\\Draberia\\QA", "UseStagingIris")?.ToString()
                is { } result && result == "true")
            {
                _logger.LogDebug("Setting Iris to use staging server");

                _settings.AddOrUpdate<IrisSettings>(s =>
                {
                    s.Server = "stage";
                    s.InterpreterLogging = true;
                });

                SetLogLevel(_SCLogLevel.SCLOG_LEVEL_VERBOSE);
            }

            // The first run happens right away, then the timer takes over every minute.
            await Container.Resolve<IIrisService>().ExecuteAsync();
            _irisTimer.Tick += IrisTimer_Tick;
            _irisTimer.Interval = TimeSpan.FromMinutes(1);
            _irisTimer.Start();
        });

    private void IrisTimer_Tick(object sender, EventArgs e)
    {
        // Stopped while a run is in progress and restarted after it, so runs never overlap. The
        // minute counts from the end of the previous run.
        _irisTimer.Stop();
        Task.Run(async () =>
        {
            var _ = await Container.Resolve<IIrisService>().ExecuteAsync();
            _irisTimer.Start();
        });
    }

    private void ClearAllViews()
    {
        if (_regionManager == null || MainWindow == null)
        {
            return;
        }

        // ToList takes a snapshot, because regions are emptied and removed while iterating. The
        // tray regions keep their views but are still removed from the manager below.
        foreach (var region in _regionManager.Regions.Reverse().ToList())
        {
            if (!_excludedRegionNames.Contains(region.Name))
            {
                foreach (UserControl view in _regionManager.Regions[region.Name]?.ActiveViews.ToList())
                {
                    (view.DataContext as INavigationAware)?.OnNavigatedFrom(null);

                    view.DataContext = null;
                    view.Content = null;
                    _regionManager.Regions[region.Name]?.Deactivate(view);
                }

                foreach (UserControl view in _regionManager.Regions[region.Name]?.Views)
                {
                    view.DataContext = null;
                    view.Content = null;
                }

                _regionManager.Regions[region.Name]?.RemoveAll();
            }
        }

        foreach (var region in _regionManager.Regions.Reverse().ToList())
        {
            _regionManager.Regions.Remove(region.Name);
        }

        // Detaching and updating lets the regions be found again under the next shell. Without
        // this, a reopened window has no working regions.
        RegionManager.SetRegionManager(MainWindow, null);
        RegionManager.UpdateRegions();
        _regionManager = null;

        MainWindow.DataContext = null;
        MainWindow.Content = null;
        // Null makes OnMainWindowOpenRequested build a new shell next time.
        MainWindow = null;

        Container.Resolve<IUnsubscriptionService>()?.ExecuteAllServiceUnsubscriptions();
        GC.Collect();
    }

    private void OnTimeChanged(object sender, EventArgs e)
    {
        // Clears the cached time-zone data so TimeZoneInfo.Local reflects a changed zone.
        TimeZoneInfo.ClearCachedData();
        _eventAggregator.GetEvent<SystemTimeChangedEvent>().Publish();
    }

    /// <summary>
    /// Shows the SOLSALIX Service Not Responding Dialog
    /// </summary>
    /// <param name="exception">The exception</param>
    /// <param name="dispatcher"> The dispatcher if being shown from dispatcher event otherwise it will default call the dialog service</param>
    private void ShowValreTecNotRespondingDialog(ValreTecNotRespondingException exception, Dispatcher dispatcher = null)
    {
        _logger?.Error(exception, "Critical service connection error! Showing service error dialog.");
        CloseLoadingWindow();

        // With no dispatcher or no main window, a standalone dialog is shown. Otherwise the open
        // main window is told through an event on its dispatcher.
        if (dispatcher == null || Application.Current.MainWindow == null)
        {
            var dialogService = Container.Resolve<IDialogService>();

            // Required first parameter for DialogWindow content use case, Null return param to satisfy dialog invocation Action
            var dialogParameters = new DialogParameters
            {
                { "isStandalone", true }
            };

            dialogService.ShowDialog("ServiceNotRespondingDialog", dialogParameters, _ => { });
        }
        else
        {
            dispatcher.Invoke(() =>
            {
                _eventAggregator.GetEvent<ServiceNotRespondingEvent>().Publish();
            });
        }
    }

    private void SubscribeToServicesEvents()
    {
        SingleInstanceService.OnArgumentsReceived += OnArgumentsReceived;
        _themeService.SystemThemeChanged += OnThemeChanged;
        _valreTec.LogLevelChanged += SetLogLevel;
        _valreTec.ServiceStopping += OnValreTecStopping;
        _valreTec.ShutdownUI += OnShutdownUI;
        _updateService.ShutdownUI += OnShutdownUI;
        _valreTec.UIComponentsUpdated += OnUIComponentsUpdated;
        _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
    }

    private void SubscribeToScanEvents()
    {
        var scanService = Container.Resolve<IScanService>();
        // Both handlers share and update this one captured tuple. Publishing happens only when the
        // state or phase actually changes, and subscribers receive a copy.
        var payload = (scanService.GetScanState(), scanService.GetScanPhase());

        scanService.ScanStateChanged += state =>
        {
            if (payload.Item1 == state)
            {
                return;
            }

            payload.Item1 = state;
            _eventAggregator.GetEvent<ScanStateOrPhaseChangedEvent>().Publish(payload);
        };

        scanService.ScanProgressEvent += progress =>
        {
            if (payload.Item2 == progress.ScanPhase)
            {
                return;
            }

            payload.Item2 = progress.ScanPhase;
            _eventAggregator.GetEvent<ScanStateOrPhaseChangedEvent>().Publish(payload);
        };
    }

    private void SubscribeToUIEvents()
    {
        // The handlers that touch windows are forced onto the UI thread. Opened, Closed and
        // ThemeChanged run on the publisher's thread.
        _eventAggregator.GetEvent<ExitUIRequested>().Subscribe(OnExitUIRequested, ThreadOption.UIThread);
        _eventAggregator.GetEvent<MainWindowOpenRequested>().Subscribe(OnMainWindowOpenRequested, ThreadOption.UIThread);
        _eventAggregator.GetEvent<MainWindowOpened>().Subscribe(OnMainWindowOpened);
        _eventAggregator.GetEvent<MainWindowCloseRequested>().Subscribe(OnMainWindowCloseRequested, ThreadOption.UIThread);
        _eventAggregator.GetEvent<MainWindowClosed>().Subscribe(OnMainWindowClosed);
        _eventAggregator.GetEvent<ThemeChanged>().Subscribe(OnThemeChanged);
        _eventAggregator.GetEvent<AutomationEvent>().Subscribe(OnAutomationCommand, ThreadOption.UIThread);
        _eventAggregator.GetEvent<NotificationAutomationEvent>().Subscribe(OnNotificationAutomationCommand, ThreadOption.UIThread);
        _eventAggregator.GetEvent<ForceActivateMainWindowEvent>().Subscribe(OnForceActivateMainWindowEvent, ThreadOption.UIThread);
        _eventAggregator.GetEvent<ServiceNotRespondingEvent>().Subscribe(OnServiceNotResponding, ThreadOption.UIThread);
    }

    /// <summary>
    /// The service stopped answering while the main window is open: the dialog is shown over it.
    /// </summary>
    private void OnServiceNotResponding() =>
        Container.Resolve<IDialogService>().ShowDialog("ServiceNotRespondingDialog", new DialogParameters { { "isStandalone", false } }, _ => { });

    private void SetLogLevel(_SCLogLevel level)
    {
        // Verbose maps to Debug, and every other service level maps to Information.
        _loggingLevelSwitch.MinimumLevel = level == _SCLogLevel.SCLOG_LEVEL_VERBOSE
            ? Serilog.Events.LogEventLevel.Debug
            : Serilog.Events.LogEventLevel.Information;
    }

    private void OnForceActivateMainWindowEvent()
    {
        if (base.MainWindow is MainWindow mainWindow)
        {
            // Briefly setting Topmost brings the window in front of other applications before it
            // is released.
            mainWindow.Topmost = true;
            mainWindow.Activate();
            mainWindow.Topmost = false;
        }
    }

    private void OnAutomationCommand(AutomationCommand command)
    {
        Container.Resolve<IAutomationCommandManager>().ExecuteAutomationCommand(command);
    }

    private void OnNotificationAutomationCommand((AutomationCommand Command, NotificationAutomationTarget Target) payload)
    {
        Container.Resolve<IAutomationCommandManager>().ExecuteAutomationCommand(payload.Command, payload.Target);
    }

    /// <summary>
    /// [Technical Debt] Native Crash Bug Mitigation
    /// 
    /// Drops WM_CLOSE messages at the WPF Dispatcher level to prevent a native crash in ucrtbase.dll,
    /// while allowing other window messages to process normally.
    /// Underlying issue: https://github.com/dotnet/wpf/issues/11460
    /// </summary>
    private void InstallDispatcherWmCloseFilter()
    {
        // Runs on the UI thread because ComponentDispatcher.ThreadPreprocessMessage is per thread.
        // Send priority makes it run ahead of other queued dispatcher work. The filter sees
        // messages pulled from this thread's queue, and it drops every WM_CLOSE there, whichever
        // window it targets.
        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
        {
            ComponentDispatcher.ThreadPreprocessMessage += (ref MSG msg, ref bool handled) =>
            {
                // WM_CLOSE = 0x0010
                if (msg.message == 0x0010)
                {
                    _logger?.Info("Dropping WM_CLOSE to prevent native crash.");
                    handled = true;
                }
            };
        }), priority: DispatcherPriority.Send);
    }

    private void WriteStartupLogs(ILogger logger)
    {
        var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        logger.Info($"Starting Draberia 5 UI on [{Environment.OSVersion}]. " +
                       $"Current language: [{CultureInfo.CurrentUICulture}]. " +
                       $"Installed language: [{CultureInfo.InstalledUICulture}]. " +
                       $"FileVersion: [{fileVersionInfo.FileVersion}]. " +
                       $"SID: [{GetWindowsIdentity()}]");
    }

    private Task HandleWhatsNewStartupCheck()
    {
        return Task.Run(() =>
        {
            try
            {
                Container.Resolve<IWhatsNewContentService>().GetUpdatedWhatsNewContentAsync();
            }
            catch (Exception ex)
            {
                _logger?.Error(ex, "Exception throw while retrieving updated What's New content");
            }
        });
    }

    private void HandleSecondInstancePipeError(string commandLine)
    {
        // The session id is logged so the exiting instance can be told apart from the one in
        // another session.
        _logger?.Error($"Received SecondInstancePipeError command from another instance! [{commandLine}]. PELVAZO instance in SessionId [{Process.GetCurrentProcess().SessionId}] exiting!");

        Sentry.SentrySdk.CaptureMessage("SecondInstancePipeError received from another instance.", SentryLevel.Error);

        // ExitApp runs on the UI thread even though this is reached from the argument callback.
        Application.Current.Dispatcher.Invoke(() =>
        {
            ExitApp(ExitCodes.HelperApp);
        });
    }

    private string GetResourceText(string resource)
    {
        return Current.Resources[resource]?.ToString() ?? string.Empty;
    }

    private string GetWindowsIdentity()
    {
        using var identity = WindowsIdentity.GetCurrent();
        // Returns an empty string when the identity has no user SID.
        return identity.User?.ToString() ?? string.Empty;
    }
}
