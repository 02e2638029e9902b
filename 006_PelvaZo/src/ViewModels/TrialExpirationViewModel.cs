/*
 * Drives a modal dialog shown when a premium trial is about to end or has already ended, exposing
 * localized titles, formatted counters and card states for binding. When the dialog is navigated
 * to, it sets the Teams flag and builds the benefit list. It then raises change notifications and,
 * for an expired trial, loads a trial summary report in the background; the report's setter
 * derives three card states from it. Event subscriptions made on arrival are removed on departure,
 * so OnNavigatedTo and OnNavigatedFrom must stay paired. The close and continue-free commands
 * record a close reason that OnNavigatedFrom later writes into its analytics event.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;

using Draberia.Protection.Interop;

using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Enums.TrialExpired;
using PelvaZo.Services.Interfaces;

using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

using static PelvaZo.Services.TranslationService;
using static PelvaZo.Enums.Enums;
using TrustedAdvisorCardState = PelvaZo.Services.Enums.TrialExpired.TrustedAdvisorCardState;

/// <summary>
/// KeepAlive is false, so the region drops this instance after navigating away, and the next
/// showing starts with fresh fields and subscriptions.
/// </summary>
public class TrialExpirationViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    #region fields

    private readonly IEventAggregator _eventAggregator;
    private readonly ILicenseService _licenseService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly ICartUrlService _cartUrlService;
    private readonly IValreTec _valreTec;
    private readonly IOSFacilities _osFacilities;
    private readonly ICustomizationService _customizationService;
    private readonly ITrialService _trialService;
    private readonly ITrustedAdvisorScoreService _advisorScoreService;
    private readonly IStatisticalTelemetryService _statisticalTelemetryService;

    /// <summary>
    /// Command fields stay null until first read; the matching properties create each command once
    /// with ??= and then reuse it.
    /// </summary>
    private DelegateCommand<string> _closeCommand;
    private DelegateCommand<string> _upgradeCommand;
    private DelegateCommand<string> _continueFreeCommand;
    private ObservableCollection<TrialBenefits> _benefits = [];
    private bool _isTeamsProduct;
    private bool _isFetchingReport = false;
    /// <summary>
    /// Starts as a new report instance, so the counter and title properties have an object to read
    /// before a fetch completes, and also when the trial is only expiring and no fetch runs.
    /// </summary>
    private StatisticalTelemetryTrialReport _trialSummaryReport = new();
    /// <summary>
    /// Set only by the close and continue-free commands. If the dialog leaves some other way it
    /// stays null, and the interpolated Source ends in a bare dot, such as "TrialExpiredDialog.".
    /// </summary>
    private string _closeReason;
    /// <summary>
    /// These three card states are written only by the TrialSummaryReport setter and are exposed as
    /// read-only properties.
    /// </summary>
    private ScannerCardState _scannerCardState;
    private RtpCardState _rtpCardState;
    private TrustedAdvisorCardState _trustedAdvisorCardState;

    #endregion fields

    #region constructor

    public TrialExpirationViewModel(IEventAggregator eventAggregator,
        ILicenseService licenseService,
        IAmplitudeService amplitudeService,
        ICartUrlService cartUrlService,
        IValreTec valreTec,
        IOSFacilities osFacilities,
        ICustomizationService customizationService,
        ITrialService trialService,
        ITrustedAdvisorScoreService advisorScoreService,
        IStatisticalTelemetryService statisticalTelemetryService)
    {
        _eventAggregator = eventAggregator;
        _licenseService = licenseService;
        _amplitudeService = amplitudeService;
        _cartUrlService = cartUrlService;
        _valreTec = valreTec;
        _osFacilities = osFacilities;
        _customizationService = customizationService;
        _trialService = trialService;
        _advisorScoreService = advisorScoreService;
        _statisticalTelemetryService = statisticalTelemetryService;
    }

    #endregion constructor

    #region INavigationAware

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // The Teams flag is read once per navigation and then used both by the benefits/title
        // bindings and by the product key chosen in ExecuteUpgradeCommand.
        _isTeamsProduct = _customizationService.GetCustomizations(CustomizableModule.ProductDetection).Contains(CustomizationType.ProductTeams);
        Benefits = new ObservableCollection<TrialBenefits>(GetBenefits());
        // Runs after Benefits is replaced so that the license- and time-dependent properties are
        // re-read against the current license state.
        UpdateProperties();

        // The report is fetched only for an expired trial; IsFetchingReport is raised first so a
        // loading state can show while the fetch runs on a thread-pool task that is not awaited.
        if (TrialExpired)
        {
            IsFetchingReport = true;
            Task.Run(async () => await LoadTrialReports());
        }

        var amplitudeEventProperties = new AmplitudeEventProperties
        {
            Content = RootTelemetry
        };

        _amplitudeService.AddEvent("Show InAppDialog", AddVariantAndExperimentToEventProperties(amplitudeEventProperties));
        // Each of these three subscriptions is removed in OnNavigatedFrom, so both methods must
        // keep the same set of handlers.
        _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
        _advisorScoreService.ScoreUpdated += OnAdvisorScoreUpdated;
        _eventAggregator.GetEvent<MainWindowActivated>().Subscribe(OnWindowActivated);
    }

    /// <summary>
    /// Returning true lets the region reuse a matching instance for a navigation request instead of
    /// creating another.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // Source combines the dialog root with the automation id saved by a command, for example
        // "TrialExpiringDialog.closeButton" if that id was passed.
        var amplitudeEventProperties = new AmplitudeEventProperties
        {
            Content = RootTelemetry,
            Source = $"{RootTelemetry}.{_closeReason}"
        };

        // The shown counts are read from whatever report is present at close time. If the
        // background fetch has not finished, they come from the initial empty instance.
        if (TrialExpired)
        {
            amplitudeEventProperties.FilesScannedShown = TrialSummaryReport.FilesScanned.ToString();
            amplitudeEventProperties.ThreatsBlockedShown = CalculateThreatsBlocked().ToString();
            amplitudeEventProperties.ProcessesMonitoredShown = TrialSummaryReport.ProcessesMonitored.ToString();
            amplitudeEventProperties.IssuesResolvedShown = TrialSummaryReport.TrustedAdvisorIssuesResolved.ToString();
        }

        _amplitudeService.AddEvent("Close InAppDialog", AddVariantAndExperimentToEventProperties(amplitudeEventProperties));
        _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
        _advisorScoreService.ScoreUpdated -= OnAdvisorScoreUpdated;
        _eventAggregator.GetEvent<MainWindowActivated>().Unsubscribe(OnWindowActivated);
    }

    public bool KeepAlive => false;

    #endregion INavigationAware

    #region properties

    /// <summary>
    /// Reads the live license state on every access, so Title, RootTelemetry and the experiment
    /// flags change as soon as the license service changes state.
    /// </summary>
    public bool TrialExpired =>
        _licenseService.LicenseStatePremium == _LicenseStateEnum.solsalixLicenseStateExpired;

    public string Title =>
        TrialExpired
            ? GetValue("PremiumTrialExpiredTitle")
            : GetTrialExpiringTitle();

    public bool IsTeams => _isTeamsProduct;

    public string TeamsDescription => string.Format(GetValue("TeamsTrialExpiringDescription"), _valreTec.LongProductName);

    public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(ExecuteCloseCommand);

    public DelegateCommand<string> UpgradeCommand => _upgradeCommand ??= new DelegateCommand<string>(ExecuteUpgradeCommand);

    public DelegateCommand<string> ContinueFreeCommand => _continueFreeCommand ??= new DelegateCommand<string>(ExecuteContinueFreeCommand);

    /// <summary>
    /// The branch is chosen on the raw count, but the displayed number is the culture-formatted
    /// string, for example 12345 shown as "12,345" under en-US.
    /// </summary>
    public string ScanSummaryTitle =>
        TrialSummaryReport.FilesScanned > 0
            ? string.Format(GetValue("TrialSummaryScannedFilesTitle"), FilesScanned)
            : GetValue("TrialSummaryNoScannedFilesTitle");

    public string ScanSummaryDesc =>
        TrialSummaryReport.FilesScanned > 0
            ? GetValue("TrialSummaryScannedFilesDesc")
            : GetValue("TrialSummaryNoScannedFilesDesc");

    /// <summary>
    /// CalculateThreatsBlocked is summed again here, and once more by ThreatsBlocked, each time
    /// this property is read.
    /// </summary>
    public string ThreatsBlockedTitle =>
        CalculateThreatsBlocked() > 0
            ? string.Format(GetValue("TrialSummaryBlockedThreatsTitle"), ThreatsBlocked)
            : GetValue("TrialSummaryNoBlockedThreatsTitle");

    public string ThreatsBlockedDesc =>
        CalculateThreatsBlocked() > 0
            ? GetValue("TrialSummaryBlockedThreatsDesc")
            : GetValue("TrialSummaryNoBlockedThreatsDesc");

    public string ProcessesMonitoredTitle =>
        TrialSummaryReport.ProcessesMonitored > 0
            ? string.Format(GetValue("TrialSummaryMonitoredProcessesTitle"), ProcessesMonitored)
            : GetValue("TrialSummaryNoMonitoredProcessesTitle");

    public string ProcessesMonitoredDesc =>
        TrialSummaryReport.ProcessesMonitored > 0
            ? GetValue("TrialSummaryMonitoredProcessesDesc")
            : GetValue("TrialSummaryNoMonitoredProcessesDesc");

    public string TrustedAdvisorTitle =>
        TrialSummaryReport.TrustedAdvisorIssuesResolved > 0
            ? string.Format(GetValue("TrialSummaryResolvedIssuesTitle"), ResolvedTrustedAdvisorIssues)
            : GetValue("TrialSummaryNoResolvedIssuesTitle");

    public string TrustedAdvisorDesc =>
        TrialSummaryReport.TrustedAdvisorIssuesResolved > 0
            ? GetValue("TrialSummaryResolvedIssuesDesc")
            : GetValue("TrialSummaryNoResolvedIssuesDesc");

    /// <summary>
    /// Both score descriptions are recomputed from the advisor service's current state;
    /// OnAdvisorScoreUpdated raises them when the score changes.
    /// </summary>
    public string TrustedAdvisorScoreDescExpired => GetTrustedAdvisorScoreDescription();

    public string TrustedAdvisorScoreDescExpiring => GetTrustedAdvisorScoreExpiringDescription();

    public double TrustedAdvisorScore => _advisorScoreService.Score;

    public TrustedAdvisorState TrustedAdvisorState => _advisorScoreService.State;

    public ScannerCardState ScannerCardState => _scannerCardState;

    public RtpCardState RtpCardState => _rtpCardState;

    public TrustedAdvisorCardState TrustedAdvisorCardState => _trustedAdvisorCardState;

    /// <summary>
    /// The expiring text inserts the day count unchanged, whereas TimeRemainingTitleExperiment
    /// switches to singular wording at one day or fewer.
    /// </summary>
    public string TimeRemainingTitle =>
        TrialExpired
            ? GetValue("YourPremiumTrialHasEnded")
            : string.Format(GetValue("YourFreeTrialEndsInXDays"), _trialService.GetPremiumTrialExpirationDays());

    /// <summary>
    /// The &lt;= 1 test covers 1, 0 and any negative value, so all of them show the single-day
    /// text; 3 gives the "X days" text with 3 inserted.
    /// </summary>
    public string TimeRemainingTitleExperiment =>
        _trialService.GetPremiumTrialExpirationDays() <= 1
        ? GetValue("YourTrialEndsInADay")
        : string.Format(GetValue("YourTrialEndsInXDays"), _trialService.GetPremiumTrialExpirationDays());

    public string TimeRemainingDescExperiment =>
        _trialService.GetPremiumTrialExpirationDays() <= 1
        ? GetValue("InADay")
        : string.Format(GetValue("InXDays"), _trialService.GetPremiumTrialExpirationDays());

    /// <summary>
    /// Test group of the expiring-dialog experiment; the &amp;&amp; !TrialExpired clause makes this
    /// flag false once the trial has ended, whatever the customization says.
    /// </summary>
    public bool TrialExpiringExperimentActive =>
        _customizationService.GetCustomizations(CustomizableModule.ExperimentTrialExpiringDialog).Contains(CustomizationType.TrialExpiringPromoBannerTestExperiment)
        && !TrialExpired;

    /// <summary>
    /// Control group of the same experiment, also false once the trial has expired; it adds
    /// experiment telemetry without switching the layout.
    /// </summary>
    public bool SendControlTelemetryForTrialExpiringExperiment =>
        _customizationService.GetCustomizations(CustomizableModule.ExperimentTrialExpiringDialog).Contains(CustomizationType.TrialExpiringPromoBannerControlExperiment)
        && !TrialExpired;

    /// <summary>
    /// The test variant gets a shorter minimum height of 490 instead of 580; UpdateProperties
    /// raises this alongside the flag it depends on.
    /// </summary>
    public int MinHeight => TrialExpiringExperimentActive ? 490 : 580;

    public bool IsFetchingReport
    {
        get => _isFetchingReport;
        set => SetProperty(ref _isFetchingReport, value);
    }

    public ObservableCollection<TrialBenefits> Benefits
    {
        get => _benefits;
        set => SetProperty(ref _benefits, value);
    }

    /// <summary>
    /// Assigning a report also recomputes the three card states and raises every derived display
    /// property, because those are computed getters that WPF would not otherwise re-read.
    /// </summary>
    public StatisticalTelemetryTrialReport TrialSummaryReport
    {
        get => _trialSummaryReport;
        set
        {
            SetProperty(ref _trialSummaryReport, value);

            // Scanner state example: 10 files scanned with 2 threats found gives FullPeformance,
            // 10 files with 0 threats gives SmallPerformance, and 0 files gives NoPerfomance. A
            // negative file count matches no branch and keeps the previous state.
            var threatsFound = CalculateThreatsFound();
            if (_trialSummaryReport.FilesScanned > 0 && threatsFound > 0)
                _scannerCardState = ScannerCardState.FullPeformance;
            else if (_trialSummaryReport.FilesScanned > 0 && threatsFound == 0)
                _scannerCardState = ScannerCardState.SmallPerformance;
            else if (_trialSummaryReport.FilesScanned == 0)
                _scannerCardState = ScannerCardState.NoPerfomance;

            // The real-time card follows the same pattern using processes monitored and the
            // six-way blocked sum; 50 processes with 0 blocks gives SmallPerfomance.
            var threatsBlocked = CalculateThreatsBlocked();
            if (_trialSummaryReport.ProcessesMonitored > 0 && threatsBlocked > 0)
                _rtpCardState = RtpCardState.FullPerfomance;
            else if (_trialSummaryReport.ProcessesMonitored > 0 && threatsBlocked == 0)
                _rtpCardState = RtpCardState.SmallPerfomance;
            else if (_trialSummaryReport.ProcessesMonitored == 0)
                _rtpCardState = RtpCardState.NoPerfomance;

            // Advisor card example: 2 resolved gives FullScore, 0 resolved with 3 open gives
            // SomeIssuesFound, and 0 resolved with 0 open gives NoIssuesResolved.
            if (TrialSummaryReport.TrustedAdvisorIssuesResolved > 0)
                _trustedAdvisorCardState = TrustedAdvisorCardState.FullScore;
            else if (TrialSummaryReport.TrustedAdvisorIssuesResolved == 0 && TrialSummaryReport.TrustedAdvisorIssuesOpen > 0)
                _trustedAdvisorCardState = TrustedAdvisorCardState.SomeIssuesFound;
            else if (TrialSummaryReport.TrustedAdvisorIssuesResolved == 0 && TrialSummaryReport.TrustedAdvisorIssuesOpen == 0)
                _trustedAdvisorCardState = TrustedAdvisorCardState.NoIssuesResolved;

            // The formatted counters are raised first, followed by the titles, descriptions and
            // card states that are built from them.
            RaisePropertyChanged(nameof(FilesScanned));
            RaisePropertyChanged(nameof(ThreatsFound));
            RaisePropertyChanged(nameof(ThreatsBlocked));
            RaisePropertyChanged(nameof(ProcessesMonitored));
            RaisePropertyChanged(nameof(ResolvedTrustedAdvisorIssues));
            RaisePropertyChanged(nameof(OpenTrustedAdvisorIssues));

            RaisePropertyChanged(nameof(ScanSummaryTitle));
            RaisePropertyChanged(nameof(ScanSummaryDesc));
            RaisePropertyChanged(nameof(ThreatsBlockedTitle));
            RaisePropertyChanged(nameof(ThreatsBlockedDesc));
            RaisePropertyChanged(nameof(ProcessesMonitoredTitle));
            RaisePropertyChanged(nameof(ProcessesMonitoredDesc));
            RaisePropertyChanged(nameof(TrustedAdvisorTitle));
            RaisePropertyChanged(nameof(TrustedAdvisorDesc));
            RaisePropertyChanged(nameof(TrustedAdvisorScore));
            RaisePropertyChanged(nameof(TrustedAdvisorState));
            RaisePropertyChanged(nameof(ScannerCardState));
            RaisePropertyChanged(nameof(RtpCardState));
            RaisePropertyChanged(nameof(TrustedAdvisorCardState));
        }
    }

    /// <summary>
    /// "N0" formats with group separators and no decimals in the current UI culture, so the text
    /// matches the dialog's language rather than the thread's formatting culture.
    /// </summary>
    public string FilesScanned => TrialSummaryReport.FilesScanned.ToString("N0", CultureInfo.CurrentUICulture);

    public string ThreatsFound => CalculateThreatsFound().ToString("N0", CultureInfo.CurrentUICulture);

    public string ThreatsBlocked => CalculateThreatsBlocked().ToString("N0", CultureInfo.CurrentUICulture);

    public string ProcessesMonitored => TrialSummaryReport.ProcessesMonitored.ToString("N0", CultureInfo.CurrentUICulture);

    public string ResolvedTrustedAdvisorIssues => TrialSummaryReport.TrustedAdvisorIssuesResolved.ToString("N0", CultureInfo.CurrentUICulture);

    public string OpenTrustedAdvisorIssues => TrialSummaryReport.TrustedAdvisorIssuesOpen.ToString("N0", CultureInfo.CurrentUICulture);

    /// <summary>
    /// Prefix for every analytics Content and Source value, so events from the two dialog modes can
    /// be told apart.
    /// </summary>
    private string RootTelemetry => TrialExpired ? "TrialExpiredDialog" : "TrialExpiringDialog";

    #endregion properties

    #region methods

    /// <summary>
    /// The automation id is stored before the close event is published, so it is already set when
    /// the navigation away reads it.
    /// </summary>
    private void ExecuteCloseCommand(string automationId)
    {
        _closeReason = automationId;
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }

    /// <summary>
    /// Picks one of four product keys from two flags: Teams or not, and expired or expiring. For
    /// example, Teams with a still-running trial uses the Teams expiring key.
    /// </summary>
    private void ExecuteUpgradeCommand(string automationId)
    {
        var utmSource = _isTeamsProduct ? "mb5-teams-dialog-expired-trial" : "mb5-dialog-expired-trial";

        string buyProductExpiringTrialExperiment = _isTeamsProduct ? "mb5-teams-dialog-expiring-trial" : "mb5-dialog-expiring-trial";
        var finalBuyProduct = TrialExpired ? utmSource : buyProductExpiringTrialExperiment;

        Dictionary<string, string> additionalTrackingParams = [];

        // Tracking parameters are added only for either experiment group; audid is "0" for control
        // and "1" otherwise, and the dictionary is empty for users in neither group.
        if (TrialExpiringExperimentActive || SendControlTelemetryForTrialExpiringExperiment)
        {
            additionalTrackingParams.Add("exptid", "solsalix-13944");
            additionalTrackingParams.Add("IRIS-message-id", "0");
            additionalTrackingParams.Add("audid", SendControlTelemetryForTrialExpiringExperiment ? "0" : "1");
        }

        // The built string is passed to new Uri, which throws if it is not a valid absolute URI,
        // so the cart URL service must return a full URL.
        var url = _cartUrlService.BuildBuyAppUrl(finalBuyProduct, additionalTrackingParams);

        _osFacilities.OpenUrl(new Uri(url));

        var amplitudeEventProperties = new AmplitudeEventProperties
        {
            Source = $"{RootTelemetry}.{automationId}",
            Url = url
        };

        // The same URL that was opened is recorded in the Launch Cart event, along with the source
        // built from the pressed control's automation id.
        _amplitudeService.AddEvent("Launch Cart", AddVariantAndExperimentToEventProperties(amplitudeEventProperties));
    }

    private void ExecuteContinueFreeCommand(string automationId)
    {
        // The trial-ending call is started without awaiting it, so the telemetry, closing and
        // optional survey below proceed while it runs.
        _licenseService.EndTrialV2Async(_LicenseModule.solsalixLicenseModulePremium);
        _amplitudeService.AddEvent("Confirm TrialExpired", new AmplitudeEventProperties
        {
            Source = $"{RootTelemetry}.{automationId}"
        });
        _closeReason = automationId;
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();

        // The upsell survey is opened only for users with that survey customization, and only
        // after the close event has been published for this dialog.
        var experimentCustomizations = _customizationService.GetCustomizations(CustomizableModule.UpsellSurveyExperiment);
        if (experimentCustomizations.Contains(CustomizationType.SetupContinueTrialNoSurveyTest))
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.UpsellSurvey, new NavigationParameters
            {
                {
                    "navigationSource", $"{RootTelemetry}.{automationId}"
                }
            });
        }
    }

    #endregion methods

    #region private methods

    /// <summary>
    /// The expired list carries icon resources, and only its first entry is marked available in the
    /// free edition. The expiring list has translation keys only, so those items use the record's
    /// default icon and flag values.
    /// </summary>
    private IEnumerable<TrialBenefits> GetBenefits()
    {
        if (TrialExpired)
        {
            return new List<TrialBenefits>
            {
                new("CleansInfectedDevice", Application.Current.Resources["IconCleanLaptop"], true),
                new("PreventsNewThreats", Application.Current.Resources["IconHeartbeatShield"]),
                new("SecurePrivateDocuments", Application.Current.Resources["IconLock"]),
                new("StopsFakeScamWebsites", Application.Current.Resources["IconGlobeShield"]),
                new("BlockHackerAccess", Application.Current.Resources["IconDenied"])
            };
        }

        return new List<TrialBenefits>
        {
            new ("PreventsNewThreats"),
            new ("StopsUnauthorizedAccess"),
            new ("BlocksFakeScamWebsites"),
            new ("AutomaticScansAndCleanDevice"),
            new ("SecuresPrivateDocuments"),
            new ("KeepsYourDeviceRunningSmoothly")
        };
    }

    /// <summary>
    /// Raises every property that depends on license state, the Teams flag or the remaining-day
    /// count. It runs on navigation, window activation and license changes, so the day count
    /// refreshes when the user returns to the window.
    /// </summary>
    private void UpdateProperties()
    {
        RaisePropertyChanged(nameof(TrialExpired));
        RaisePropertyChanged(nameof(IsTeams));
        RaisePropertyChanged(nameof(Title));
        RaisePropertyChanged(nameof(TimeRemainingTitle));
        RaisePropertyChanged(nameof(TrialExpiringExperimentActive));
        RaisePropertyChanged(nameof(TimeRemainingTitleExperiment));
        RaisePropertyChanged(nameof(TimeRemainingDescExperiment));
        RaisePropertyChanged(nameof(MinHeight));
    }

    private void OnWindowActivated()
    {
        UpdateProperties();
    }

    private void OnLicenseStatePremiumChanged(_LicenseStateEnum licenseState)
    {
        UpdateProperties();
    }

    /// <summary>
    /// With no expiration date a generic title is used. Otherwise, for example, 5 days gives the
    /// "expires in 5 days" text, 1 gives "expires today", and 0 or fewer gives the
    /// no-longer-protected text.
    /// </summary>
    private string GetTrialExpiringTitle()
    {
        var expireDate = _licenseService.PremiumTrialExpirationDate;

        if (!expireDate.HasValue)
            return string.Format(GetValue("PremiumTrialAboutToEndTitle"), _valreTec.ShortProductName);

        var trialDays = _trialService.GetPremiumTrialExpirationDays();

        return trialDays switch
        {
            > 1 => string.Format(GetValue("YourTrialExpiresInXDays"), trialDays),
            1 => GetValue("YourTrialExpiresToday"),
            _ => GetValue("YourDeviceIsNoLongerProtected"),
        };
    }

    /// <summary>
    /// Mutates and returns the same instance, adding experiment id and variant only when the user
    /// is in the test or control group; "test1" takes precedence when the test flag is set.
    /// </summary>
    private AmplitudeEventProperties AddVariantAndExperimentToEventProperties(AmplitudeEventProperties eventProperties)
    {
        if (!TrialExpiringExperimentActive
           && !SendControlTelemetryForTrialExpiringExperiment)
            return eventProperties;

        eventProperties.ExperimentId = "solsalix-13944";
        eventProperties.Variant = TrialExpiringExperimentActive ? "test1" : "control";

        return eventProperties;
    }

    /// <summary>
    /// The score argument is not read; the raised properties fetch score and state directly from
    /// the advisor service.
    /// </summary>
    private void OnAdvisorScoreUpdated(int score)
    {
        RaisePropertyChanged(nameof(TrustedAdvisorScoreDescExpired));
        RaisePropertyChanged(nameof(TrustedAdvisorScoreDescExpiring));
        RaisePropertyChanged(nameof(TrustedAdvisorScore));
        RaisePropertyChanged(nameof(TrustedAdvisorState));
    }

    /// <summary>
    /// Runs on the thread-pool task started in OnNavigatedTo. Assigning TrialSummaryReport triggers
    /// the card-state derivation and notifications before IsFetchingReport is cleared.
    /// </summary>
    private async Task LoadTrialReports()
    {
        TrialSummaryReport = await _statisticalTelemetryService.FetchTrialSummaryReportDataAsync();
        IsFetchingReport = false;

    }

    /// <summary>
    /// Critical and Bad map to the "bad" text and Fair through Excellent map to the "good" text;
    /// any other state returns an empty string.
    /// </summary>
    private string GetTrustedAdvisorScoreDescription()
    {
        return TrustedAdvisorState switch
        {
            TrustedAdvisorState.Critical or TrustedAdvisorState.Bad => GetValue("ProtectionScoreDescBad"),
            TrustedAdvisorState.Fair or TrustedAdvisorState.Good or TrustedAdvisorState.Excellent => GetValue("ProtectionScoreDescGood"),
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Uses the same state grouping as the expired description, but with encouragement texts meant
    /// for the expiring dialog.
    /// </summary>
    private string GetTrustedAdvisorScoreExpiringDescription()
    {
        return TrustedAdvisorState switch
        {
            TrustedAdvisorState.Critical or TrustedAdvisorState.Bad => GetValue("KeepImproving"),
            TrustedAdvisorState.Fair or TrustedAdvisorState.Good or TrustedAdvisorState.Excellent => GetValue("KeepItUp"),
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Blocked threats are the int sum of six per-category counters, for example 3 web plus 1
    /// malware plus 0 in the rest gives 4.
    /// </summary>
    private int CalculateThreatsBlocked() => TrialSummaryReport.WebBlocks +
                                                        TrialSummaryReport.ExploitBlocks +
                                                        TrialSummaryReport.RansomwareBlocks +
                                                        TrialSummaryReport.MalwareBlocks +
                                                        TrialSummaryReport.PumBlocks +
                                                        TrialSummaryReport.PupBlocks;
    /// <summary>
    /// Only manual and scheduled scan detections count as found threats; this total feeds only the
    /// scanner card state and the ThreatsFound text.
    /// </summary>
    private int CalculateThreatsFound() => TrialSummaryReport.ManualScanDetections + TrialSummaryReport.ScheduledScanDetections;

    #endregion private methods

    /// <summary>
    /// Description and AutomationId are computed once at construction from the key, for example
    /// "PreventsNewThreats" gives the AutomationId "labelPreventsNewThreats".
    /// </summary>
    public record TrialBenefits(string TranslationKey, object? IconStyle = null, bool AvailableInFree = false)
    {
        public string Description { get; } = GetValue(TranslationKey);
        public string AutomationId { get; } = $"label{TranslationKey}";
    }
}
