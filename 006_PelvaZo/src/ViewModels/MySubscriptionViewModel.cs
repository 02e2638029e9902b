using System;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Extensions;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The My Subscription page: the licence's card state, the plan's text for it, the devices protected
/// with this computer's seat, Manage subscription (My Account's renewal page) and Activate (the
/// subscription activation).
/// </summary>
public class MySubscriptionViewModel : SubscriptionSeatsViewModel
{
    private readonly IRegionManager _regionManager;
    private readonly IOSFacilities _osFacilities;
    private readonly ILicensingUrlService _licensingUrlService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IHolocronService _holocronService;
    private DelegateCommand<string> _manageSubscriptionCommand;
    private DelegateCommand<string> _activateSubscriptionCommand;
    private readonly string _rootTelemetry = "pageMySubscription";

    public MySubscriptionViewModel(ILicenseService licenseService, IRegionManager regionManager, IOSFacilities osFacilities,
        ILicensingUrlService licensingUrlService, IAmplitudeService amplitudeService, IHolocronService holocronService) : base(licenseService)
    {
        _regionManager = regionManager;
        _osFacilities = osFacilities;
        _licensingUrlService = licensingUrlService;
        _amplitudeService = amplitudeService;
        _holocronService = holocronService;
    }

    public DelegateCommand<string> ManageSubscriptionCommand => _manageSubscriptionCommand ??= new DelegateCommand<string>(OnManageSubscriptionCommand);
    public DelegateCommand<string> ActivateSubscriptionCommand => _activateSubscriptionCommand ??= new DelegateCommand<string>(OnActivateSubscriptionCommand);

    /// <summary>
    /// A subscription of the account that this device has not activated, as Protect this device tells it;
    /// expired, in grace and disabled licences are expired plans, as the other devices card groups them.
    /// </summary>
    public SubscriptionCardState CardState => _licenseService.IsUnactivatedWithAssociatedLicense(_holocronService)
        ? SubscriptionCardState.Unactivated
        : _licenseService.LicenseStatePremium switch
    {
        _LicenseStateEnum.Licensed => SubscriptionCardState.Licensed,
        _LicenseStateEnum.Trial => _licenseService.IsPlusTrial ? SubscriptionCardState.PlusTrial : SubscriptionCardState.Trial,
        _LicenseStateEnum.LicenseExpired or _LicenseStateEnum.LicenseGrace or _LicenseStateEnum.LicenseDisabled => SubscriptionCardState.Expired,
        _ => SubscriptionCardState.Free,
    };

    /// <summary>
    /// A free plan is always free; an unactivated or expired one says why it doesn't protect this device.
    /// </summary>
    public string PlanTitle => CardState == SubscriptionCardState.Free
        ? TranslationService.GetValue("AlwaysFreeWithLimitedProtection")
        : PlanKey == null ? null : TranslationService.GetValue(PlanKey);

    public string PlanDescription => PlanKey == null ? null : TranslationService.GetValue(PlanKey + "Description");

    /// <summary>
    /// The end of an active plan (licensed or a trial).
    /// </summary>
    public DateTime? EntitlementEndDate => CardState is SubscriptionCardState.Licensed or SubscriptionCardState.Trial or SubscriptionCardState.PlusTrial
        ? _licenseService.EntitlementEndDate?.ToLocalTime()
        : null;

    /// <summary>
    /// An unactivated subscription that this device may not activate is already used on other devices.
    /// </summary>
    private string PlanKey => CardState switch
    {
        SubscriptionCardState.Unactivated => _licenseService.IsEligibleToActivateSubscription(_holocronService) ? "SubscriptionPlanNotActive" : "SubscriptionPlanAlreadyUsed",
        SubscriptionCardState.Expired => "SubscriptionPlanExpired",
        _ => null,
    };

    private void OnManageSubscriptionCommand(string automationId)
    {
        Uri link = new Uri("https://my.account.example");
        string renewLink = _licensingUrlService.GetRenewLink(AttributionVarIDs.MySubscriptionRenew);
        if (!string.IsNullOrEmpty(renewLink))
            link = new Uri(renewLink);

        _osFacilities.OpenUrl(link);
        _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties { Source = _rootTelemetry + "." + automationId, Type = "renew" });
    }

    private void OnActivateSubscriptionCommand(string automationId)
    {
        _regionManager.RequestNavigate(RegionNames.MainWindowSecondaryModalRegion, nameof(Views.ActivateSubscriptionView));
    }
}
