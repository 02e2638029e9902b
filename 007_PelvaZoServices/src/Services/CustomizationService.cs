/*
 * Resolves, for one UI or service module at a time, which customization flags should be active by
 * matching runtime facts against fixed lookup tables. Each table maps a string value (a product
 * code, affiliate id, client-flag variant, architecture name and so on) to customization types,
 * and the module table then filters those down to the types that belong to the requested module.
 * GetCustomizations combines the results of seven sources that are always checked. It then adds
 * only the first tier that is non-empty for the module, trying product code, then affiliate id,
 * then entitlement product code. The public ...IsCustomizedForType methods each consult a single
 * table directly, with no module filtering and no tier priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Iris.Enums;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Services;

/// <summary>
/// The mapping tables are instance fields built when the service is constructed, and no member here
/// writes to them afterwards.
/// </summary>
public class CustomizationService : ICustomizationService
{
    private readonly ILicenseService _licenseService;
    private readonly IValreTec _valreTec;

    /// <summary>
    /// Assigns each customization type to exactly one module. Because a dictionary key can appear
    /// only once, a type cannot span modules, while many types share a module (Notifications,
    /// MySubscription, Settings and others). GetCustomizationTypes inverts this table to find a
    /// module's types, so a type missing here is silently dropped from every table lookup.
    /// GetClientFlagCustomizationTypes indexes this table directly, so a client-flag customization
    /// missing here throws KeyNotFoundException. A repeated key in this initializer would throw
    /// ArgumentException when the service is constructed.
    /// </summary>
    private readonly Dictionary<CustomizationType, CustomizableModule> _customizationMap = new()
    {
        { CustomizationType.ReplaceVpnCardWithBlog, CustomizableModule.Dashboard },
        { CustomizationType.HideIdentity, CustomizableModule.Identity },
        { CustomizationType.HideIdentityScan, CustomizableModule.Identity },
        { CustomizationType.HideVpnSettings, CustomizableModule.Settings },
        { CustomizationType.HideVpnFromTray, CustomizableModule.TrayMenu },
        { CustomizationType.HideVpnFromTutorial, CustomizableModule.Tutorial },
        { CustomizationType.OverrideEntitlementForTeams, CustomizableModule.Header },
        { CustomizationType.ForcedKeyActivation, CustomizableModule.Navigation },
        { CustomizationType.ShowDeviceAlertsSettings, CustomizableModule.Settings },
        { CustomizationType.UseTeamsStringsForTrialNotifications, CustomizableModule.Notifications },
        { CustomizationType.UseTeamsStringsForPurchaseDialog, CustomizableModule.PurchaseDialog },
        { CustomizationType.UseTeamsStringsForInfoTips, CustomizableModule.InfoTips },
        { CustomizationType.UseTeamsStringsForTrayIconTooltip, CustomizableModule.TrayIconTooltip },
        { CustomizationType.UseTeamsStringsForTrialActivation, CustomizableModule.Activation },
        { CustomizationType.ExcludeFromIrisMessaging, CustomizableModule.IrisMessaging },
        { CustomizationType.UseLanravexSubscriptionKba, CustomizableModule.Activation },
        { CustomizationType.DontShowTrialResetNotifications, CustomizableModule.Notifications },
        { CustomizationType.UseTeamsStringsForMySubscription, CustomizableModule.MySubscription },
        { CustomizationType.ShowLockBadgeForRealTimeProtectionCardForTeams, CustomizableModule.RealTimeProtectionCard },
        { CustomizationType.HideRenewButtonForHeader, CustomizableModule.Header },
        { CustomizationType.HideRenewButtonForMySubscription, CustomizableModule.MySubscription },
        { CustomizationType.HideRenewButtonForSubscriptionExpirationDialog, CustomizableModule.SubscriptionExpirationDialog },
        { CustomizationType.HideRenewButtonForSubscriptionExpirationNotification, CustomizableModule.SubscriptionExpirationNotification },
        { CustomizationType.HideClaimTrialButtonForMainNavigationBar, CustomizableModule.MainNavigationBar },
        { CustomizationType.RenewLinkForLANRAVEX, CustomizableModule.RenewLink },
        { CustomizationType.DontShowTrialLcmNotifications, CustomizableModule.Notifications },
        { CustomizationType.SendControlTelemetryForTrialLcmNotifications, CustomizableModule.Notifications },
        { CustomizationType.ShowKeyOnMySubscriptionPage, CustomizableModule.MySubscription },
        { CustomizationType.HideAccountCard, CustomizableModule.MySubscription },
        { CustomizationType.HideUpsellCard, CustomizableModule.MySubscription },
        { CustomizationType.ShowUpsellCardGeneralUpgrade, CustomizableModule.MySubscription },
        { CustomizationType.HidePlanDetails, CustomizableModule.MySubscription },
        { CustomizationType.HideOmniscanFlow, CustomizableModule.Navigation},
        { CustomizationType.ShowTeamsFeaturesForKeepProtected, CustomizableModule.KeepProtectedDialog },
        { CustomizationType.ShowTeamsFeaturesForWelcomeToFree, CustomizableModule.WelcomeToFreeDialog },
        { CustomizationType.HideScanForRootkitsFromCustomScan, CustomizableModule.ConfigureCustomScanDialog },
        { CustomizationType.HideScanForRootkitsFromScheduledScan, CustomizableModule.ScheduleScanDialog},
        { CustomizationType.HideAEFromSettings, CustomizableModule.Settings },
        { CustomizationType.HideAEFromAdvisor, CustomizableModule.Advisor },
        { CustomizationType.HideAEFromDetectionOverview, CustomizableModule.DetectionOverview },
        { CustomizationType.HideAEFromRTPPanel, CustomizableModule.RealTimeProtectionPanel },
        { CustomizationType.HideAEFromRTPCard, CustomizableModule.RealTimeProtectionCard },
        { CustomizationType.HideAEFromTrayMenu, CustomizableModule.TrayMenu },
        { CustomizationType.DisableAEDisabledNotification, CustomizableModule.Notifications },
        { CustomizationType.HideTunnelDriverVPNSetting, CustomizableModule.Settings },
        { CustomizationType.HideScanForRootkitsFromScanReport, CustomizableModule.ScanReport },
        { CustomizationType.EnabledStatisticalTelemetryCollection, CustomizableModule.StatisticalTelemetryService},
        { CustomizationType.HideToolsFeature, CustomizableModule.MainNavigationBar},
        { CustomizationType.DisableBypassVPNTab, CustomizableModule.VPNConnectionRules},
        { CustomizationType.ShowVPNUpsellForTeams, CustomizableModule.VPNPanel },
        { CustomizationType.HideClaimTrialFromSpotlight, CustomizableModule.Spotlight },
        { CustomizationType.TurnOffVpnOnlyTrayMenu, CustomizableModule.TrayMenu },
        { CustomizationType.ShowFreeWizard, CustomizableModule.FreeWizard },
        { CustomizationType.ShowEmailCollectionFieldForTeams, CustomizableModule.WelcomeToDraberiaPage },
        { CustomizationType.HideScamGuardFeature, CustomizableModule.MainNavigationBar },
        { CustomizationType.ShowActivationWelcome, CustomizableModule.WelcomeStartView},
        { CustomizationType.HideSecondaryActivateSubscriptionAction, CustomizableModule.WelcomeStartView},
        { CustomizationType.ChangeVpnDisconnectedMessageExperiment, CustomizableModule.VpnCard },
        { CustomizationType.SendControlTelemetryForChangeVpnDisconnectedMessageExperiment, CustomizableModule.VpnCard },
        { CustomizationType.DisableMonthlySummary, CustomizableModule.MonthlySummary },
        { CustomizationType.DisableMonthlySummaryNotification, CustomizableModule.Notifications },
        { CustomizationType.EnableTutorialAutoLaunchExperiment, CustomizableModule.Tutorial },
        { CustomizationType.SendControlTelemetryForTutorialAutoLaunchExperiment, CustomizableModule.Tutorial },
        { CustomizationType.HideTutorialExperiment, CustomizableModule.Tutorial },
        { CustomizationType.HideScannerDigitalFootprintCard, CustomizableModule.ScanResult },
        { CustomizationType.EnableOmniscanUpsellCtaExperiment, CustomizableModule.OmniscanBuyNowPage },
        { CustomizationType.SendControlTelemetryForOmniscanUpsellCtaExperiment, CustomizableModule.OmniscanBuyNowPage },
        { CustomizationType.EnableLicenseExpirationNotificationExperiment, CustomizableModule.LicenseNotifier },
        { CustomizationType.SendControlTelemetryForLicenseExpirationNotificationExperiment, CustomizableModule.LicenseNotifier },
        { CustomizationType.EnableOnboardingRedesignExperiment, CustomizableModule.WelcomeToDraberiaPage },
        { CustomizationType.SendControlTelemetryForOnboardingRedesignExperiment, CustomizableModule.WelcomeToDraberiaPage },
        { CustomizationType.EnableHeaderCTAButtonExperiment, CustomizableModule.Header },
        { CustomizationType.SendControlTelemetryForHeaderCTAButtonExperiment, CustomizableModule.Header },
        { CustomizationType.EnableFreeVPN, CustomizableModule.FreeVPN },
        { CustomizationType.ShowTrialExpiringDialogExperiment, CustomizableModule.TrialExpirationDialog },
        { CustomizationType.SendControlTelemetryForTrialExpiringDialogExperiment, CustomizableModule.TrialExpirationDialog },
        { CustomizationType.ShowScanResultDialogExperiment, CustomizableModule.ScanResult },
        { CustomizationType.SendControlTelemetryForScanResultDialogExperiment, CustomizableModule.ScanResult },
        { CustomizationType.EnableMwacNotificationGroupingExperiment, CustomizableModule.MwacNotifications },
        { CustomizationType.SendControlTelemetryForMwacNotificationGroupingExperiment, CustomizableModule.MwacNotifications },
        { CustomizationType.ProtectionDisabledNotification, CustomizableModule.Resources },
        { CustomizationType.NegativeNotificationEnabled, CustomizableModule.NotificationCenter },
        { CustomizationType.OnlyShowActionsAndHelp, CustomizableModule.TrayIconContextMenu },
        { CustomizationType.VpnLicenseTypeIsMonitorOnly, CustomizableModule.TrayIconContextMenu },
        { CustomizationType.ConsoleHideCustomization, CustomizableModule.Console },
        { CustomizationType.HideAllCustomization, CustomizableModule.Console },
        { CustomizationType.FreeVpnForSsoUsersAndNonAccelerate, CustomizableModule.ActivationResult },
        { CustomizationType.UHF_Admin_Console, CustomizableModule.AdminConfig },
        { CustomizationType.HideDraberiaBranding, CustomizableModule.OptionsUI },
        { CustomizationType.DisplayManageAlertsFunctionality, CustomizableModule.Alerts },
        { CustomizationType.NoConsumerLicensingScreens, CustomizableModule.Licensing },
        { CustomizationType.ProductTeams, CustomizableModule.ProductDetection },
        { CustomizationType.SetupContinueTrialNoSurveyTest, CustomizableModule.UpsellSurveyExperiment },
        { CustomizationType.ModuleTeams, CustomizableModule.WebsiteBlocking },
        { CustomizationType.ShowThreatProtectionContentAlwaysOnThreatProtection, CustomizableModule.ThreatProtection },
        { CustomizationType.WelcomeFlowOfferAffiliate, CustomizableModule.WelcomeFlowOfferAffiliate },
    };
    
    /// <summary>
    /// This is the highest-priority tier in GetCustomizations. Keys are matched, ignoring case,
    /// against the trimmed product code. When a match yields anything for the requested module, the
    /// affiliate and entitlement tiers are skipped for that call.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _productCodeCustomizations = new()
    {
        {
            "SOLSALIX-C", [CustomizationType.ShowFreeWizard]
        },
        {
            "MDAM-B",
            [
                CustomizationType.ShowVPNUpsellForTeams,
                CustomizationType.OverrideEntitlementForTeams,
                CustomizationType.ShowDeviceAlertsSettings,
                CustomizationType.UseTeamsStringsForTrialNotifications,
                CustomizationType.UseTeamsStringsForPurchaseDialog,
                CustomizationType.UseTeamsStringsForInfoTips,
                CustomizationType.UseTeamsStringsForTrayIconTooltip,
                CustomizationType.UseTeamsStringsForTrialActivation,
                CustomizationType.UseTeamsStringsForMySubscription,
                CustomizationType.ShowLockBadgeForRealTimeProtectionCardForTeams,
                CustomizationType.HideIdentity,
                CustomizationType.HideOmniscanFlow,
                CustomizationType.ShowTeamsFeaturesForKeepProtected,
                CustomizationType.ShowTeamsFeaturesForWelcomeToFree,
                CustomizationType.ShowEmailCollectionFieldForTeams,
                CustomizationType.ShowUpsellCardGeneralUpgrade,
                CustomizationType.DisableMonthlySummary,
                CustomizationType.DisableMonthlySummaryNotification,
                CustomizationType.HideScannerDigitalFootprintCard,
                CustomizationType.HidePlanDetails
            ]
        }
    };

    /// <summary>
    /// This is the lowest tier, consulted only when neither the product code nor the affiliate id
    /// yields anything for the module. Keys are matched, ignoring case, against the trimmed
    /// entitlement products code, and EntitlementProductsCodeIsCustomizedForType reads the same
    /// table.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _entitlementCustomizations = new()
    {
        {
            "MBTTS-COMBO", [
                CustomizationType.ExcludeFromIrisMessaging,
                CustomizationType.HideRenewButtonForHeader,
                CustomizationType.HideRenewButtonForMySubscription,
                CustomizationType.HideRenewButtonForSubscriptionExpirationDialog,
                CustomizationType.HideRenewButtonForSubscriptionExpirationNotification,
                CustomizationType.HideIdentity,
                CustomizationType.ShowKeyOnMySubscriptionPage,
                CustomizationType.HideAccountCard,
                CustomizationType.HideUpsellCard,
                CustomizationType.HidePlanDetails
            ]
        }
    };

    /// <summary>
    /// Keyed by the enum member's name, so it matches only when LicenseStatePrivacy's ToString
    /// gives that same name, compared ignoring case. It is checked on every GetCustomizations call,
    /// outside the tier chain.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _licenseStatePrivacyCustomizations = new()
    {
        {
            _LicenseStateEnum.ThirdPartyToBeforeAlert.ToString(), [
                CustomizationType.ReplaceVpnCardWithBlog,
                CustomizationType.HideVpnSettings,
                CustomizationType.HideVpnFromTray,
                CustomizationType.HideVpnFromTutorial
            ]
        }
    };

    /// <summary>
    /// Middle tier, used when the product code tier gives nothing for the module. Keys are
    /// affiliate id strings compared, ignoring case, with the trimmed id. An id with surrounding
    /// whitespace still matches because both GetCustomizations and AffiliateIdIsCustomizedForType
    /// trim it first.
    /// </summary>
    private readonly Dictionary<string, List <CustomizationType>> _affiliateCustomizations = new()
    {
        {
            "2060", [
                CustomizationType.ReplaceVpnCardWithBlog,
                CustomizationType.HideVpnSettings,
                CustomizationType.HideVpnFromTray,
                CustomizationType.HideVpnFromTutorial,
                CustomizationType.ForcedKeyActivation,
                CustomizationType.ExcludeFromIrisMessaging,
                CustomizationType.UseLanravexSubscriptionKba,
                CustomizationType.DontShowTrialResetNotifications,
                CustomizationType.HideClaimTrialButtonForMainNavigationBar,
                CustomizationType.RenewLinkForLANRAVEX,
                CustomizationType.HideIdentity,
                CustomizationType.HideOmniscanFlow,
                CustomizationType.HideClaimTrialFromSpotlight,
                CustomizationType.HideSecondaryActivateSubscriptionAction,
                CustomizationType.HideAccountCard,
                CustomizationType.HideUpsellCard,
                CustomizationType.HideTutorialExperiment,
                CustomizationType.HidePlanDetails
            ]
        },
        {
            "23765", [
                CustomizationType.ReplaceVpnCardWithBlog,
                CustomizationType.HideVpnSettings,
                CustomizationType.HideVpnFromTray,
                CustomizationType.ExcludeFromIrisMessaging,
                CustomizationType.HideIdentity,
                CustomizationType.HideUpsellCard,
                CustomizationType.HideTutorialExperiment,
                CustomizationType.HidePlanDetails
            ]
        },
        {
            "1019", [CustomizationType.ExcludeFromIrisMessaging]
        },
    };

    /// <summary>
    /// The lookup value is the setting's ToString and matching ignores case. A boolean false, which
    /// prints as "False", therefore hits this key, while true matches nothing.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _postInstallationFlowCompletedCustomizations = new()
    {
        {
            "false", [
                CustomizationType.ExcludeFromIrisMessaging,
            ]
        }
    };

    /// <summary>
    /// Matched against the text of a registry value read on each GetCustomizations call. A value
    /// whose text is "true" ignoring case adds ShowActivationWelcome for its module, while a
    /// missing value becomes an empty string and matches nothing.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _registryKeyCustomizations = new()
    {
        {
            "true", [
                CustomizationType.ShowActivationWelcome,
            ]
        }
    };

    /// <summary>
    /// Keyed by the name of Architecture.Arm64. The constructor caches the process architecture
    /// once, and its name is looked up ignoring case. On Arm64 these entries therefore apply for
    /// the whole lifetime of the service, and on any other architecture none of them do.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _processorArchitectureCustomizations = new()
    {
        {
            Architecture.Arm64.ToString(), [
                CustomizationType.HideScanForRootkitsFromCustomScan,
                CustomizationType.HideScanForRootkitsFromScheduledScan,
                CustomizationType.HideAEFromSettings,
                CustomizationType.HideAEFromAdvisor,
                CustomizationType.HideAEFromDetectionOverview,
                CustomizationType.HideAEFromRTPPanel,
                CustomizationType.HideAEFromRTPCard,
                CustomizationType.HideAEFromTrayMenu,
                CustomizationType.DisableAEDisabledNotification,
                CustomizationType.HideTunnelDriverVPNSetting,
                CustomizationType.HideScanForRootkitsFromScanReport,
                CustomizationType.DisableBypassVPNTab
            ]
        }
    };

    /// <summary>
    /// Maps a flag-plus-variant key built by ConvertClientFlagAndVariantToKey to customizations;
    /// the tools flag with the Control variant, for example, becomes
    /// "disable_feature.tools#Control". Unlike the other tables, this one is read with TryGetValue
    /// on the default comparer, so the flag name and variant must match exactly, including case. A
    /// flag listed only with TestOne, such as enable_feature.freeVPN, contributes nothing when its
    /// variant is Control.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _clientFlagVariantCustomizations = new()
    {
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.mb5noisycricketseries", TestVariant.TestOne), [
                CustomizationType.DontShowTrialLcmNotifications
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.mb5noisycricketseries", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForTrialLcmNotifications
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("disable_feature.identity-scan", TestVariant.Control), [
                CustomizationType.HideIdentityScan
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix11599", TestVariant.TestOne), [
                CustomizationType.EnabledStatisticalTelemetryCollection
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("disable_feature.tools", TestVariant.Control), [
                CustomizationType.HideToolsFeature
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("disable_feature.vpnTray", TestVariant.Control), [
                CustomizationType.TurnOffVpnOnlyTrayMenu
            ]
            
        },
        {
            ConvertClientFlagAndVariantToKey("disable_feature.scamGuard", TestVariant.Control), [
                CustomizationType.HideScamGuardFeature
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("disable_feature.monthlySummary", TestVariant.Control), [
                CustomizationType.DisableMonthlySummary,
                CustomizationType.DisableMonthlySummaryNotification
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix12767", TestVariant.TestOne), [
                CustomizationType.ChangeVpnDisconnectedMessageExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix12767", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForChangeVpnDisconnectedMessageExperiment
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13395", TestVariant.TestOne), [
                CustomizationType.EnableTutorialAutoLaunchExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13395", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForTutorialAutoLaunchExperiment
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13232", TestVariant.TestOne), [
                CustomizationType.EnableOmniscanUpsellCtaExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13232", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForOmniscanUpsellCtaExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13501", TestVariant.TestOne), [
                CustomizationType.EnableLicenseExpirationNotificationExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13501", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForLicenseExpirationNotificationExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13704", TestVariant.TestOne), [
                CustomizationType.EnableOnboardingRedesignExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13704", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForOnboardingRedesignExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13710", TestVariant.TestOne), [
                CustomizationType.EnableHeaderCTAButtonExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13710", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForHeaderCTAButtonExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("enable_feature.freeVPN", TestVariant.TestOne), [
                CustomizationType.EnableFreeVPN,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13944", TestVariant.TestOne), [
                CustomizationType.ShowTrialExpiringDialogExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13944", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForTrialExpiringDialogExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13945", TestVariant.TestOne), [
                CustomizationType.ShowScanResultDialogExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13945", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForScanResultDialogExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13879", TestVariant.TestOne), [
                CustomizationType.EnableMwacNotificationGroupingExperiment,
            ]
        },
        {
            ConvertClientFlagAndVariantToKey("campaign.experiment.solsalix13879", TestVariant.Control), [
                CustomizationType.SendControlTelemetryForMwacNotificationGroupingExperiment,
            ]
        }
    };

    /// <summary>
    /// Matched, ignoring case, against the partner id from the license's partner properties.
    /// GetCustomizations turns a null id into an empty string, which matches nothing.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _partnerIdCustomizations = new()
    {
        {
            "a885467e-44ed-4f20-8092-ae48d369d0fe", [
                CustomizationType.ExcludeFromIrisMessaging
            ]
        }
    };

    /// <summary>
    /// Matched, ignoring case, against the license's transaction source.
    /// TransactionSourceIsCustomizedForType reads this same table without module filtering.
    /// </summary>
    private readonly Dictionary<string, List<CustomizationType>> _transactionSourceCustomizations = new()
    {
        {
            "student_protection_program", [
                CustomizationType.ExcludeFromIrisMessaging
            ]
        }
    };

    private readonly IIrisClientFlagService _irisClientFlagService;
    /// <summary>
    /// Supplies the ApplicationSettings model whose post-installation flag is read on every
    /// GetCustomizations call.
    /// </summary>
    private readonly ICymeTro _cymeTro;
    private readonly IRegistryService  _registryService;
    /// <summary>
    /// Fixed at construction, unlike the other inputs, which GetCustomizations reads fresh on each
    /// call.
    /// </summary>
    private readonly Architecture _processorArchitecture;

    public CustomizationService(IValreTec valreTec, ILicenseService licenseService,
        IIrisClientFlagService irisClientFlagService, ICymeTro cymeTro, IArchitectureProvider architectureProvider, IRegistryService registryService)
    {
        _valreTec = valreTec;
        _licenseService = licenseService;
        _irisClientFlagService = irisClientFlagService;
        _cymeTro = cymeTro;
        _registryService = registryService;
        // Queried once here, so an architecture reported differently after construction does not
        // change any result.
        _processorArchitecture = architectureProvider.GetProcessArchitecture();
    }
    
    /// <summary>
    /// Builds the result in a fixed order: client flags first, then six table lookups that always
    /// run, then at most one tier. The list is not deduplicated across sources. A type such as
    /// ExcludeFromIrisMessaging can therefore appear more than once, for example when both the
    /// post-installation value and the partner id match. Every lookup is filtered to the requested
    /// module, so the same inputs give a different list for each module.
    /// </summary>
    public IReadOnlyList<CustomizationType> GetCustomizations(CustomizableModule module)
    {
        var result = new List<CustomizationType>();
        // Client-flag results arrive already filtered to the module and deduplicated among
        // themselves.
        result.AddRange(GetClientFlagCustomizationTypes(module));
        // Read anew on every call, so the post-installation value in effect at call time decides
        // the match.
        var isPostInstallationFlowCompleted = _cymeTro.GetModel<ApplicationSettings>().PostInstallationFlowCompleted;
        result.AddRange(GetCustomizationTypes(isPostInstallationFlowCompleted.ToString(), _postInstallationFlowCompletedCustomizations, module));
        result.AddRange(GetCustomizationTypes(_processorArchitecture.ToString(), _processorArchitectureCustomizations, module));
        result.AddRange(GetCustomizationTypes(_licenseService.LicenseStatePrivacy.ToString(), _licenseStatePrivacyCustomizations, module));
        result.AddRange(GetCustomizationTypes(_licenseService.TransactionSource ?? string.Empty, _transactionSourceCustomizations, module));
        // PartnerProperties is dereferenced without a check, so it must be non-null here. Only the
        // PartnerId inside it may be null.
        result.AddRange(GetCustomizationTypes(_licenseService.PartnerProperties.PartnerId ?? string.Empty, _partnerIdCustomizations, module));
        // The key is the ToString of the returned object. An absent value yields null, becomes an
        // empty string, and is rejected before any table scan.
        var activationRegKey = _registryService.GetValue(@"HKEY_CURRENT_USER\Software\Draberia", "ShowActivationWelcome")?.ToString() ?? string.Empty;
        result.AddRange(GetCustomizationTypes(activationRegKey, _registryKeyCustomizations, module));
        
        // if value is matched in key then return that list, first priority is given to product code
        var productCode = _valreTec.ProductCode?.Trim();
        // Priority is decided per module, not per matched key. If the product code matches a key
        // but none of its types belong to this module, the count is zero and the affiliate tier is
        // tried. For example, with product code MDAM-B and the Tutorial module, MDAM-B lists
        // nothing in Tutorial. An affiliate id of 2060 then still adds HideVpnFromTutorial and
        // HideTutorialExperiment, in that order.
        var productCodeIndividual = GetCustomizationTypes(productCode, _productCodeCustomizations, module);
        if (productCodeIndividual.Count > 0)
        { 
            result.AddRange(productCodeIndividual);
            return result;
        }
        
        // if no customization from product code then go to affiliate (if there's a match then the customization list will be added)
        var affiliateId = _valreTec.AffiliateId?.Trim();
        // A null or whitespace-only id trims to null or empty and is rejected by
        // GetCustomizationTypes before any scan.
        var affiliateIndividual = GetCustomizationTypes(affiliateId, _affiliateCustomizations, module);
        if (affiliateIndividual.Count > 0)
        {
            result.AddRange(affiliateIndividual);
            return result;
        }
        
        // if no customization from produc code and no affiliate id then go to entitlement (if there's a match then the customization list is added)
        var entitlementsProductCode = _licenseService.EntitlementProductsCode?.Trim();
        // This is the final tier, and the list built so far is returned whether or not it matches.
        var entitlements = GetCustomizationTypes(entitlementsProductCode, _entitlementCustomizations, module);
        if (entitlements.Count > 0)
        {
            result.AddRange(entitlements);
            return result;
        }
        
        return result;

    }
    
    /// <summary>
    /// Checks the affiliate table for one type, with no module filter and no tier priority. It can
    /// therefore answer true for an affiliate whose types a product-code match would keep out of
    /// GetCustomizations for that module. The argument is trimmed without a null check, so a null
    /// id throws NullReferenceException.
    /// </summary>
    public bool AffiliateIdIsCustomizedForType(string affiliateId, CustomizationType customizationType)
    {
        var trimmedAffiliateId = affiliateId.Trim();
        // The key is found by a case-insensitive scan and then read again with TryGetValue. That
        // second read uses the table's own exact key, so it succeeds whenever the scan found one.
        var key = _affiliateCustomizations.Keys.FirstOrDefault(key => ExactMatch(key, trimmedAffiliateId));
        return key != null && _affiliateCustomizations.TryGetValue(key, out var list) && list.Contains(customizationType);
    }

    /// <summary>
    /// Follows the same pattern as the affiliate check, over the entitlement table: trim, a
    /// case-insensitive key scan, then a plain membership test. A null code throws on Trim.
    /// </summary>
    public bool EntitlementProductsCodeIsCustomizedForType(string entitlementProductsCode, CustomizationType customizationType)
    {
        var trimmedEntitlementsProductCode = entitlementProductsCode.Trim();
        var key = _entitlementCustomizations.Keys.FirstOrDefault(key => ExactMatch(key, trimmedEntitlementsProductCode));
        return key != null && _entitlementCustomizations.TryGetValue(key, out var list) && list.Contains(customizationType);
    }

    /// <summary>
    /// The caller passes the value as text, and matching ignores case. "False", "false" and " FALSE
    /// " all hit the only key, while "True" finds nothing and the method returns false.
    /// </summary>
    public bool PostInstallationFlowCompletedValueIsCustomizedForType(string postInstallationFlowCompletedValue, CustomizationType customizationType)
    {
        var trimmedValue = postInstallationFlowCompletedValue.Trim();
        var key = _postInstallationFlowCompletedCustomizations.Keys.FirstOrDefault(key => ExactMatch(key, trimmedValue));
        return key != null && _postInstallationFlowCompletedCustomizations.TryGetValue(key, out var list) && list.Contains(customizationType);
    }

    /// <summary>
    /// Partner ids are compared ignoring case after trimming, so letter case and surrounding
    /// whitespace in the argument do not affect the answer.
    /// </summary>
    public bool PartnerIdIsCustomizedForType(string partnerId, CustomizationType customizationType)
    {
        var trimmedPartnerIdProductCode = partnerId.Trim();
        var key = _partnerIdCustomizations.Keys.FirstOrDefault(key => ExactMatch(key, trimmedPartnerIdProductCode));
        return key != null && _partnerIdCustomizations.TryGetValue(key, out var list) && list.Contains(customizationType);
    }

    /// <summary>
    /// Returns true only when the trimmed source equals a key ignoring case and that key's list
    /// contains the type. No module is involved.
    /// </summary>
    public bool TransactionSourceIsCustomizedForType(string transactionSource, CustomizationType customizationType)
    {
        var trimmedTransactionSource = transactionSource.Trim();
        var key = _transactionSourceCustomizations.Keys.FirstOrDefault(key => ExactMatch(key, trimmedTransactionSource));
        return key != null && _transactionSourceCustomizations.TryGetValue(key, out var list) && list.Contains(customizationType);
    }

    /// <summary>
    /// A single shared empty list returned for every no-match case. GetCustomizations only reads
    /// from it through AddRange.
    /// </summary>
    private static readonly IReadOnlyList<CustomizationType> s_emptyResult = new List<CustomizationType>();
    /// <summary>
    /// Returns the types listed under the key that matches value, limited to those the module table
    /// assigns to module. For example, value "arm64" with the Settings module finds the Arm64 key
    /// ignoring case. Of its twelve entries, only HideAEFromSettings and HideTunnelDriverVPNSetting
    /// belong to Settings, so those two come back in table order.
    /// </summary>
    private IReadOnlyList<CustomizationType> GetCustomizationTypes(string value, Dictionary<string, List<CustomizationType>> map, CustomizableModule module)
    {
        // Null and empty values are rejected before scanning, so they can never match a key.
        if (string.IsNullOrEmpty(value))
        {
            return s_emptyResult;
        }
        // A linear scan with the invariant-culture, ignore-case comparison replaces the
        // dictionary's own lookup, whose default comparer is case-sensitive.
        var productCode = map.Keys.FirstOrDefault(key => ExactMatch(key, value));
        if (string.IsNullOrEmpty(productCode))
        {
            return s_emptyResult;
        }
        // Inverts the module table into a map from each module to its types. The map is rebuilt on
        // every call rather than cached.
        var modulesToCustomizations = _customizationMap
            .GroupBy(x => x.Value)
            .ToDictionary(g => g.Key, g => g.Select(x => x.Key).Distinct());
        
        // A module to which no type is assigned yields nothing, whatever the matched list holds.
        if (!modulesToCustomizations.TryGetValue(module, out var allCustomizationsInModule))
        {
            return s_emptyResult;
        }

        // Intersect keeps the order of the matched list and drops repeats within it, so the output
        // follows the table's listing order.
        return map[productCode].Intersect(allCustomizationsInModule).ToList();
    }

    /// <summary>
    /// Collects the customizations for every client flag and variant the flag service reports, then
    /// keeps only those assigned to module. Duplicates are removed here, so two flags that map to
    /// the same type in one module count once.
    /// </summary>
    private IReadOnlyList<CustomizationType> GetClientFlagCustomizationTypes(CustomizableModule module)
    {
        // Queried on each call rather than cached, so the result reflects whatever the flag
        // service reports at that moment.
        var clientFlagVariantValues = _irisClientFlagService.GetClientFlagVariantValues();
        var result = new List<CustomizationType>();
        foreach (var clientFlagVariant in clientFlagVariantValues.Select(x => ConvertClientFlagAndVariantToKey(x.Key, x.Value)))
        {
            // A flag or variant without an entry is ignored, such as a TestOne variant of a flag
            // listed only for Control.
            if (_clientFlagVariantCustomizations.TryGetValue(clientFlagVariant, out var customizationTypes))
            {
                result.AddRange(customizationTypes);
            }
        }

        // This indexer, unlike the table lookups, throws KeyNotFoundException for a type absent
        // from _customizationMap. The empty-list shortcut skips filtering when no flag matched.
        // For example, disable_feature.monthlySummary with Control yields DisableMonthlySummary
        // and DisableMonthlySummaryNotification, and for the Notifications module only the second
        // survives.
        return result.Count == 0 ? result : result.Where(x => _customizationMap[x] == module).Distinct().ToList();
    }
    
    /// <summary>
    /// Invariant-culture, case-insensitive equality. Every string-keyed lookup in this class goes
    /// through it except the client-flag table.
    /// </summary>
    private static bool ExactMatch(string a, string b)
    {
        return string.Equals(a, b, StringComparison.InvariantCultureIgnoreCase);
    }
    
    /// <summary>
    /// Joins the flag name and the variant's enum name with '#'; for example,
    /// ("disable_feature.scamGuard", Control) gives "disable_feature.scamGuard#Control". It is
    /// static because the field initializers of the client-flag table call it while the object is
    /// being constructed.
    /// </summary>
    private static string ConvertClientFlagAndVariantToKey(string clientFlagName, TestVariant variant)
    {
        return $"{clientFlagName}#{variant}";
    }
}
