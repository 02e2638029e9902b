namespace PelvaZo.Services.Enums
{
    /// <summary>
    /// Modules a customization can be looked up for; ICustomizationService.GetCustomizations takes
    /// one of these.
    /// </summary>
    public enum CustomizableModule
    {
        Dashboard,
        Identity,
        Settings,
        TrayMenu,
        Advisor,
        Header,
        Navigation,
        Notifications,
        PurchaseDialog,
        InfoTips,
        TrayIconTooltip,
        IrisMessaging,
        Activation,
        MySubscription,
        RealTimeProtectionCard,
        RealTimeProtectionPanel,
        Tutorial,
        SubscriptionExpirationDialog,
        SubscriptionExpirationNotification,
        MainNavigationBar,
        RenewLink,
        KeepProtectedDialog,
        WelcomeToFreeDialog,
        ConfigureCustomScanDialog,
        ScheduleScanDialog,
        DetectionOverview,
        ScanReport,
        OmniscanBuyNowPage,
        OtherDevicesCard,
        StatisticalTelemetryService,
        UpgradeToPremiumDialog,
        StartTrialDialog,
        VPNConnectionRules,
        VPNPanel,
        VpnCard,
        ScannerCard,
        Spotlight,
        LicenseNotifier,
        TrialExpirationDialog,
        FreeWizard,
        WelcomeToDraberiaPage,
        WelcomeStartView,
        TrialToFreeWizard,
        Omniscan,
        MonthlySummary,
        ScanResult,
        FreeVPN,
        MwacNotifications
    }
}
