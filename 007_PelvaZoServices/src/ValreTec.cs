/*
 * Connects the UI to the ValreTec service controller and hands each of its sub-controllers to the
 * rest of the application through a DryIoc scope. Connect obtains the root controller from the
 * connection factory, then InitializeServices opens a fresh scope, loads each sub-controller with
 * retries, runs Init and raises NewServiceContextCreated once per controller. A five-second timer
 * starts CheckServiceStatus, which waits on a background task for the Windows service to stop and
 * come back, then reconnects on the UI thread. Settings are cached in fields that change only when
 * the On…Changed handlers run, and Sentry handlers add controller and inner-exception details to
 * the reported issues.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using DryIoc;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Core;
using PelvaZo.Core.Benchmarking;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Utils;
using PelvaZo.Services.Exceptions;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using Sentry.Protocol;
using IContainer = DryIoc.IContainer;

namespace PelvaZo.Services
{
    public partial class ValreTec : IValreTec
    {
        private readonly IContainer _container;
        private readonly IBenchmarkService _benchmarkService;
        private readonly ISentryService _sentryService;
        private IResolverContext _resolverContext;
        private IValreTecControllerX _valreTecController;
        /// <summary>
        /// Fires CheckServiceStatus every five seconds on the dispatcher thread until
        /// OnShutdownUiRequested stops it.
        /// </summary>
        private readonly DispatcherTimer _checkServiceStatusTimer = new DispatcherTimer();
        /// <summary>
        /// Handle to the Windows service named "ValreTec", used only to block until it reaches a
        /// given status.
        /// </summary>
        private ServiceController _solsalixWinService = new ServiceController("ValreTec");
        /// <summary>
        /// The current stop-then-restart wait; while it is still running, later timer ticks return
        /// at once, so at most one wait is in flight.
        /// </summary>
        private Task _checkServiceStatusTask;
        private readonly object _shutdownLock = new object();
        /// <summary>
        /// Set for the duration of Connect so a second call that arrives meanwhile returns without
        /// connecting again.
        /// </summary>
        private volatile bool _serviceConnecting;

        /// <summary>
        /// Cached setting values that the getters return; the setters below do not write them, only
        /// OnDelayedStartChanged, OnDelayIntervalChanged and OnLogLevelChanged do.
        /// </summary>
        private bool _delayedStart;
        private int _delayedInterval;
        private _SCLogLevel _logLevel;
        private bool _shutdownRequested;
        /// <summary>
        /// Resolved once in the constructor; on Arm64 the AE controller is skipped and left out of
        /// the interface-state logging.
        /// </summary>
        private readonly Architecture _processorArchitecture;
        private ILogger<ValreTec> _logger;
        /// <summary>
        /// Serializes creation of the lazily built logger.
        /// </summary>
        private readonly object _locker = new object();

        private readonly IValreTecConnectionFactory _connectionFactory;

        /// <summary>
        /// Attempts per controller in CreateResolverContextAndLoadControllers, with RETRY_DELAY_MS
        /// of sleep after each attempt that does not succeed or give up.
        /// </summary>
        private const int MAX_RETRIES_LOAD_CONTROLLER = 3;
        private const int RETRY_DELAY_MS = 1000;

        /// <summary>
        /// Controllers that may fail to load without aborting InitializeServices; they are reported
        /// with a null resolver context instead.
        /// </summary>
        private readonly List<_ControllerId> _allowedMissingControllers = new List<_ControllerId>
        {
            _ControllerId.CID_ARW,
            _ControllerId.CID_MWAC,
            _ControllerId.CID_RTP,
            _ControllerId.CID_AE,
        };

        /// <summary>
        /// One entry per sub-controller, rebuilt on every connect and read by InitializeServices to
        /// decide what to publish and whether to throw.
        /// </summary>
        private readonly Dictionary<_ControllerId, ControllerLoader> _controllerLoaders = new Dictionary<_ControllerId, ControllerLoader>();

        public ValreTec(
            IContainer container,
            ISentryService sentryService,
            IUnsubscriptionService unsubscriptionService,
            IBenchmarkService benchmarkService,
            IValreTecConnectionFactory connectionFactory)
        {
            // The DispatcherTimer and the awaits in CheckServiceStatus rely on a dispatcher
            // context, so construction anywhere else is refused before any state is set up.
            if (!(SynchronizationContext.Current is DispatcherSynchronizationContext))
            {
                throw new InvalidOperationException($"{nameof(ValreTec)} must be constructed on the UI thread.");
            }

            _container = container;
            _sentryService = sentryService;
            _benchmarkService = benchmarkService;
            _connectionFactory = connectionFactory;

            _processorArchitecture = container.Resolve<IArchitectureProvider>().GetProcessArchitecture();

            // The handler is async void through the event; CheckServiceStatus catches only the
            // service-monitoring exceptions inside its task, so an exception thrown by Connect
            // after the await is not caught here.
            _checkServiceStatusTimer.Tick += async (_, _) => await CheckServiceStatus();
            _checkServiceStatusTimer.Interval = TimeSpan.FromSeconds(5);
            _checkServiceStatusTimer.Start();

            // Lets the unsubscription service detach every view-model handler from this instance's
            // events by name.
            unsubscriptionService.RegisterForUnsubscription(nameof(ValreTec), UnsubscribeViewModels);

            InitializeSentryExceptionHandlers();
        }

        public event Action<bool> DelayedStartChanged;
        public event Action<int> DelayIntervalChanged;
        public event Action<_SCLogLevel> LogLevelChanged;
        public event Action ServiceStopping;
        public event Action UIComponentsUpdated;
        public event Action ShutdownUI;
        public event Action<IResolverContext, _ControllerId> NewServiceContextCreated;
        public event Action<bool> SystemIdleStateChanged;

        // Customization properties
        public string AffiliateId { get; private set; }
        public string AffiliateName { get; private set; }

        // Settings start here
        public bool DelayedStart
        {
            // Setting a differing value only forwards it to the service controller; the getter
            // keeps the old value until the change comes back through OnDelayedStartChanged, and
            // setting it before Connect throws because the controller is still null.
            get => _delayedStart;
            set
            {
                if (_delayedStart != value)
                {
                    _valreTecController.DelayedStart = value;
                }
            }
        }

        public int DelayInterval
        {
            // Same round trip as DelayedStart: forwarded to the controller, cached only when
            // OnDelayIntervalChanged runs.
            get => _delayedInterval;
            set
            {
                if (_delayedInterval != value)
                {
                    _valreTecController.DelayInterval = value;
                }
            }
        }

        public _SCLogLevel LogLevel
        {
            // Same round trip as DelayedStart, with the cache updated by OnLogLevelChanged.
            get => _logLevel;
            set
            {
                if (_logLevel != value)
                {
                    _valreTecController.LogLevel = value;
                }
            }
        }

        public string ProductBuild { get; private set; }
        public string ProductCode { get; private set; }

        public string ShortProductName
        {
            get
            {
                // Product code is compared trimmed and case-insensitively, so " mdam-b " selects
                // the Teams name; a null or any other code falls through to the Premium name.
                if (string.Equals(ProductCode?.Trim(), "MDAM-B", StringComparison.InvariantCultureIgnoreCase))
                {
                    return TranslationService.GetValue("Teams");
                }

                return TranslationService.GetValue("Premium");
            }
        }

        public string LongProductName
        {
            get
            {
                // Same product-code test as ShortProductName, choosing between the long Teams and
                // Premium names.
                if (string.Equals(ProductCode?.Trim(), "MDAM-B", StringComparison.InvariantCultureIgnoreCase))
                {
                    return TranslationService.GetValue("DrabeRiaTeamsProduct");
                }

                return TranslationService.GetValue("DrabeRiaPremium");
            }
        }

        public string ProductVersion { get; private set; }

        /// <summary>
        /// Reads the live controller rather than the cached _delayedStart, so it throws a
        /// NullReferenceException before Connect has assigned _valreTecController.
        /// </summary>
        public bool TryAccessSolsalixController => _valreTecController.DelayedStart;

        public bool IsSystemIdle { get; private set; }

        public string DataDir { get; private set; }
        public string InstallDir { get; private set; }

        public void ProceedWithUIUpdate(uint sessionID)
        {
            _valreTecController.ProceedWithUIUpdate(sessionID);
        }

        public void Stop()
        {
            _valreTecController.Stop(false);
        }

        /// <summary>
        /// The early return drops a concurrent or reentrant call instead of queueing it, so a
        /// reconnect requested while a connect is running does not happen.
        /// </summary>
        public void Connect(bool isReconnecting = false)
        {
            if (_serviceConnecting)
            {
                return;
            }

            _serviceConnecting = true;

            try
            {
                using (_benchmarkService.CreateBenchmark("Connect to ValreTec pipe", nameof(ValreTec), true))
                {
                    // Blocks the calling thread until the factory's asynchronous connect
                    // completes, and replaces the previous controller reference on reconnect.
                    _valreTecController = ConnectToValreTec(isReconnecting);
                }

                using (_benchmarkService.CreateBenchmark("Initialize controller-dependent services", nameof(ValreTec), true))
                {
                    InitializeServices();
                }

                // The report is built only on success; the finally block discards the benchmark
                // session either way so the next Connect starts with an empty one.
                _benchmarkService.EndSession(nameof(ValreTec));
                Logger?.Info(_benchmarkService.GetFormattedReport(nameof(ValreTec)));
            }
            finally
            {
                _serviceConnecting = false;
                _benchmarkService.RemoveSession(nameof(ValreTec));
            }
        }

        private void InitializeSentryExceptionHandlers()
        {
            // Runs the inner exception through the same Sentry processing first so its handlers
            // can add tags such as COM.HRESULT, then appends that detail to the outer exception's
            // type, e.g. "…ValreTecNotRespondingException [COMException]" when no HRESULT tag was
            // set.
            _sentryService.AddExceptionEventHandler<ValreTecNotRespondingException>((ValreTecNotRespondingException ex, Sentry.SentryEvent ev) =>
            {
                if (ex.InnerException is not null)
                {
                    _sentryService.HandleExceptionEvent(ex.InnerException, ev);

                    foreach (SentryException sentryException in ev.SentryExceptions)
                    {
                        if (sentryException.Type?.Contains(typeof(ValreTecNotRespondingException).FullName) ?? false)
                        {
                            if (ev.Tags.TryGetValue("COM.HRESULT", out var tagValue))
                            {
                                sentryException.Type = $"{sentryException.Type} [COM.HRESULT: {tagValue}]";
                            }
                            else
                            {
                                sentryException.Type += " [" + ex.InnerException.GetType().Name + "]";
                            }
                        }
                    }
                }

                // Set whether or not there is an inner exception, so every ValreTec-not-responding
                // event carries the tag.
                ev.SetTag("ProblemType", "ValreTecNotResponding");
            });

            _sentryService.AddExceptionEventHandler<LoadServiceControllerException>((LoadServiceControllerException ex, Sentry.SentryEvent ev) =>
            {
                // Collects a bracketed suffix: the HRESULT tag or inner type name, then
                // "[Implementation not loaded]" when the service reported the implementation
                // missing; it can hold only that second part when there is no inner exception.
                string innerExceptionTag = string.Empty;
                if (ex.InnerException is not null)
                {
                    _sentryService.HandleExceptionEvent(ex.InnerException, ev);
                    if (ev.Tags.TryGetValue("COM.HRESULT", out var tagValue))
                    {
                        innerExceptionTag = $"[COM.HRESULT: {tagValue}]";
                    }
                    else
                    {
                        innerExceptionTag = "[" + ex.InnerException.GetType().Name + "]";
                    }
                }

                // Compared with false rather than negated because the value is nullable; null
                // means IsControllerLoaded never returned, so no implementation note is added.
                if (ex.IsControllerImplementationLoaded == false)
                {
                    // If the controller is failing to load the interface it'll be a different issue
                    if (!string.IsNullOrEmpty(innerExceptionTag))
                    {
                        innerExceptionTag += " ";
                    }
                    innerExceptionTag += $"[Implementation not loaded]";
                }

                string controllerId = ex.ControllerId.ToString();
                // Add the ControllerId to the fingerprint to avoid generating a lot of similar issues
                var fingerPrints = ev.Fingerprint
                    .ToList();

                // Keeps Sentry's default grouping and splits it by controller, e.g. an empty
                // fingerprint becomes ["{{ default }}", "ControllerId", "CID_Scan"], so failures
                // of different controllers form separate issues.
                if (fingerPrints.Count == 0)
                {
                    //We don't have a fingerprint from another handler.
                    // Since our CompositeFingerPrint can never be empty, add the Sentry default {{ default }}
                    // Before appending our own fingerprints
                    fingerPrints.Add("{{ default }}");
                }

                fingerPrints.Add(nameof(ex.ControllerId));
                fingerPrints.Add(controllerId);

                ev.SetFingerprint(fingerPrints);


                ev.SetTag("ProblemType", "LoadServiceController");
                ev.SetTag("LoadServiceController.Value", controllerId);
                // The ImplLoaded tag is written only when the service actually answered
                // IsControllerLoaded.
                if (ex.IsControllerImplementationLoaded.HasValue)
                {
                    ev.SetTag("LoadServiceController.ImplLoaded", ex.IsControllerImplementationLoaded.Value? "yes" : "no");
                }

                foreach (SentryException sentryException in ev.SentryExceptions)
                {
                    // Only the frame for this exception type is renamed, e.g. "… [CID_Scan]" or "…
                    // [CID_Scan] [COM.HRESULT: x] [Implementation not loaded]".
                    if (sentryException.Type?.Contains(typeof(LoadServiceControllerException).FullName) ?? false)
                    {
                        if (string.IsNullOrEmpty(innerExceptionTag))
                        {
                            sentryException.Type += " [" + controllerId + "]";
                        }
                        else
                        {
                            sentryException.Type = $"{sentryException.Type} [{controllerId}] {innerExceptionTag}";
                        }
                    }
                }
            });

        }

        private async Task CheckServiceStatus()
        {
            // A timer tick that lands while the previous wait is still blocked does nothing.
            if (_checkServiceStatusTask is {IsCompleted: false})
            {
                return;
            }

            // The waits block with no timeout, so they run on a dedicated long-running thread
            // rather than the dispatcher or a pool thread; the shutdown flag is checked before
            // each wait but cannot interrupt one already in progress.
            _checkServiceStatusTask = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Wait until the service has stopped
                    if (!ShutdownRequested)
                    {
                        _solsalixWinService.WaitForStatus(ServiceControllerStatus.Stopped);
                    }

                    // Then wait until the service is running again
                    if (!ShutdownRequested)
                    {
                        _solsalixWinService.WaitForStatus(ServiceControllerStatus.Running);
                    }
                }
                catch (Exception ex) when (ex is InvalidOperationException or InvalidEnumArgumentException)
                {
                    Logger?.Error(ex, "Failed to monitor ValreTec");
                }
            }, TaskCreationOptions.LongRunning);

            // The continuation resumes on the dispatcher context captured by the timer tick, so
            // Connect below runs on the UI thread.
            await _checkServiceStatusTask;

            // Reconnects after the service has gone down and come back, or after a monitoring
            // error was logged; a shutdown requested during the wait prevents it.
            if (!ShutdownRequested)
            {
                Connect(true);
            }
        }

        private void OnShutdownUiRequested()
        {
            // Idempotent: the first call sets the flag and stops the timer, and later calls return
            // without doing anything.
            lock (_shutdownLock)
            {
                if (_shutdownRequested)
                {
                    return;
                }

                _shutdownRequested = true;
                _checkServiceStatusTimer.Stop();
            }
        }



        private IValreTecControllerX ConnectToValreTec(bool isReconnecting)
        {
            try
            {
                // The factory's exception is rethrown unchanged after diagnostics are logged, so
                // Connect fails with it and the flag is reset in Connect's finally block.
                return _connectionFactory.ConnectAsync(isReconnecting).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                // Log state of the system before exception is thrown
                LogServiceAccessState();
                throw;
            }
        }

        private void InitializeServices()
        {
            // Must precede Init so a fresh scope holds the root and sub-controllers before
            // anything resolves from it.
            CreateResolverContextAndLoadControllers();
            try
            {
                Init();
            }
            catch (Exception ex)
            {
                // Log state of the system before exception is thrown
                LogServiceAccessState();
                // Wraps any Init failure so the Sentry handler can tag it
                // "ValreTecNotResponding" and fold the inner exception type or HRESULT into
                // the issue title.
                throw new ValreTecNotRespondingException("Exception thrown while initializing ValreTec.", ex);
            }

            // The first controller that did not load and is not in the allowed list aborts
            // initialization; AE skipped on Arm64 never loads but is allowed, so it does not
            // count.
            ControllerLoader controllerLoaderError = _controllerLoaders.FirstOrDefault(kvp => kvp is { Value.IsLoaded: false } && !_allowedMissingControllers.Contains(kvp.Key)).Value;

            if (controllerLoaderError is not null)
            {
                LogControllersAccessState();
                // Carries the load exception recorded after the last retry, which is null when
                // every attempt reported the implementation as not loaded.
                throw new LoadServiceControllerException($"Error loading critical controller {controllerLoaderError.ControllerId}, cannot initialize.", controllerLoaderError.LoadException)
                {
                    ControllerId = controllerLoaderError.ControllerId,
                    IsControllerImplementationLoaded = controllerLoaderError.IsControllerImplementationLoaded,
                };
            }

            // Every registered controller is announced exactly once: skipped or allowed-missing
            // ones with a null context so subscribers can disable their features, the rest with
            // the new scope.
            foreach (var (controllerId, controllerLoader) in _controllerLoaders)
            {
                if (controllerLoader.SkipController)
                {
                    NewServiceContextCreated?.Invoke(null, controllerId);
                    continue;
                }

                if (!controllerLoader.IsLoaded)
                {
                    if (_allowedMissingControllers.Contains(controllerId))
                    {
                        NewServiceContextCreated?.Invoke(null, controllerId);
                        continue;
                    }
                }

                NewServiceContextCreated?.Invoke(_resolverContext, controllerId);
            }
        }

        private void CreateResolverContextAndLoadControllers()
        {
            // Loader state from a previous connection is discarded and the old scope disposed, so
            // reconnecting starts from a clean set and no subscriber keeps resolving from the old
            // scope.
            _controllerLoaders.Clear();
            _resolverContext?.Dispose();
            _resolverContext = _container.OpenScope();

            // Registers the root controller instance in the scope so it can be resolved from it.
            _resolverContext.Use(_valreTecController);

            // Each loader only defers reading and registering the controller property; nothing is
            // contacted until the retry loop below calls LoadControllerAction.
            _controllerLoaders.Add(_ControllerId.CID_Policies, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_Policies,
                LoadControllerAction = () => _resolverContext.Use((IPoliciesControllerX)_valreTecController.PoliciesController)
            });

            _controllerLoaders.Add(_ControllerId.CID_License, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_License,
                LoadControllerAction = () => _resolverContext.Use((ILicenseControllerX)_valreTecController.LicenseController)
            });

            _controllerLoaders.Add(_ControllerId.CID_Scan, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_Scan,
                LoadControllerAction = () => _resolverContext.Use((IScanControllerX)_valreTecController.ScanController)
            });

            _controllerLoaders.Add(_ControllerId.CID_Remediation, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_Remediation,
                LoadControllerAction = () => _resolverContext.Use((ICleanControllerX)_valreTecController.CleanController)
            });

            _controllerLoaders.Add(_ControllerId.CID_Update, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_Update,
                LoadControllerAction = () => _resolverContext.Use((IUpdateControllerX)_valreTecController.UpdateController)
            });

            _controllerLoaders.Add(_ControllerId.CID_Cloud, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_Cloud,
                LoadControllerAction = () => _resolverContext.Use((ICloudControllerX)_valreTecController.CloudController)
            });

            _controllerLoaders.Add(_ControllerId.CID_Telemetry, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_Telemetry,
                LoadControllerAction = () => _resolverContext.Use((ITelemetryControllerX)_valreTecController.TelemetryController)
            });

            _controllerLoaders.Add(_ControllerId.CID_SelfProtection, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_SelfProtection,
                LoadControllerAction = () => _resolverContext.Use((ISPControllerX)_valreTecController.SPController)
            });

            _controllerLoaders.Add(_ControllerId.CID_VPN, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_VPN,
                LoadControllerAction = () => _resolverContext.Use((IVPNControllerX)_valreTecController.VPNController)
            });

            _controllerLoaders.Add(_ControllerId.CID_RTP, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_RTP,
                LoadControllerAction = () => _resolverContext.Use((IRTPControllerX)_valreTecController.RTPController)
            });

            _controllerLoaders.Add(_ControllerId.CID_MWAC, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_MWAC,
                LoadControllerAction = () => _resolverContext.Use((IMWACControllerX)_valreTecController.MWACController)
            });

            _controllerLoaders.Add(_ControllerId.CID_ARW, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_ARW,
                LoadControllerAction = () => _resolverContext.Use((IArwControllerX)_valreTecController.ArwController)
            });

            // AE is registered but marked skipped on Arm64, so the loop never tries it and
            // InitializeServices publishes it with a null context.
            _controllerLoaders.Add(_ControllerId.CID_AE, new ControllerLoader
            {
                ControllerId = _ControllerId.CID_AE,
                LoadControllerAction = () => _resolverContext.Use((IAEControllerX)_valreTecController.AeController),
                SkipController = _processorArchitecture == Architecture.Arm64
            });

            // The log controller is loaded once with no retry and is not tracked by a loader, so
            // its failure is only a warning and never blocks initialization.
            try
            {
                using (_benchmarkService.CreateBenchmark("Load LogController", nameof(ValreTec), true))
                {
                    _resolverContext.Use((ILogControllerX)_valreTecController.LogController);
                }
            }
            catch (Exception ex)
            {
                Logger.Warning(ex, "Error loading LogController, continuing with UI-only logging.");
            }

            foreach (var (controllerId, controllerLoader) in _controllerLoaders)
            {
                if (controllerLoader.SkipController)
                {
                    continue;
                }

                // Up to MAX_RETRIES_LOAD_CONTROLLER attempts per controller; e.g. false, then an
                // exception, then an exception gives warnings, a one-second sleep after each of
                // the first two attempts, and the second exception stored as LoadException.
                int retries = 0;

                do
                {
                    retries++;
                    try
                    {
                        // Assigned before the load action runs, so if a later attempt throws, the
                        // value from the last successful IsControllerLoaded call remains and the
                        // Sentry handler reports it.
                        controllerLoader.IsControllerImplementationLoaded = _valreTecController.IsControllerLoaded(controllerId);
                        if (controllerLoader.IsControllerImplementationLoaded is true)
                        {
                            using (_benchmarkService.CreateBenchmark($"Load {controllerId}", nameof(ValreTec), true))
                            {
                                controllerLoader.LoadControllerAction();
                            }
                            controllerLoader.IsLoaded = true;
                            break; // Successfully loaded, exit retry loop
                        }
                        else
                        {
                            // A false answer is not stored as an exception; after three of them
                            // the loop ends with IsLoaded false and LoadException null, after
                            // about three seconds of sleeping.
                            Logger.Warning($"IsControllerLoaded returned false for controller {controllerId}, retrying...");
                        }
                    }
                    catch (Exception ex)
                    {
                        if (retries < MAX_RETRIES_LOAD_CONTROLLER)
                        {
                            Logger.Warning(ex, $"Exception loading controller {controllerId} from ValreTecController, retrying...");
                        }
                        else
                        {
                            controllerLoader.LoadException = ex;
                            Logger.Error(ex, $"Failed to load controller {controllerId} from ValreTecController after {MAX_RETRIES_LOAD_CONTROLLER} retries.");
                            break; // Exceeded max retries
                        }
                    }

                    // Blocks the calling thread, usually the UI thread, so a controller that keeps
                    // failing adds seconds to Connect.
                    System.Threading.Thread.Sleep(RETRY_DELAY_MS);

                } while (retries < MAX_RETRIES_LOAD_CONTROLLER);
            }
        }

        /// <summary>
        /// Detaches every delegate from each event listed here, registered in the constructor with
        /// the unsubscription service.
        /// </summary>
        private void UnsubscribeViewModels()
        {
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(DelayedStartChanged, del => DelayedStartChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(DelayIntervalChanged, del => DelayIntervalChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(LogLevelChanged, del => LogLevelChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ServiceStopping, del => ServiceStopping -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(UIComponentsUpdated, del => UIComponentsUpdated -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ShutdownUI, del => ShutdownUI -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(NewServiceContextCreated, del => NewServiceContextCreated -= del);
        }

        /// <summary>
        /// Diagnostic dump for connection failures: the service path, the root COM class and
        /// interface, then each sub-controller interface; nothing is logged when no logger can be
        /// created.
        /// </summary>
        private void LogServiceAccessState()
        {
            if (Logger is null)
            {
                return;
            }
            ValreTecPathHelpers.GetValreTecPath().LogComServicePathState(Logger);
            typeof(ValreTecControllerClass).LogComClassState(Logger);
            typeof(IValreTecControllerX).LogComInterfaceState(Logger);
            LogControllersAccessState();
        }

        private void LogControllersAccessState()
        {
            if (Logger is null)
            {
                return;
            }
            // Mirrors the loaders plus the log controller, adding the AE interface only where it
            // is not skipped by architecture.
            List<Type> exportedTypes =
            [
                typeof(IPoliciesControllerX),
                typeof(ILicenseControllerX),
                typeof(IScanControllerX),
                typeof(ICleanControllerX),
                typeof(IUpdateControllerX),
                typeof(ICloudControllerX),
                typeof(ITelemetryControllerX),
                typeof(ISPControllerX),
                typeof(IVPNControllerX),
                typeof(IRTPControllerX),
                typeof(IMWACControllerX),
                typeof(IArwControllerX),
                typeof(ILogControllerX),
            ];

            if (_processorArchitecture != Architecture.Arm64)
            {
                exportedTypes.Add(typeof(IAEControllerX));
            }


            foreach (var type in exportedTypes)
            {
                type.LogComInterfaceState(Logger);
            }
        }

        /// <summary>
        /// Updates the cached value before notifying so subscribers that read DelayedStart in their
        /// handler see the new value.
        /// </summary>
        private void OnDelayedStartChanged(bool enabled)
        {
            _delayedStart = enabled;
            DelayedStartChanged?.Invoke(enabled);
        }

        /// <summary>
        /// Cache first, then notify, as with OnDelayedStartChanged.
        /// </summary>
        private void OnDelayIntervalChanged(int interval)
        {
            _delayedInterval = interval;
            DelayIntervalChanged?.Invoke(interval);
        }

        /// <summary>
        /// Cache first, then notify, as with OnDelayedStartChanged.
        /// </summary>
        private void OnLogLevelChanged(_SCLogLevel level)
        {
            _logLevel = level;
            LogLevelChanged?.Invoke(level);
        }

        /// <summary>
        /// Returns null instead of throwing when the container cannot resolve a logger factory,
        /// which is why most logging calls use the null-conditional operator.
        /// </summary>
        private ILogger<ValreTec> CreateLogger()
        {
            ILogger<ValreTec> logger;
            try
            {
                var loggerFactory = _container.Resolve<ILoggerFactory>();
                logger = loggerFactory.CreateLogger<ValreTec>();
            }
            catch (ContainerException)
            {
                logger = null;
            }

            return logger;
        }

        private ILogger<ValreTec> Logger
        {
            get
            {
                // A null result is not cached, so creation is attempted again on each access until
                // the container can supply a logger.
                if (_logger is not null)
                {
                    return _logger;
                }

                lock (_locker)
                {
                    _logger = CreateLogger();
                }

                return _logger;
            }
        }

        private bool ShutdownRequested
        {
            get
            {
                // Read from the monitoring task's thread while OnShutdownUiRequested writes on the
                // UI thread, so both sides take the same lock.
                lock (_shutdownLock)
                {
                    return _shutdownRequested;
                }
            }
        }

        /// <summary>
        /// Load state of one sub-controller: the deferred action that registers it in the scope,
        /// whether it is skipped, the service's last IsControllerLoaded answer (null if none
        /// arrived), whether registration succeeded, and the final exception after all retries
        /// failed.
        /// </summary>
        private record ControllerLoader()
        {
            public required _ControllerId ControllerId { get; init; }
            public required Action LoadControllerAction { get; init; }
            public bool SkipController { get; init; }
            public bool? IsControllerImplementationLoaded { get; set; }
            public bool IsLoaded { get; set; }
            public Exception LoadException { get; set; }
        }
    }
}
