/*
 * Holds two stateless static classes of string constants: AmplitudeEventNames, whose values mostly
 * read as a verb, one space and a PascalCase subject such as "Show Dashboard", and
 * AmplitudeEventPropertyStrings, whose values are mostly short camelCase tokens, "Settings: "
 * labels and one composite format string. Neither class has methods, so there is no call order to
 * keep; the classes only fix exact text. Because every member is const, its value is copied into
 * each assembly that reads it at compile time, so a changed value reaches another project only
 * when that project is rebuilt. Several values repeat or differ only by case, word order or a
 * short infix, so callers must compare whole strings exactly.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelvaZo.Core
{
    /// <summary>
    /// Values are case-sensitive: under ordinal comparison "Show Dashboard" and "show dashboard"
    /// are different strings. A new member therefore has to copy the spacing and capitalisation of
    /// its neighbours exactly. The class is static, so members are read as
    /// AmplitudeEventNames.ShowDashboard, and being const they can also serve as switch case
    /// labels.
    /// </summary>
    public static class AmplitudeEventNames
    {
        // Amplitude Exposure event
        public const string Exposure = "$exposure";

        public const string StartSOLSALIX = "Start SOLSALIX";
        public const string OpenPELVAZO = "Open PELVAZO";
        public const string ClosePELVAZO = "Close PELVAZO";
        public const string ShowMainHeader = "Show MainHeader";

        /// <summary>
        /// Within this group each Show/Close pair shares its subject word exactly; for example
        /// "Show WelcomeFree" and "Close WelcomeFree" both carry "WelcomeFree" after the first
        /// space. Splitting a value on its first space therefore gives the same subject for both
        /// events of a pair.
        /// </summary>
        public const string ShowWelcomePage = "Show WelcomePage";
        public const string CloseWelcomePage = "Close WelcomePage";
        public const string ShowWelcomePremiumTrial = "Show WelcomePremiumTrial";
        public const string CloseWelcomePremiumTrial = "Close WelcomePremiumTrial";
        public const string ShowWelcomeFree = "Show WelcomeFree";
        public const string CloseWelcomeFree = "Close WelcomeFree";
        public const string ShowKeepProtected = "Show KeepProtected";
        public const string CloseKeepProtected = "Close KeepProtected";

        /// <summary>
        /// The subject words here are joined, not spaced: splitting "Show OmniscanResults" on its
        /// first space yields the verb "Show" and the subject "OmniscanResults", not "Omniscan".
        /// Grouping by exact subject therefore separates results, recommendations and sell screens
        /// from the scan itself.
        /// </summary>
        public const string ShowOmniscan = "Show Omniscan";
        public const string StartOmniscan = "Start Omniscan";
        public const string CompleteOmniscan = "Complete Omniscan";
        public const string CloseOmniscan = "Close Omniscan";
        public const string ShowOmniscanResults = "Show OmniscanResults";
        public const string ShowOmniscanRecommendations = "Show OmniscanRecommendations";
        public const string ShowOmniscanSell = "Show OmniscanSell";
        /// <summary>
        /// "Update OmniscanProgress" uses the Update verb, unlike the Start, Complete and Fail
        /// lifecycle values next to it.
        /// </summary>
        public const string UpdateOmniscanProgress = "Update OmniscanProgress";
        public const string FailOmniscan = "Fail Omniscan";
        
        public const string ShowDashboardTutorial = "Show DashboardTutorial";
        public const string CloseDashboardTutorial = "Close DashboardTutorial";

        /// <summary>
        /// No "Close Dashboard" value exists in this class; the only Close value mentioning the
        /// dashboard is "Close DashboardTutorial".
        /// </summary>
        public const string ShowDashboard = "Show Dashboard";

        public const string ShowIdentity = "Show Identity";
        public const string CloseIdentity = "Close Identity";        
        /// <summary>
        /// The verification flow reports failures and code sends under the subject "VerifyEmail",
        /// not "DFPVerification". Grouping values by a "DFP" subject prefix therefore picks up the
        /// two Start values and the DFPScan ones but misses "Fail VerifyEmail" and "Send
        /// VerifyEmailCode".
        /// </summary>
        public const string StartDFPVerification = "Start DFPVerification";
        public const string FailVerifyEmail = "Fail VerifyEmail";
        public const string SendVerifyEmailCode = "Send VerifyEmailCode";
        public const string StartDFPScan = "Start DFPScan";
        public const string FailDFPScan = "Fail DFPScan";
        public const string CancelDFPScan = "Cancel DFPScan";
        public const string ShowDFPScanReport = "Show DFPScanReport";
        public const string CloseDFPScanReport = "Close DFPScanReport";

        public const string ShowSettings = "Show Settings";
        public const string CloseSettings = "Close Settings";

        /// <summary>
        /// Every screen in this block has a Show/Close pair with the same subject, for example
        /// "Show ScanReports" and "Close ScanReports".
        /// </summary>
        public const string ShowScanSelect = "Show ScanSelect";
        public const string CloseScanSelect = "Close ScanSelect";
        public const string ShowScanProgress = "Show ScanProgress";
        public const string CloseScanProgress = "Close ScanProgress";
        public const string ShowScanSummary = "Show ScanSummary";
        public const string CloseScanSummary = "Close ScanSummary";
        public const string ShowScanThreats = "Show ScanThreats";
        public const string CloseScanThreats = "Close ScanThreats";
        public const string ShowScanScheduler = "Show ScanScheduler";
        public const string CloseScanScheduler = "Close ScanScheduler";
        public const string ShowScanReports = "Show ScanReports";
        public const string CloseScanReports = "Close ScanReports";
        public const string UpdateScanScheduler = "Update ScanScheduler";
        /// <summary>
        /// The subject "DetectionHistoryList" differs from "DetectionHistory" used by the
        /// Show/Close pair below, so an exact subject match on "DetectionHistory" does not include
        /// this update.
        /// </summary>
        public const string UpdateDetectionHistoryList = "Update DetectionHistoryList";

        public const string ShowDetectionHistory = "Show DetectionHistory";
        public const string CloseDetectionHistory = "Close DetectionHistory";
        public const string ShowQuarantinedItems = "Show QuarantinedItems";
        public const string CloseQuarantinedItems = "Close QuarantinedItems";
        /// <summary>
        /// The subject "AllowList" also appears in "Update AllowList" and "Fail AllowList" in the
        /// outgoing connection region, so filtering on that subject gathers all four values.
        /// </summary>
        public const string ShowAllowList = "Show AllowList";
        public const string CloseAllowList = "Close AllowList";
        public const string ShowDetectionOverview = "Show DetectionOverview";
        public const string CloseDetectionOverview = "Close DetectionOverview";

        public const string ShowTrustedAdvisor = "Show TrustedAdvisor";
        public const string CloseTrustedAdvisor = "Close TrustedAdvisor";
        public const string ShowTrustedAdvisorOtherDevices = "Show TrustedAdvisorOtherDevices";
        public const string CloseTrustedAdvisorOtherDevices = "Close TrustedAdvisorOtherDevices";
        public const string UpdateTrustedAdvisor = "Update TrustedAdvisor";
        /// <summary>
        /// "Update TrustedAdvisor" is a prefix of "Update TrustedAdvisorStates", so a StartsWith
        /// test on the first value also matches the second; only exact comparison keeps them apart.
        /// </summary>
        public const string UpdateTrustedAdvisorStates = "Update TrustedAdvisorStates";
        public const string StartNewRecommendations = "Start NewRecommendations";

        public const string ShowRealTimeProtection = "Show RealTimeProtection";
        public const string CloseRealTimeProtection = "Close RealTimeProtection";

        public const string ShowNotificationCenter = "Show NotificationCenter";
        public const string CloseNotificationCenter = "Close NotificationCenter";

        public const string ShowWhatsNewHistory = "Show WhatsNewHistory";
        public const string CloseWhatsNewHistory = "Close WhatsNewHistory";
        public const string ShowNotificationsHistory = "Show NotificationsHistory";
        public const string CloseNotificationsHistory = "Close NotificationsHistory";

        public const string ShowHelp = "Show Help";
        public const string CloseHelp = "Close Help";
       
        public const string ShowMySubscription = "Show MySubscription";
        public const string CloseMySubscription = "Close MySubscription";
        public const string ShowMySubscriptionPurchaseBanner = "Show MySubscriptionPurchaseBanner";
        public const string ShowMySubscriptionUpgradeBanner = "Show MySubscriptionUpgradeBanner";
        /// <summary>
        /// This value puts its verb last, so splitting "AuthorizationStatus Changed" on the first
        /// space gives "AuthorizationStatus" as the first word instead of a verb.
        /// </summary>
        public const string AuthorizationStatusChanged = "AuthorizationStatus Changed";
        public const string ActivateProduct = "Activate Product";
        public const string DeactivateProduct = "Deactivate Product";
        public const string FailActivation = "Fail Activation";
        public const string LaunchCart = "Launch Cart";
        public const string LaunchMyAccount = "Launch MyAccount";
       
        /// <summary>
        /// The failure value joins verb and noun into one subject, "Fail StartTrial", rather than
        /// reusing the "Trial" subject of the other members in this block.
        /// </summary>
        public const string StartTrial = "Start Trial";
        public const string FailStartTrial = "Fail StartTrial";
        public const string ActivateTrial = "Activate Trial";
        public const string EndTrial = "End Trial";
        public const string ConfirmTrialExpired = "Confirm TrialExpired";

        /// <summary>
        /// These three values use the bare subject "Scan". A substring test for "Scan" would also
        /// match "Start Omniscan", "Start DFPScan", "Start TrustedAdvisorScan" and many screen
        /// names, so exact comparison is needed.
        /// </summary>
        public const string StartScan = "Start Scan";
        public const string CancelScan = "Cancel Scan";
        public const string CompleteScan = "Complete Scan";

        public const string StartTrustedAdvisorScan = "Start TrustedAdvisorScan";
        public const string CompleteTrustedAdvisorScan = "Complete TrustedAdvisorScan";

        public const string ShowNotification = "Show Notification";
        public const string TriggerNotification = "Trigger Notification";
        public const string CloseNotification = "Close Notification";
        /// <summary>
        /// This value has no space, so it does not split into verb and subject. It also starts with
        /// "MWACBlocked", which is the full value of
        /// AmplitudeEventPropertyStrings.MwacBlockedNotification; a StartsWith("MWACBlocked") test
        /// matches both.
        /// </summary>
        public const string MwacBlockedDetected = "MWACBlockedDetected";

        public const string ShowInAppDialog = "Show InAppDialog";
        public const string CloseInAppDialog = "Close InAppDialog";

        public const string LaunchPage = "Launch Page";
        /// <summary>
        /// The stored text is "Launch KBA", so searching values for the words of the member name
        /// finds nothing.
        /// </summary>
        public const string LaunchKnowledgeBaseArticle = "Launch KBA";
        public const string LaunchBlog = "Launch Blog";

        public const string LaunchUpgrade = "Launch Upgrade";
        public const string LaunchFlappyBytes = "Launch FlappyBytes";

        /// <summary>
        /// "VPN" is cased three ways across the event values: "Show BuyVpn", "Show VPNCard" and
        /// "Show FreeVPN". A case-sensitive search on one spelling misses the others.
        /// </summary>
        public const string ShowBuyVpn = "Show BuyVpn";
        public const string ShowVpnCard = "Show VPNCard";

        /// <summary>
        /// The two tray values differ in shape: "ClickedTrayMenu" has no space and a past-tense
        /// verb, while "Open TrayMenu" follows the verb-space-subject form.
        /// </summary>
        public const string ClickedTrayMenu = "ClickedTrayMenu";
        public const string OpenTrayMenu = "Open TrayMenu";

        public const string SubmitPersonalEmail = "Submit PersonalEmail";        

        // Settings
        public const string UpdateSettings = "Update Settings";

        // System Tweaks
        public const string RemoteDesktopPograms = "Remote Desktop Programs";

        public const string ShowTools = "Show Tools";

        public const string CreateRestorePoint = "Create RestorePoint";

        public const string ShowSystemTweaks = "Show SystemTweaks";
        /// <summary>
        /// The subject is singular here ("SystemTweak") but plural in "Show SystemTweaks". The same
        /// applies to the StartupApplication values below, so subject matching must account for the
        /// trailing "s".
        /// </summary>
        public const string ApplySystemTweak = "Apply SystemTweak";

        public const string ShowStartupApplications = "Show StartupApplications";
        public const string EnableStartupApplication = "Enable StartupApplication";
        public const string DisableStartupApplication = "Disable StartupApplication";

        public const string ShowFileShredder = "Show FileShredder";
        /// <summary>
        /// Start, Complete and Fail share the subject "Shred", while the screen uses
        /// "FileShredder". The notification tokens "fileShreddingCompleted",
        /// "fileShreddingInterrupted" and "fileShreddingCompletedWithErrors" live in
        /// AmplitudeEventPropertyStrings.
        /// </summary>
        public const string StartShred = "Start Shred";
        public const string CompleteShred = "Complete Shred";
        public const string FailShred = "Fail Shred";

        #region Outgoing Connection Protection

        // End user events
        public const string ShowWFCOverview = "Show WFCOverview";
        public const string ShowWFCLogs = "Show WFCLogs";
        public const string ShowWFCRules = "Show WFCRules";
        /// <summary>
        /// One Close value, "Close WFC", follows the three Show values for Overview, Logs and
        /// Rules, so the close event's name does not say which of them was open.
        /// </summary>
        public const string CloseWFC = "Close WFC";
        public const string UpdateWFCProfile = "Update WFCProfile";
        
        public const string LaunchWFCShortcut = "Launch WFCShortcut";

        /// <summary>
        /// "Update WFCLogs" and "Show WFCLogs" share the subject "WFCLogs" and differ only by verb.
        /// </summary>
        public const string UpdateWFCLogs = "Update WFCLogs";

        // WFC Rules
        public const string CreateWFCRule = "Create WFCRule";

        // Program Allow List
        public const string UpdateAllowList = "Update AllowList";
        public const string FailAllowList = "Fail AllowList";

        #endregion

        #region System Spotlight

        public const string ShowSpotlight = "Show Spotlight";
        public const string CloseSpotlight = "Close Spotlight";

        #endregion

        #region Privacy Controls

        public const string ShowPrivacyControls = "Show PrivacyControls";
        public const string UpdateWindowsPrivacySettings = "Update WindowsPrivacySettings";
        /// <summary>
        /// Three distinct strings refer to the same words: "Update RemoteDesktopPrograms" here,
        /// RemoteDesktopPograms "Remote Desktop Programs" with spaces and no verb, and
        /// AmplitudeEventPropertyStrings.RemoteDesktopPrograms "remoteDesktopPrograms". They are
        /// not interchangeable under exact comparison.
        /// </summary>
        public const string UpdateRemoteDesktopPrograms = "Update RemoteDesktopPrograms";

        #endregion

        #region License

        public const string ShowFreeWizard = "Show FreeWizard";
        public const string CloseFreeWizard = "Close FreeWizard";

        #endregion

        #region ScamGuard

        public const string ShowScamGuardWelcome = "Show ScamGuardWelcome";
        /// <summary>
        /// "Show ScamGuard" is a prefix of "Show ScamGuardWelcome", so a StartsWith test on it also
        /// matches the welcome screen.
        /// </summary>
        public const string ShowScamGuard = "Show ScamGuard";
        public const string SubmitScamGuardMessage = "Submit ScamGuardMessage";
        public const string SubmitReferenceReportConfirmation = "Submit ReferenceReportConfirmation";

        // Server responses
        public const string ReceivedScamGuardResult = "Received ScamGuardResult";

        // Errors
        public const string FailScamGuardMessage = "Fail ScamGuardMessage";

        #endregion

        #region Misc

        /// <summary>
        /// The stored text names "SeatsVolume", not the member's "LicenseVolume", and puts the verb
        /// last like "AuthorizationStatus Changed".
        /// </summary>
        public const string LicenseVolumeChanged = "SeatsVolume Changed";
        public const string UpdateDefaultSubscriptionInfo = "Update DefaultSubscriptionInfo";

        #endregion

        #region Notification

        public const string ClickIcon = "Click Icon";

        #endregion

        #region Protection Notifications

        public const string UpdateProtectionNotifications = "Update ProtectionNotifications";

        #endregion

        #region MBVPN

        public const string ShowFreeVPN = "Show FreeVPN";

        #endregion
    }

    /// <summary>
    /// Most values here are lower camelCase tokens, but the class mixes styles: upper-case
    /// abbreviations such as "RTPBlocked", capitalised words such as "Enable" and "Begin",
    /// snake_case sources, "Settings: " labels, "N/A" and "MISSING". Values must therefore be
    /// matched by exact text, not by a casing rule.
    /// </summary>
    public static class AmplitudeEventPropertyStrings
    {
        public const string ScanTriggerManual = "manual";

        public const string ScanTypeQuick = "quick";
        public const string ScanTypeThreat = "threat";
        
        public const string ScanTypeCustom = "custom";
        /// <summary>
        /// The value is "deep", without the "Scan" of the member name; the other scan types are
        /// equally bare ("quick", "threat", "custom").
        /// </summary>
        public const string ScanTypeDeepScan = "deep";

        public const string ScanCompleteNotification = "scanComplete";
        public const string ScanReminderNotification = "scanReminder";
        public const string TrialExpiredNotification = "trialExpired";        
        /// <summary>
        /// Formatting fills the {0} slot, for example string.Format(value, 3) gives
        /// "trialExpiringIn3Days". Formatting with 1 gives "trialExpiringIn1Days", which is not the
        /// hourly value on the next line. Used unformatted, the literal "{0}" stays in the text,
        /// and string.Format with no argument throws FormatException.
        /// </summary>
        public const string TrialExpiringInXDaysNotification = "trialExpiringIn{0}Days"; // Format is a bit different from the other notification for logging purposes
        public const string TrialExpiringInOneHourNotification = "trialExpiringIn1Hour";
        /// <summary>
        /// The two expired values differ only by "Yes" versus "No" in the middle; the expiring case
        /// below has only the "No" form.
        /// </summary>
        public const string SubscriptionExpiredNotificationAutoRenewEnabled = "subscriptionExpiredARYesDay";
        public const string SubscriptionExpiredNotificationAutoRenewDisabled = "subscriptionExpiredARNoDay";
        public const string SubscriptionExpiringNotificationAutoRenewDisabled = "subscriptionExpiringARNoDay";
        public const string ScanDownloadsNotification = "scanDownloads";
        /// <summary>
        /// "trustedAdvisor" is also the value of TrustedAdvisorSource. Equal constants cannot be
        /// told apart once the string is passed on, so a received "trustedAdvisor" may have come
        /// from either member.
        /// </summary>
        public const string TrustedAdvisorNotification = "trustedAdvisor";
        public const string RtpBlockedNotification = "RTPBlocked";
        /// <summary>
        /// "RTPBlockAMSINoActReq" and "RTPBlockAMSIActReq" (GeneralBlockedAmsiNotification) share
        /// the prefix "RTPBlockAMSI" and both contain "ActReq"; only an exact comparison separates
        /// them.
        /// </summary>
        public const string RtpBlockedAmsiNotification = "RTPBlockAMSINoActReq";
        public const string ArwBlockedNotification = "ARWBlocked";
        public const string AeBlockedNotification = "AEBlocked";
        /// <summary>
        /// "MWACBlocked" is a prefix of both Level1 and Level2 values below, so
        /// StartsWith("MWACBlocked") matches all three.
        /// </summary>
        public const string MwacBlockedNotification = "MWACBlocked";
        public const string MwacBlockedLevel1Notification = "MWACBlockedLevel1";
        public const string MwacBlockedLevel2Notification = "MWACBlockedLevel2";
        public const string RdpBlockedNotification = "RDPBlocked";
        public const string GeneralBlockedNotification = "generalBlocked";
        /// <summary>
        /// Despite the "General" member name, this value starts with "RTPBlock" like the AMSI value
        /// above, not with "generalBlocked".
        /// </summary>
        public const string GeneralBlockedAmsiNotification = "RTPBlockAMSIActReq";
        /// <summary>
        /// "VDBlockedNoActReq" and "VDBlockedActReq" differ only by the "No" infix, so
        /// Contains("ActReq") is true for both.
        /// </summary>
        public const string BlockedDriverNotification = "VDBlockedNoActReq";
        public const string ActionPrompedBlockedDriverNotification = "VDBlockedActReq";
        public const string RebootNotification = "reboot";
        public const string SupportToolNotification = "supportTool";
        public const string ProtectionDisabledNotification = "protectionDisabled";
        public const string UpdateNotification = "update";
        /// <summary>
        /// The value "trialAvailable" is shared with TrialEligible further down, so the two members
        /// yield identical text.
        /// </summary>
        public const string TrialResetNotification = "trialAvailable";
        public const string WelcomeToMb5Notification = "welcomeToMB5Notification";
        public const string WhatsNewNotification = "whatsNew";
        public const string AutoRenewalFailed = "paymentFailureActReq";
        /// <summary>
        /// "fileShreddingCompleted" is a prefix of "fileShreddingCompletedWithErrors", so a
        /// StartsWith test on the completed value also matches the error case.
        /// </summary>
        public const string FileShreddingCompleted = "fileShreddingCompleted";
        public const string FileShreddingInterrupted = "fileShreddingInterrupted";
        public const string FileShreddingCompletedWithErrors = "fileShreddingCompletedWithErrors";
        public const string OutgoingConnectionBlockedNotification = "WFCBlocked";
        public const string WebcamAccessNotification = "webcamAccessDetected";
        public const string MonthlySummaryNotification = "monthlySummary";
        /// <summary>
        /// The over and almost-over values both end with "OverFreeVPN", so an EndsWith test cannot
        /// tell them apart; neither value is a prefix of the other.
        /// </summary>
        public const string FreeVPNBandwidthOver = "bandwidthOverFreeVPN";
        public const string FreeVPNBandwidthAlmostOver = "bandwidthAlmostOverFreeVPN";
        public const string FreeVPNBandwidthRestored = "bandwidthRestoredFreeVPN";


        // -- Event types ----
        public const string TypeProduct = "product";
        /// <summary>
        /// The type token is lowercase "iris", while the Iris source values further down start with
        /// a capital "Iris".
        /// </summary>
        public const string TypeIris = "iris";
        public const string TypeCard = "card";
        public const string TypeIssue = "issue";

        // --- Launch Page Types ---
        public const string LaunchPageTypeUpgrade = "upgrade";
        public const string LaunchPageTypeRenew = "renew";
        public const string LaunchPageTypeAdditionalSeats = "additionalSeats";
        public const string LaunchPageTypeGeneric = "generic";

        // --- Category Names ---
        public const string CategoryEngagement = "engagement";
        /// <summary>
        /// Category tokens are plain lowercase words, distinct from the launch page types above
        /// even where the themes overlap ("purchase" versus "upgrade").
        /// </summary>
        public const string CategoryPurchase = "purchase";
        public const string CategorySupport = "support";
        public const string CategoryRetention = "retention";

        //--- Source ---
        public const string SourceCta1Clicked = "cta1_clicked";
        /// <summary>
        /// These source values use snake_case ("cta1_clicked", "auto_dismiss"), unlike the
        /// camelCase tokens in the rest of the class.
        /// </summary>
        public const string SourceCta2Clicked = "cta2_clicked";
        public const string SourceCta3Clicked = "cta3_clicked";
        public const string SourceCloseClicked = "close_clicked";
        public const string SourceAutoDismiss = "auto_dismiss";

        /// <summary>
        /// These values are PascalCase and equal to their member names, unlike most tokens here.
        /// </summary>
        public const string IrisScanSummaryDrawer = "IrisScanSummaryDrawer";
        public const string IrisNotification = "IrisNotification";
        public const string IrisMySubscriptionUpsellBanner = "IrisMySubscriptionUpsellBanner";
        public const string IrisTrialExpiringNotification = "IrisTrialExpiringNotification";


        /// <summary>
        /// TrustedAdvisorSource has the same text as TrustedAdvisorNotification; the other two
        /// sources add a "notification" or "card" prefix to keep them distinct.
        /// </summary>
        public const string TrustedAdvisorSource = "trustedAdvisor";
        public const string TrustedAdvisorNotificationSource = "notificationTrustedAdvisor";
        public const string TrustedAdvisorCardSource = "cardTrustedAdvisor";

        public const string Ignored = "ignored";
        public const string Restored = "restored";
        public const string Resolved = "resolved";
        public const string Problem = "problem";
        public const string Upsell = "upsell";
        public const string Expanded = "expanded";
        public const string Suggestion = "suggestion";

        /// <summary>
        /// Both flow sources start with "flow", so that prefix groups them.
        /// </summary>
        public const string IdentityFlowSource = "flowDFPScan";
        public const string OmniscanFlowSource = "flowOmniscan";

        /// <summary>
        /// This value follows the "notification" + subject shape of "notificationTrustedAdvisor"
        /// but keeps the upper-case "RTP".
        /// </summary>
        public const string RtpBlockedNotificationTrialLaunchCartSource = "notificationRTPBlocked";
        
        public const string ActivationSourceDeepLink = "deepLink";

        /// <summary>
        /// Lowercase state tokens; "Background" is a whole-word match, distinct from the "Settings:
        /// WindowsStartupLaunchBackground" label below.
        /// </summary>
        public const string Background = "background";
        public const string Foreground = "foreground";
        public const string Initial = "initial";

        /// <summary>
        /// Every label in this block is "Settings: " followed by the member name without its
        /// "Settings" prefix, except SettingsWhatsNewNotification and SettingsNotificationFirewall,
        /// whose texts are "NotificationWhatsNew" and "NotificationWFCBlocked".
        /// </summary>
        public const string SettingsThreatIntelligence = "Settings: ThreatIntelligence";
        public const string SettingsThreatIntelligencePeriod = "Settings: ThreatIntelligencePeriod";
        public const string SettingsAutoUpdate = "Settings: AutoUpdate";
        public const string SettingsWindowsStartupLaunchBackground = "Settings: WindowsStartupLaunchBackground";
        public const string SettingsStartupRtpDelay = "Settings: StartupRtpDelay";
        public const string SettingsSelfProtectionModule = "Settings: SelfProtectionModule";
        public const string SettingsSelfProtectionModuleEarlyStart = "Settings: SelfProtectionModuleEarlyStart";
        public const string SettingsRegisterWindowsSecurityCenter = "Settings: RegisterWindowsSecurityCenter";
        public const string SettingsDisplayTheme = "Settings: DisplayTheme";
        public const string SettingsEnhancedLogging = "Settings: EnhancedLogging";
        public const string SettingsBetaUpdates = "Settings: BetaUpdates";
        public const string SettingsThreatStatisticsAndUsageTelemetry = "Settings: ThreatStatisticsAndUsageTelemetry";
        public const string SettingsProxyServer = "Settings: ProxyServer";
        public const string SettingsLanguage = "Settings: Language";
        public const string SettingsScanForRootkits = "Settings: ScanForRootkits";
        public const string SettingsScanArchives = "Settings: ScanArchives";
        public const string SettingsScanAIDetections = "Settings: ScanAIDetections";
        public const string SettingsScanManualPerformance = "Settings: ScanManualPerformance";
        public const string SettingsScanFromContextMenu = "Settings: ScanFromContextMenu";
        public const string SettingsScanDetectionsPups = "Settings: ScanDetectionsPups";
        public const string SettingsScanDetectionsPums = "Settings: ScanDetectionsPums";
        public const string SettingsRtpWebProtection = "Settings: RtpWebProtection";
        public const string SettingsRtpMalwareAndPupProtection = "Settings: RtpMalwareAndPupProtection";
        public const string SettingsRtpAdvancedProtection = "Settings: RtpAdvancedProtection";
        public const string SettingsRtpRansomwareProtection = "Settings: RtpRansomwareProtection";
        public const string SettingsRtpExploitProtection = "Settings: RtpExploitProtection";
        public const string SettingsRtpBlockMaliciousAttachments = "Settings: RtpBlockMaliciousAttachments";        
        public const string SettingsRtpAutoQuarantine = "Settings: RtpAutoQuarantine";
        public const string SettingsRtpAutoUnquarantineFalsePositive = "Settings: RtpAutoUnquarantineFalsePositive";
        public const string SettingsRtpBruteForceProtection = "Settings: RtpBruteForceProtection";
        public const string SettingsRtpTamperProtection = "Settings: RtpTamperProtection";
        public const string SettingsNotificationMonthlySecuritySummary = "Settings: NotificationMonthlySecuritySummary";
        public const string SettingsNotificationRTPOff = "Settings: NotificationRTPOff";
        public const string SettingsNotificationPopUps = "Settings: NotificationPopUps";
        public const string SettingsNotificationCloseAfter = "Settings: NotificationCloseAfter";
        public const string SettingsNotificationScanHasNotRun = "Settings: NotificationScanHasNotRun";
        public const string SettingsNotificationScanReminderDays = "Settings: NotificationScanReminderDays";
        public const string SettingsNotificationScanReminderDownloads = "Settings: NotificationScanReminderDownloads";
        public const string SettingsNotificationScanNewFilesDownloadsRemindMeIn = "Settings: NotificationScanNewFilesDownloadsRemindMeIn";
        public const string SettingsNotificationScanCompleteNoThreats = "Settings: NotificationScanCompleteNoThreats";
        public const string SettingsNotificationPlayMode = "Settings: NotificationPlayMode";
        public const string SettingsNotificationPromotionalMessages = "Settings: NotificationPromotionalMessages";
        public const string SettingsNotificationAdvisor = "Settings: NotificationAdvisor";
        /// <summary>
        /// Word order is swapped relative to the member name: the text reads
        /// "NotificationWhatsNew".
        /// </summary>
        public const string SettingsWhatsNewNotification = "Settings: NotificationWhatsNew";
        public const string SettingsNotificationMWACThreatBlocked = "Settings: NotificationMWACThreatBlocked";
        public const string SettingsNotificationMWACSuppressApp = "Settings: NotificationMWACSuppressApp";
        public const string SettingsNotificationRTPAutoQuarantined = "Settings: NotificationRTPAutoQuarantined";
        public const string SettingsNotificationARWAutoQuarantined = "Settings: NotificationARWAutoQuarantined";
        public const string SettingsNotificationAEThreatBlocked = "Settings: NotificationAEThreatBlocked";
        public const string SettingsNotificationVPN = "Settings: NotificationVPN";
        /// <summary>
        /// The text uses "NotificationWFCBlocked", matching the notification token "WFCBlocked",
        /// not the member's "Firewall".
        /// </summary>
        public const string SettingsNotificationFirewall = "Settings: NotificationWFCBlocked";
        public const string SettingsNotificationWebcamAccess = "Settings: NotificationWebcamAccess";
        /// <summary>
        /// This sits among the settings labels but has no "Settings: " prefix; it is the literal
        /// "N/A".
        /// </summary>
        public const string NonApplicableValue = "N/A";

        // ScanScheduler property values
        public const string PrioritizeScans = "prioritizeScans";
        public const string PrioritizeSystem = "prioritizeSystem";

        // ProtectionStatus property values
        public const string LicenseStateChanged = "LicenseStateChanged";

        /// <summary>
        /// These actions are capitalised. "Disable" is a prefix of "DisableAll", so only exact
        /// comparison separates them. The lowercase actions below form a separate set.
        /// </summary>
        public const string ActionEnable = "Enable";
        public const string ActionDisable = "Disable";
        public const string ActionDisableAll = "DisableAll";

        public const string ActionAdd = "add";
        public const string ActionDelete = "delete";
        public const string ActionEdit = "edit";
        public const string ActionPause = "pause";
        public const string ActionResume = "resume";

        /// <summary>
        /// Casing varies within this group: "URL" is upper case while "ipAddress" and "app" are
        /// camelCase.
        /// </summary>
        public const string URL = "URL";
        public const string IPAddress = "ipAddress";
        public const string App = "app";

        public const string LowFiltering = "lowFiltering";
        public const string MediumFiltering = "mediumFiltering";
        public const string HighFiltering = "highFiltering";
        public const string NoFiltering = "noFiltering";

        /// <summary>
        /// "all" and "both" are separate tokens alongside "inbound" and "outbound", so a direction
        /// value can take any of four texts.
        /// </summary>
        public const string All = "all";
        public const string Inbound = "inbound";
        public const string Outbound = "outbound";
        public const string Both = "both";

        public const string Allow = "allow";
        public const string Block = "block";

        public const string Standard = "standard";
        public const string Advanced = "advanced";

        public const string Backup = "backup";
        public const string Restore = "restore";

        public const string Json = "json";
        /// <summary>
        /// These values do not echo their member names: OmniscanSkipped is "startOmniscan", NoScan
        /// is "scan", and TrialEligible repeats "trialAvailable" from TrialResetNotification.
        /// </summary>
        public const string OmniscanSkipped = "startOmniscan";
        public const string NoScan = "scan";
        public const string TrialEligible = "trialAvailable";
        public const string AdvisorScoreFair = "trustedAdvisorScoreFair";
        public const string AdvisorScoreGood = "trustedAdvisorScoreGood";
        public const string GiveFeedback = "feedback";

        /// <summary>
        /// "scanScheduler" is camelCase and differs from the event subject "ScanScheduler" in "Show
        /// ScanScheduler".
        /// </summary>
        public const string ScheduleScan = "scanScheduler";
        public const string NotificationsSettings = "settingsNotification";

        /// <summary>
        /// The fallback text is the hyphenated "no-op".
        /// </summary>
        public const string SpotlightFallback = "no-op";
        public const string SpotlightPrioritizedItem = "priority";
        public const string SpotlightIdleItem = "idle";

        /// <summary>
        /// "remoteDesktopPrograms" is distinct from both "Remote Desktop Programs" and "Update
        /// RemoteDesktopPrograms" in the event class.
        /// </summary>
        public const string WindowsPrivacySettings = "windowsPrivacySettings";
        public const string RemoteDesktopPrograms = "remoteDesktopPrograms";
        public const string WebcamMonitoring = "webcamMonitoring";

        /// <summary>
        /// Begin and Step each exist in a capitalised and a lowercase form, which are different
        /// strings under ordinal comparison; the member picks the casing.
        /// </summary>
        public const string Begin = "Begin";
        public const string BeginLowerCase = "begin";

        public const string Step = "Step";
        public const string StepLowerCase = "step";

        /// <summary>
        /// "FreeMonthlyScan" is PascalCase and longer than the member name; the two tokens after it
        /// are camelCase.
        /// </summary>
        public const string MonthlyScan = "FreeMonthlyScan";
        public const string Interrupted = "interrupted";
        public const string CompleteWithErrors = "completeWithErrors";

        public const string NoEmail = "noEmail";
        /// <summary>
        /// "breachesFound" and "noBreaches" use different word orders, so neither is a prefix or
        /// suffix of the other.
        /// </summary>
        public const string BreachesFound = "breachesFound";
        public const string NoBreaches = "noBreaches";
        public const string Error = "error";

        public const string  Authorized = "authorized";
        /// <summary>
        /// "MISSING" is entirely upper case, unlike "authorized" just above it.
        /// </summary>
        public const string  Missing = "MISSING";

    }
}
