namespace PelvaZo.Services.Enums
{
    /// <summary>
    /// None is 0 and means no customization; the other members have implicit values, so new ones
    /// belong at the end.
    /// </summary>
    public enum CustomizationType
    {
        None,
        ReplaceVpnCardWithBlog,
        HideIdentity,
        HideIdentityScan,
        HideVpnSettings,
        HideVpnFromTray,
        HideVpnFromTutorial,
        OverrideEntitlementForTeams,
        ForcedKeyActivation,
        ShowDeviceAlertsSettings,
        UseTeamsStringsForTrialNotifications,
        UseTeamsStringsForPurchaseDialog,
        UseTeamsStringsForInfoTips,
        UseTeamsStringsForTrayIconTooltip,
        UseTeamsStringsForTrialActivation,
        UseTeamsStringsForMySubscription,
        ExcludeFromIrisMessaging,
        UseAolSubscriptionKba,
        DontShowTrialResetNotifications,
        ShowLockBadgeForRealTimeProtectionCardForTeams,
        HideRenewButtonForHeader,
        HideRenewButtonForMySubscription,
        HideRenewButtonForSubscriptionExpirationDialog,
        HideRenewButtonForSubscriptionExpirationNotification,
        HideClaimTrialButtonForMainNavigationBar,
        RenewLinkForAOL,
        DontShowTrialLcmNotifications,
        SendControlTelemetryForTrialLcmNotifications,
        ShowKeyOnMySubscriptionPage,
        HideAccountCard,
        HideOmniscanFlow,
        ShowTeamsFeaturesForKeepProtected,
        ShowTeamsFeaturesForWelcomeToFree,
        HideScanForRootkitsFromCustomScan,
        HideScanForRootkitsFromScheduledScan,
        HideAEFromSettings,
        HideAEFromAdvisor,
        HideAEFromDetectionOverview,
        HideAEFromRTPPanel,
        HideAEFromRTPCard,
        HideAEFromTrayMenu,
        DisableAEDisabledNotification,
        HideTunnelDriverVPNSetting,
        HideScanForRootkitsFromScanReport,
        EnabledStatisticalTelemetryCollection,
        HideToolsFeature,
        DisableBypassVPNTab,
        ShowVPNUpsellForTeams,
        HideClaimTrialFromSpotlight,
        TurnOffVpnOnlyTrayMenu,
        ShowFreeWizard,
        ShowEmailCollectionFieldForTeams,
        HideScamGuardFeature,
        ShowActivationWelcome,
        HideSecondaryActivateSubscriptionAction,
        /// <summary>
        /// Experiment members usually come in pairs: one enables the treatment and the
        /// SendControlTelemetry one marks the control group.
        /// </summary>
        ChangeVpnDisconnectedMessageExperiment,
        SendControlTelemetryForChangeVpnDisconnectedMessageExperiment,
        HideUpsellCard,
        ShowUpsellCardGeneralUpgrade,
        DisableMonthlySummary,
        DisableMonthlySummaryNotification,
        EnableTutorialAutoLaunchExperiment,
        SendControlTelemetryForTutorialAutoLaunchExperiment,
        HideTutorialExperiment,
        HideScannerDigitalFootprintCard,
        EnableOmniscanUpsellCtaExperiment,
        SendControlTelemetryForOmniscanUpsellCtaExperiment,
        EnableLicenseExpirationNotificationExperiment,
        SendControlTelemetryForLicenseExpirationNotificationExperiment,
        HidePlanDetails,
        EnableOnboardingRedesignExperiment,
        SendControlTelemetryForOnboardingRedesignExperiment,
        EnableHeaderCTAButtonExperiment,
        SendControlTelemetryForHeaderCTAButtonExperiment,
        /// <summary>
        /// EnableFreeVPN has no SendControlTelemetry partner, unlike the experiment entries around
        /// it.
        /// </summary>
        EnableFreeVPN,
        ShowTrialExpiringDialogExperiment,
        SendControlTelemetryForTrialExpiringDialogExperiment,
        ShowScanResultDialogExperiment,
        SendControlTelemetryForScanResultDialogExperiment,
        EnableMwacNotificationGroupingExperiment,
        SendControlTelemetryForMwacNotificationGroupingExperiment,

        // The names the customization service and the licensing links use for the partner entries.
        UseLanravexSubscriptionKba = UseAolSubscriptionKba,
        RenewLinkForLANRAVEX = RenewLinkForAOL,
    }
}
