/*
 * Runs the post-install Omniscan flow: a threat scan and, when an email is given, a light breach
 * lookup, followed by a fixed sequence of result pages and an upsell. Configure reads the
 * persisted status at startup, StartOmniscan begins the scans, and NavigateNext walks the pages;
 * each page change goes through Navigate, which also recomputes the progress step. Flags cached in
 * NavigateNext decide which result pages appear and which step number they get. CloseOmniscan
 * persists the final status, unsubscribes the scan and license handlers, and returns to Home only
 * while the flow is on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Identity;
using PelvaZo.Enums;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Identity;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Services
{
    public class OmniscanService : IOmniscanService
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IScanService _scanService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ILicenseService _licenseService;
        private readonly ICymeTro _cymeTro;
        private readonly ILogger _logger;
        private readonly ICustomizationService _customizationService;
        private readonly IScannerNavigator _scannerNavigator;
        private readonly IIdentityApi _identityApi;
        private readonly IIdentityCacheService _identityCacheService;
        private readonly IOmniscanNavigator _omniscanNavigator;
        private readonly IDeepScanPromptService _deepScanPromptService;
        private readonly IRegistryService _registryService;

        /// <summary>
        /// Linear page order used only by the default branch of NavigateNext; the page after the
        /// current index comes next, and advancing from the last entry (Upsell) closes the flow as
        /// Completed.
        /// </summary>
        private static readonly List<OmniscanPage> s_pageOrder =
        [
            OmniscanPage.Start,
            OmniscanPage.ScanProgress,
            OmniscanPage.ThreatScanResults,
            OmniscanPage.DFPScanResults,
            OmniscanPage.AdvisorScanResults,
            OmniscanPage.Upsell
        ];

        /// <summary>
        /// Added to every page navigation's parameters and reused as the analytics Source when the
        /// threat scan starts.
        /// </summary>
        private readonly string _navigationSource = "flowOmniscan";
        /// <summary>
        /// Set by OmniscanNavigatedTo and cleared by OmniscanNavigatedFrom; CloseOmniscan redirects
        /// to Home and may show the deep scan prompt only while this is true.
        /// </summary>
        private bool _isOmniscanDisplayed;

        // Cached for the Threats sub-step calculation.
        private bool _hasScanThreats;
        /// <summary>
        /// Set from LightDFPScanResults in NavigateNext, so it stays false until the light scan has
        /// completed with at least one breach.
        /// </summary>
        private bool _hasBreaches;

        public OmniscanService(IEventAggregator eventAggregator,
            IScanService scanService,
            IAmplitudeService amplitudeService,
            ILicenseService licenseService,
            ICymeTro cymeTro,
            IScannerNavigator scannerNavigator,
            ILoggerFactory loggerFactory,
            ICustomizationService customizationService,
            IIdentityApi identityApi,
            IIdentityCacheService identityCacheService,
            IOmniscanNavigator omniscanNavigator,
            IDeepScanPromptService deepScanPromptService,
            IRegistryService registryService)
        {
            _scanService = scanService;
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
            _licenseService = licenseService;
            _cymeTro = cymeTro;
            _customizationService = customizationService;
            _scannerNavigator = scannerNavigator;
            _identityApi = identityApi;
            _identityCacheService = identityCacheService;
            _omniscanNavigator = omniscanNavigator;
            _deepScanPromptService = deepScanPromptService;
            _registryService = registryService;
            // The logger category is OmniscanService, taken from the factory rather than injected
            // directly.
            _logger = loggerFactory.CreateLogger<OmniscanService>();
        }

        // -------------------------------------------------------------- Properties

        public OmniscanPage OmniscanPage { get; private set; } = OmniscanPage.Start;
        public OmniscanStatus OmniscanStatus { get; private set; }

        /// <summary>
        /// True only while the flow is unfinished (Pending or InProgress) and not blocked by
        /// customization or license state.
        /// </summary>
        public bool ShouldNavigateOmniscan => !OmniscanBlocked && OmniscanStatus is OmniscanStatus.Pending or OmniscanStatus.InProgress;

        /// <summary>
        ///     Determines whether the Omniscan is blocked: the console is hidden by customization, a license is unpaid,
        ///     or the user is on a Plus trial. When blocked while still pending, Configure stores the status as Unavailable.
        /// </summary>
        private bool OmniscanBlocked => _customizationService.GetCustomizations(CustomizableModule.Console).Contains(CustomizationType.ConsoleHideCustomization)
            || _customizationService.GetCustomizations(CustomizableModule.Console).Contains(CustomizationType.HideAllCustomization)
            || _licenseService.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.LicenseUnpaid
            || _licenseService.LicenseStatePrivacy == Draberia.Protection.Interop._LicenseStateEnum.LicenseUnpaid
            || _licenseService.IsPlusTrial;

        /// <summary>
        /// Moves from NotStarted to Started, then to Completed or Error when the lookup returns;
        /// set to Hidden instead when StartOmniscan gets no email.
        /// </summary>
        public LightDFPScanState LightDFPScanState { get; private set; } = LightDFPScanState.NotStarted;
        public IdentityLightScanResults LightDFPScanResults { get; private set; }
        public string DFPEmail { get; private set; }
        public bool IsFullDFPScanComplete { get; private set; }
        public ResolvedThreatsScanResultsData CachedThreatsScanResultsData { get; private set; }

        /// <summary>
        /// Tracks the progress step of the Omniscan flow.
        /// -1 = start page
        ///  0 = scan in progress
        ///  1 = Threats + Breaches
        ///  2 = Threats or Breaches
        ///  3 = no sub-pages (Advisor directly)
        ///  4 = upsell
        /// </summary>
        public int OmniscanStep { get; private set; }

        // -------------------------------------------------------------- Events

        public event Action OmniscanStepChanged;
        public event Action LightDFPScanStateChanged;
        public event Action FullDFPScanStarted;
        public event Action<bool> FullDFPScanCompleted;

        // -------------------------------------------------------------- Lifecycle

        public void Configure()
        {
            // The persisted status is stored as a string, so any value that does not parse is
            // overwritten rather than left in place, and Configure stops there without subscribing
            // to license events.
            if (Enum.TryParse(_cymeTro.GetModel<ApplicationSettings>().OmniscanStatus, out OmniscanStatus status))
            {
                OmniscanStatus = status;
            }
            else
            {
                _logger.LogWarning("Invalid config value for OmniscanStatus. Overwriting it with 'Unavailable'.");
                StoreCompletion(OmniscanStatus.Unavailable);
                return;
            }

            // A status still InProgress when Configure runs is treated as an abandoned flow and
            // stored as Skipped, so it is never resumed.
            if (OmniscanStatus == OmniscanStatus.InProgress)
            {
                _logger.LogInformation("OmniscanStatus was InProgress on startup. Overwriting it with 'Skipped'.");
                StoreCompletion(OmniscanStatus.Skipped);
                return;
            }

            if (OmniscanStatus == OmniscanStatus.Pending && OmniscanBlocked)
            {
                StoreCompletion(OmniscanStatus.Unavailable);
                return;
            }

            // Only a still-pending flow listens for license changes; CloseOmniscan later removes
            // these handlers through CleanupEvents.
            if (OmniscanStatus == OmniscanStatus.Pending)
            {
                _licenseService.LicenseStatePremiumChanged += OnLicenseStateChanged;
                _licenseService.LicenseStatePrivacyChanged += OnLicenseStateChanged;
            }

            _logger.LogInformation("OmniscanService configured.");
        }

        public void OmniscanNavigatedTo()
        {
            _isOmniscanDisplayed = true;
            _amplitudeService.AddEvent("Show Omniscan");
            _omniscanNavigator.Opened();

            // Completed, Skipped and Unavailable statuses do no page navigation here.
            switch (OmniscanStatus)
            {
                case OmniscanStatus.Pending:
                    Navigate(OmniscanPage.Start);
                    break;
                case OmniscanStatus.InProgress:
                    // Returns to the page that was current before the view was left.
                    ResumeOmniscan();
                    break;
            }
        }

        public void OmniscanNavigatedFrom()
        {
            _isOmniscanDisplayed = false;
            _omniscanNavigator.Closed();
        }

        // -------------------------------------------------------------- Flow control

        public void StartOmniscan(string email, string source)
        {
            // Persisting InProgress before any scan starts means that if Configure runs again
            // before the flow is closed, it turns this status into Skipped.
            OmniscanStatus = OmniscanStatus.InProgress;
            _cymeTro.AddOrUpdate<ApplicationSettings>(m => m.OmniscanStatus = OmniscanStatus.ToString());
            _amplitudeService.AddEvent("Start Omniscan", new AmplitudeEventProperties { Source = source });

            _scanService.ScanStateChanged += OnScanStateChanged;

            var scanState = _scanService.GetScanState();

            // When a scan is already paused or running, the flow joins it on the progress page: no
            // new threat scan starts, no light lookup runs, DFPEmail is not stored and
            // LightDFPScanState keeps its current value.
            if (scanState is ScanState.Paused or ScanState.Running)
            {
                Navigate(OmniscanPage.ScanProgress);
                return;
            }

            StartThreatScan();

            if (!string.IsNullOrEmpty(email))
            {
                DFPEmail = email;
                // Fire-and-forget on the thread pool, so LightDFPScanStateChanged handlers are
                // raised away from the caller's thread.
                Task.Run(() => StartDFPLightScanAsync(email));
            }
            else
            {
                LightDFPScanState = LightDFPScanState.Hidden;
            }

            Navigate(OmniscanPage.ScanProgress);
        }

        public void ResumeOmniscan()
        {
            // Re-navigating to the current page recomputes OmniscanStep from the cached flags and
            // opens the page again through the navigator.
            Navigate(OmniscanPage);
        }

        public void CloseOmniscan(string source, OmniscanStatus status)
        {
            // The status is persisted and PostInstallationFlowCompleted set before anything else,
            // so even when the flow is not displayed (for example after a license change) the
            // outcome is stored.
            StoreCompletion(status);
            CleanupEvents();
            _amplitudeService.AddEvent("Close Omniscan", new AmplitudeEventProperties { Source = source });

            if (_isOmniscanDisplayed)
            {
                _isOmniscanDisplayed = false;
                _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(new MainContentRegionNavigationParams { NavigationPage = MainNavigationPage.Home, CloseModals = false });

                // Only a flow that was finished or skipped by the user can lead to the deep scan
                // prompt; Unavailable never does.
                if (status is OmniscanStatus.Completed or OmniscanStatus.Skipped)
                {
                    _deepScanPromptService.ShowOmniscanDeepScanPromptIfNecessary();
                }
            }
        }

        public void NavigateNext(NavigationParameters navigationParameters = null)
        {
            switch (OmniscanPage)
            {
                case OmniscanPage.ThreatScanResults:
                case OmniscanPage.ScanProgress:
                    // The flags are refreshed on each advance from ScanProgress or
                    // ThreatScanResults and then read by GetThreatsResultsStep during Navigate.
                    _hasScanThreats = _scannerNavigator.ShowThreatsPage;
                    _hasBreaches = LightDFPScanResults?.NumBreaches > 0;

                    // The threats page is only entered from ScanProgress; advancing from
                    // ThreatScanResults falls through to breaches or the advisor. Example with
                    // threats and breaches: ScanProgress to ThreatScanResults (step 1), then
                    // DFPScanResults (still step 1, so no step event), then AdvisorScanResults
                    // (step 3), then Upsell (step 4), then close.
                    if (_hasScanThreats && OmniscanPage == OmniscanPage.ScanProgress)
                    {
                        Navigate(OmniscanPage.ThreatScanResults);
                        return;
                    }

                    if (_hasBreaches)
                    {
                        Navigate(OmniscanPage.DFPScanResults);
                        return;
                    }

                    Navigate(OmniscanPage.AdvisorScanResults);
                    return;
                default:
                {
                    // From Start this yields ScanProgress, and from DFPScanResults it yields
                    // AdvisorScanResults.
                    var currentIndex = s_pageOrder.IndexOf(OmniscanPage);

                    if (currentIndex < s_pageOrder.Count - 1)
                    {
                        Navigate(s_pageOrder[currentIndex + 1], navigationParameters);
                    }
                    else
                    {
                        // The source passed to CloseOmniscan is whatever "navigationSource" the
                        // caller put into the parameters, or null when none were passed.
                        CloseOmniscan(navigationParameters?.GetValue<string>("navigationSource"), OmniscanStatus.Completed);
                    }

                    break;
                }
            }
        }

        public async Task RetryDFPLightScan()
        {
            // Reuses the email stored by StartOmniscan and, unlike the first lookup, is awaited by
            // the caller.
            await StartDFPLightScanAsync(DFPEmail);
        }

        public void CacheThreatScanResultsForRenavigation(ResolvedThreatsScanResultsData stateData)
        {
            // Stored until overwritten; this class never clears it.
            CachedThreatsScanResultsData = stateData;
        }

        public void DFPEmailVerificationSucceeded(string accessToken)
        {
            // Fire-and-forget: FullDFPScanStarted and FullDFPScanCompleted are raised from the
            // thread pool, not the caller's thread.
            Task.Run(() => StartDFPScanAsync(accessToken));
        }

        private void Navigate(OmniscanPage page, NavigationParameters navigationParameters = null)
        {
            OmniscanPage = page;

            // The step event fires only when the number changes, so moving between the two result
            // pages with the same step raises nothing.
            var oldStep = OmniscanStep;
            OmniscanStep = page switch
            {
                OmniscanPage.Start => -1,
                OmniscanPage.ScanProgress => 0,
                OmniscanPage.ThreatScanResults => GetThreatsResultsStep(),
                OmniscanPage.DFPScanResults => GetThreatsResultsStep(),
                OmniscanPage.AdvisorScanResults => 3,
                OmniscanPage.Upsell => 4,
                _ => -1
            };

            if (OmniscanStep != oldStep)
            {
                OmniscanStepChanged?.Invoke();
            }

            // A caller-supplied parameters object is modified in place by the added
            // navigationSource entry.
            var navParams = navigationParameters ?? new NavigationParameters();
            navParams.Add("navigationSource", _navigationSource);
            _omniscanNavigator.NavigatePage(page, navParams);
        }

        private int GetThreatsResultsStep()
        {
            // Example: threats found but no breaches gives 2, and neither gives 3, the same step
            // the advisor page uses.
            if (_hasScanThreats && _hasBreaches)
            {
                return 1;
            }

            if (_hasScanThreats || _hasBreaches)
            {
                return 2;
            }

            return 3;
        }

        private void OnScanStateChanged(ScanState scanState)
        {
            // The detections count is persisted only when the scan finishes while the progress
            // page is current; if the user has already moved on, nothing is recorded here.
            if (scanState == ScanState.Finished && OmniscanPage == OmniscanPage.ScanProgress)
            {
                _deepScanPromptService.PersistOmniscanDetectionsCount(_scanService.GetCurrentThreatCountExcludingPUPs());
            }
        }

        private void OnLicenseStateChanged(Draberia.Protection.Interop._LicenseStateEnum licenseState)
        {
            // Shared by the Premium and Privacy license events; either one turning unpaid, or a
            // Plus trial, ends the flow as Unavailable.
            if (licenseState == Draberia.Protection.Interop._LicenseStateEnum.LicenseUnpaid || _licenseService.IsPlusTrial)
            {
                CloseOmniscan("LicenseStateChanged", OmniscanStatus.Unavailable);
            }
        }

        private ScanParameters BuildThreatScanParameters()
        {
            // A missing value, or one that is not a string, gives null and selects the quick scan.
            var customPath = _registryService.GetValue("HKEY_CURRENT_USER\\Software\\Draberia", "OmniscanCustomPath") as string;

            if (customPath == null)
            {
                return _scanService.GetScanParameters(Draberia.Protection.Interop._ScanType.QUICK_SCAN_TYPE);
            }

            // With a custom path, the full scan parameters are reused but every listed standard
            // area is turned off, archives and extra scanning are on, and the path list is reset.
            // An empty or whitespace value still takes this branch and ends with no custom path
            // added.
            var customScanParams = _scanService.GetScanParameters(Draberia.Protection.Interop._ScanType.FULL_SCAN_TYPE);
            customScanParams.ScanMemory = false;
            customScanParams.ScanFileSystem = false;
            customScanParams.ScanRegistry = false;
            customScanParams.ScanRootkit = false;
            customScanParams.ScanStartup = false;
            customScanParams.ScanArchives = true;
            customScanParams.ScanExtra = true;
            customScanParams.ClearCustomScanPaths();

            if (!string.IsNullOrWhiteSpace(customPath))
            {
                customScanParams.AddCustomScanPath(customPath);
            }

            return customScanParams;
        }

        private void StartThreatScan()
        {
            var scanParameters = BuildThreatScanParameters();
            _scanService.StartScan(scanParameters);
            _amplitudeService.AddEvent("Start Scan", new AmplitudeEventProperties
            {
                Source = _navigationSource,
                ScanTrigger = "manual",
                ScanType = "threat"
            });
        }

        private async Task StartDFPLightScanAsync(string email)
        {
            // The Started notification is raised before the request so listeners can show a
            // pending state.
            LightDFPScanState = LightDFPScanState.Started;
            LightDFPScanStateChanged?.Invoke();

            var response = await _identityApi.GetLightScanResults(new IdentityLightScanRequest { Email = email });

            // On failure LightDFPScanResults keeps its previous value; RetryDFPLightScan repeats
            // this whole method.
            if (response.Success)
            {
                LightDFPScanResults = response.Response.IdentityLightScanResultsDto;
                LightDFPScanState = LightDFPScanState.Completed;
            }
            else
            {
                LightDFPScanState = LightDFPScanState.Error;
            }

            LightDFPScanStateChanged?.Invoke();
        }

        private async Task StartDFPScanAsync(string accessToken)
        {
            FullDFPScanStarted?.Invoke();
            var dto = new IdentityGetScanResults { AccessToken = accessToken };
            var response = await _identityApi.GetScanResults(dto);

            if (response.Success)
            {
                // Only a successful response updates the identity cache and sets
                // IsFullDFPScanComplete; a failure leaves both untouched and only reports false.
                _identityCacheService.UpdateScanResults(response.Response.IdentityScanResultsDto);
                IsFullDFPScanComplete = true;
            }

            FullDFPScanCompleted(response.Success);
        }

        private void CleanupEvents()
        {
            // Removing a handler that was never added has no effect, so this is done whichever
            // path subscribed them.
            _scanService.ScanStateChanged -= OnScanStateChanged;
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStateChanged;
            _licenseService.LicenseStatePrivacyChanged -= OnLicenseStateChanged;
        }

        private void StoreCompletion(OmniscanStatus status)
        {
            OmniscanStatus = status;
            _cymeTro.AddOrUpdate<ApplicationSettings>(m =>
            {
                m.OmniscanStatus = OmniscanStatus.ToString();
                // Every stored outcome, including Unavailable and Skipped, also marks the
                // post-installation flow as completed.
                m.PostInstallationFlowCompleted = true;
            });
        }
    }

    /// <summary>
    /// Snapshot of threat scan results held by OmniscanService through
    /// CacheThreatScanResultsForRenavigation; init-only properties keep it unchanged after
    /// construction.
    /// </summary>
    public record ResolvedThreatsScanResultsData
    {
        public IReadOnlyList<ScanThreatsDataModel> QuarantinedThreats { get; init; }
        public uint ItemsScanned { get; init; }
        public uint DetectionsCount { get; init; }
        public long ElapsedScanTimeMs { get; init; }
    }
}
