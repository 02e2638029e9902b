using System;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Models;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Dto;
/// <summary>
/// Application level context and settings
/// </summary>
public class ApplicationSettings : ICymeTroModel
{
    /// <summary>
    /// Defaults for a new settings object. WebcamMonitoringSeen, DfpMessageIndex,
    /// OmniscanDetectionsCount, RootkitScanRemoved and CountOnboardingSeenMigrated are not set here
    /// and keep false or 0. SettingId has no setter or initializer, so it is always 0 here, unlike
    /// the fixed ids of other settings models.
    /// </summary>
    public ApplicationSettings()
    {
        CountOnboardingSeen = 0;
        // Activation and deactivation dates are kept as strings, not DateTime, and start empty.
        ActivationDateTime = "";
        DeactivationDateTime = "";
        DashboardSeen = false;
        // Unlike the other dates, this one starts at the current UTC time, not DateTime.MinValue.
        PremiumLicenseStateDateTime = DateTime.UtcNow;
        EmailCollected = false;
        LastExecutedOnVersion = "";
        // DateTime.MinValue stands for "never", so any time-since check against it sees a very
        // large gap.
        LastUpdateTimestamp = DateTime.MinValue;
        // Stored as the enum member's name, so renaming that member changes the saved value.
        Theme = SettingsDisplayTheme.Legacy.ToString();
        TrialExpirationDialogLastShown = DateTime.MinValue;
        SubscriptionExpirationDialogLastShown = DateTime.MinValue;
        AutoRenewFailedDialogLastShown = DateTime.MinValue;
        MonthlySummaryDialogLastShown = DateTime.MinValue;
        HighScore = 0;
        ShowWelcomeToMb5Dialog = false;
        StartupLicenseCheck = false;
        WidenStrings = false;
        IdentitySeen = false;
        PrivacyControlsSeen = false;
        ScamGuardSeen = false;
        ScamGuardWelcomeScreenCompleted = false;
        ScamGuardUsed = false;
        ForceTrialDialogInteraction = false;
        FirstStartupCompleted = false;
        // The property and its enum share a name; on the right-hand side the name resolves to the
        // enum member.
        DFPScanCompleted = DFPScanCompleted.Unknown;
        IdentityActivateNow = DateTime.MinValue;
        UpsellAfterScanDialogLastShown = DateTime.MinValue;
        ShowUpsellAfterScanDialog = false;
        WelcomePageCompleted = false;
        PostInstallationFlowCompleted = false;
        // Omniscan progress is kept as free text; these are its starting values.
        OmniscanStatus = "Pending";
        OmniscanSection = "Start";
        WebcamMonitoring = false;
        IsAuthorized = false;
        WasVpnUsed = false;
        FreeVpnUsed = false;
        FreeVpnAware = false;
        ShowRootkitScanDisabledDialog = false;
        HadAvailableFreeVpn = false;
        // Created up front so a newly constructed instance never has a null layout.
        WindowLayout = new WindowLayout();
    }

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>
    /// The identifier.
    /// </value>
    public int SettingId { get; }

    /// <summary>
    /// Count of how many onboarding messages have been shown
    /// </summary>
    /// <value>
    /// The count onboarding seen.
    /// </value>
    public int CountOnboardingSeen { get; set; }

    /// <summary>
    /// Gets or sets the activated date time.
    /// </summary>
    /// <value>
    /// The activated date time.
    /// </value>
    public string ActivationDateTime { get; set; }

