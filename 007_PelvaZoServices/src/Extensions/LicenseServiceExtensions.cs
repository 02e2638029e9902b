using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Extensions;

/// <summary>
/// Extension methods for <see cref="ILicenseService"/>.
/// </summary>
public static class LicenseServiceExtensions
{
    /// <summary>
    /// Validates whether this device is eligible to activate a subscription.
    /// </summary>
    /// <returns><c>true</c> if device is eligible to activate a subscription.</returns>
    public static bool IsEligibleToActivateSubscription(
        this ILicenseService licenseService,
        IHolocronService holocronService)
    {
        // Trial, escrow and expired premium states all count as trial here.
        bool isPremiumLicenseTrial = licenseService.LicenseStatePremium is
            _LicenseStateEnum.TRIAL or
            _LicenseStateEnum.ESCROW or
            _LicenseStateEnum.EXPIRED;
        // Every privacy state other than inactive or failed is eligible.
        bool isPrivacyLicenseInEligibleState = licenseService.LicenseStatePrivacy is
            not (
            _LicenseStateEnum.INACTIVE
            or _LicenseStateEnum.FAILED);
        var defaultSubscription = holocronService.DefaultSubscription;
        // A null default subscription means there is no response, and the result is false.
        bool hasSuccessfulResponse = defaultSubscription is not null;

        // The null-forgiving access is only reached after hasSuccessfulResponse passes. Any
        // non-zero volume in either module is enough.
        return licenseService.IsAuthorized &&
               isPremiumLicenseTrial &&
               isPrivacyLicenseInEligibleState &&
               hasSuccessfulResponse &&
               ((defaultSubscription!.PremiumModule.Volume.Available != 0) ||
                (defaultSubscription.PrivacyModule.Volume.Available != 0));
    }

    /// <summary>
    /// True when neither premium nor privacy is activated, or premium is expired or unlicensed
    /// outside a Plus trial, and, in both cases, the user is authorized and a default
    /// subscription exists.
    /// </summary>
    public static bool IsUnactivatedWithAssociatedLicense(this ILicenseService licenseService, IHolocronService holocronService)
    {
        bool notActivated = (licenseService.LicenseStatePremium == _LicenseStateEnum.LICENSE_STATE_NOT_ACTIVATED) &&
                 (licenseService.LicenseStatePrivacy == _LicenseStateEnum.LICENSE_STATE_NOT_ACTIVATED);

        bool expiredWithoutTrial = ((licenseService.LicenseStatePremium == _LicenseStateEnum.LICENSE_STATE_EXPIRED ||
                   licenseService.LicenseStatePremium == _LicenseStateEnum.LICENSE_STATE_UNLICENSED) && !licenseService.IsPlusTrial);

        return (notActivated || expiredWithoutTrial) && licenseService.IsAuthorized && holocronService.DefaultSubscription != null;
    }

    /// <summary>
    /// Validates whether this device is eligible to activate other devices.
    /// </summary>
    /// <returns><c>true</c> if device is eligible to activate other devices.</returns>
    public static bool IsEligibleToActivateOtherDevices(this ILicenseService licenseService)
    {
        // Any non-zero seat count qualifies.
        return licenseService.IsMainModuleLicensed && licenseService.MainModuleAvailableSeats != 0;
    }

    /// <summary>
    /// Validates whether this device is eligible to buy additional seats.
    /// </summary>
    /// <returns><c>true</c> if device is eligible to buy additional seats.</returns>
    public static bool IsEligibleToBuyAdditionalSeats(this ILicenseService licenseService)
    {
        // Applies exactly when 441 fails on seats alone and a purchase link exists.
        return licenseService.IsMainModuleLicensed &&
               licenseService.MainModuleAvailableSeats == 0 &&
               !string.IsNullOrEmpty(licenseService.AdditionalSeatsLink);
    }
}
