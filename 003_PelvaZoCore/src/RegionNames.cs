/*
 * Provides the names of UI regions, grouped by comments into window, modal, dashboard card,
 * feature, tray, tools, welcome and EULA areas. Each value comes from nameof on its own identifier
 * at compile time, so MainHeaderRegion holds the text MainHeaderRegion. Member names in a class
 * are unique, so no two regions can share a value. Renaming a constant changes the string it
 * carries, and any place that spells a region as a literal instead of going through this class
 * then stops matching.
 */
namespace PelvaZo.Core;

public static class RegionNames
{
    /// <summary>
    /// As consts, these strings are copied into callers at build time, so a renamed value reaches
    /// other assemblies only after they are rebuilt.
    /// </summary>
    public const string MainWindowWelcomeRegion = nameof(MainWindowWelcomeRegion);
    public const string MainWindowFullScreenRegion = nameof(MainWindowFullScreenRegion);
    public const string MainWindowContentRegion = nameof(MainWindowContentRegion);
    public const string NavigationBarRegion = nameof(NavigationBarRegion);
    public const string MainHeaderRegion = nameof(MainHeaderRegion);

    // Modal Window Regions
    public const string MainWindowPrimaryModalRegion = nameof(MainWindowPrimaryModalRegion);
    /// <summary>
    /// The three modal regions are separate strings, so content placed under one name is not found
    /// under the others.
    /// </summary>
    public const string MainWindowSecondaryModalRegion = nameof(MainWindowSecondaryModalRegion);
    public const string MainWindowTertiaryModalRegion = nameof(MainWindowTertiaryModalRegion);

    // Dashboard Card Regions
    public const string SpotlightDashboardRegion = nameof(SpotlightDashboardRegion);
    /// <summary>
    /// The current-device and other-devices advisor regions have separate names, so each is
    /// registered and looked up under its own string.
    /// </summary>
    public const string SecurityAdvisorCurrentDeviceRegion = nameof(SecurityAdvisorCurrentDeviceRegion);
    public const string SecurityAdvisorOtherDevicesRegion = nameof(SecurityAdvisorOtherDevicesRegion);
    public const string StatisticDashboardRegion = nameof(StatisticDashboardRegion);
    public const string ScannerDashboardRegion = nameof(ScannerDashboardRegion);
    public const string DetectionHistoryDashboardRegion = nameof(DetectionHistoryDashboardRegion);
    public const string RealTimeProtectionDashboardRegion = nameof(RealTimeProtectionDashboardRegion);
    public const string VPNDashboardRegion = nameof(VPNDashboardRegion);
    public const string BrowserGuardDashboardRegion = nameof(BrowserGuardDashboardRegion);
    public const string AdvisorCardDashboardRegion = nameof(AdvisorCardDashboardRegion);
    public const string WindowsFirewallControlDashboardRegion = nameof(WindowsFirewallControlDashboardRegion);

    // Scanner Feature Regions
    public const string ScannerModalRegion = nameof(ScannerModalRegion);
    public const string EditScanModalRegion = nameof(EditScanModalRegion);
    public const string ScannerContentRegion = nameof(ScannerContentRegion);

    // Settings Feature Regions
    public const string SettingsRegion = nameof(SettingsRegion);
    /// <summary>
    /// The five anti-exploit names share the AntiExploit prefix only by convention; each value is
    /// still just its full identifier.
    /// </summary>
    public const string AntiExploitAppHardeningRegion = nameof(AntiExploitAppHardeningRegion);
    public const string AntiExploitAdvancedMemoryProtectionRegion = nameof(AntiExploitAdvancedMemoryProtectionRegion);
    public const string AntiExploitAdvancedBehaviorProtectionRegion = nameof(AntiExploitAdvancedBehaviorProtectionRegion);
    public const string AntiExploitJavaProtectionRegion = nameof(AntiExploitJavaProtectionRegion);
    public const string AntiExploitPenetrationTestingRegion = nameof(AntiExploitPenetrationTestingRegion);

    // Spotlight Feature Regions
    public const string VPNServerSelectionRegion = nameof(VPNServerSelectionRegion);

    // Advisor Feature Regions
    public const string SecurityAdvisorDetailsRegion = nameof(SecurityAdvisorDetailsRegion);
    public const string SecurityAdvisorTabContentRegion = nameof(SecurityAdvisorTabContentRegion);
    public const string DetectionHistoryContentRegion = nameof(DetectionHistoryContentRegion);
    public const string OmniscanContentRegion = nameof(OmniscanContentRegion);

    // Identity
    public const string IdentityRegion = nameof(IdentityRegion);
    public const string IdentityItemsDetailsRegion = nameof(IdentityItemsDetailsRegion);
    public const string IdentityScanResultsRegion = nameof(IdentityScanResultsRegion);

    // Notification
    public const string NotificationCenterRegion = nameof(NotificationCenterRegion);

    // Tray
    public const string ModernTrayActionsRegion = nameof(ModernTrayActionsRegion);
    public const string ModernTrayInfoRegion = nameof(ModernTrayInfoRegion);

    // Tools
    public const string ToolsContentRegion = nameof(ToolsContentRegion);
    public const string ScamGuardContentRegion = nameof(ScamGuardContentRegion);
    public const string WindowsFirewallControlContentRegion = nameof(WindowsFirewallControlContentRegion);
    public const string WindowsFirewallControlCustomizeRuleRegion = nameof(WindowsFirewallControlCustomizeRuleRegion);
    public const string PrivacyControlsContentRegion = nameof(PrivacyControlsContentRegion);

    // Welcome Flow
    public const string WelcomeFlowContentRegion = nameof(WelcomeFlowContentRegion);

    // EULA Window Regions
    public const string FreeWizardRegion = nameof(FreeWizardRegion);
    /// <summary>
    /// Although it sits under the EULA window comment, its value is only its own name, like every
    /// other member, and nothing in it ties it to a window.
    /// </summary>
    public const string MySubscriptionIrisRegion = nameof(MySubscriptionIrisRegion);
}