    /// <summary>
    /// Gets or sets the deactivated date time.
    /// </summary>
    /// <value>
    /// The deactivated date time.
    /// </value>
    public string DeactivationDateTime { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [dashboard seen].
    /// </summary>
    /// <value>
    /// <c>true</c> if [dashboard seen]; otherwise, <c>false</c>.
    /// </value>
    public bool DashboardSeen { get; set; }

    /// <summary>
    /// Gets or sets the license is premium.
    /// </summary>
    /// <value>
    /// The license is premium.
    /// </value>
    public DateTime PremiumLicenseStateDateTime { get; set; }

    /// <summary>
    /// Keeping track of whether the email has been collected on the renewal expired dialog or not
    /// </summary>
    public bool EmailCollected { get; set; }

    /// <summary>
    /// Gets or sets the last executed on version.
    /// </summary>
    /// <value>
    /// The last executed on version.
    /// </value>
    public string LastExecutedOnVersion { get; set; }

    /// <summary>
    /// Gets or sets the theme.
    /// </summary>
    /// <value>
    /// The theme.
    /// </value>
    public string Theme { get; set; }
    /// <summary>
    /// Gets or sets theme last updated date.
    /// </summary>
    /// <value>
    /// The last theme updated.
    /// </value>
    public DateTime LastUpdateTimestamp { get; set; }
    /// <summary>
    /// The time since the trial expiration dialog was last shown to the user
    /// </summary>
    public DateTime TrialExpirationDialogLastShown { get; set; }

    /// <summary>
    /// The time since the subscription expiration dialog was last shown to the user
    /// </summary>
    public DateTime SubscriptionExpirationDialogLastShown { get; set; }

    /// <summary>
    /// The time since the subscription Autorenew expiration dialog was last shown to the user
    /// </summary>
    public DateTime AutoRenewFailedDialogLastShown { get; set; }
    /// <summary>
    /// The time since the Monthly Summary dialog was last shown to the user.
    /// </summary>
    public DateTime MonthlySummaryDialogLastShown { get; set; }

    /// <summary>
    /// Gets or sets the high score for cyber travel game
    /// </summary>
    /// <value>
    /// The high score of the game
    /// </value>
    public int HighScore { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [show welcome to mb5 dialog].
    /// </summary>
    /// <value>
    /// <c>true</c> if [show welcome to mb5 dialog]; otherwise, <c>false</c>.
    /// </value>
    public bool ShowWelcomeToMb5Dialog { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [startup license check] is needed.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [startup license check]; otherwise, <c>false</c>.
    /// </value>
    public bool StartupLicenseCheck { get; set; } = false;

    // Used for UI layout decisions. Not synchronized at this time - so single instance for users at this time.
    public bool WidenStrings { get; set; }

    // Used to determine if Identity has been seen
    // Used to show markers for UI elements - specifically the Top Nav Menu on the Main Window
    public bool IdentitySeen { get; set; }

    // Used to determine if privacy controls has been seen
    // Used to show markers for UI elements - specifically the Top Nav Menu on the Main Window
    public bool PrivacyControlsSeen { get; set; }

    // Used to determine if the webcam monitoring has been seen
    // Used to show markers for UI elements - specifically the Top Nav Menu on the Main Window
    public bool WebcamMonitoringSeen { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [ScamGuard has been seen].
    /// </summary>
    public bool ScamGuardSeen { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether a user has completed the ScamGuard welcome flow.
    /// </summary>
    public bool ScamGuardWelcomeScreenCompleted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether a user has used ScamGuard.
    /// </summary>
    public bool ScamGuardUsed { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [force trial dialog interaction].
    /// </summary>
    /// <value>
    /// <c>true</c> if [force trial dialog interaction]; otherwise, <c>false</c>.
    /// </value>
    public bool ForceTrialDialogInteraction { get; set; }

    public bool FirstStartupCompleted { get; set; }

    public DFPScanCompleted DFPScanCompleted { get; set; }

    /// <summary>
    /// Last time the user had an option to enable identity protection.
    /// </summary>
    public DateTime IdentityActivateNow { get; set; }

    /// <summary>
    /// Like the other last-shown dates, the constructor sets this to DateTime.MinValue.
    /// </summary>
    public DateTime UpsellAfterScanDialogLastShown { get; set; }
    public bool ShowUpsellAfterScanDialog { get; set; }

    public int DfpMessageIndex { get; set; }

    public bool WelcomePageCompleted { get; set; }

    public bool PostInstallationFlowCompleted { get; set; }

    public string OmniscanStatus { get; set; }

    public string OmniscanSection { get; set; }

    public int OmniscanDetectionsCount { get; set; }

    public bool WebcamMonitoring { get; set; }

    public bool IsAuthorized { get; set; }

    public bool WasVpnUsed { get; set; }

    public bool FreeVpnUsed { get; set; }

    public bool FreeVpnAware { get; set; }

    public bool ShowRootkitScanDisabledDialog { get; set; }

    public bool HadAvailableFreeVpn { get; set; }

    public bool RootkitScanRemoved { get; set; }

    public bool CountOnboardingSeenMigrated { get; set; }

    #region Window Size and Position
    /// <summary>
    /// A JSON null here replaces the constructor's instance with null when deserialized.
    /// </summary>
    public WindowLayout WindowLayout { get; set; }

    #endregion
}
