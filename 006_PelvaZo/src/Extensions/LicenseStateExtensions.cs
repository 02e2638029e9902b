/*
 * Turns the licence service's premium and privacy states into a display name for the product, in a
 * standard form and a Teams form, and picks a feedback survey address. Both name methods switch on
 * the premium state first and consult the privacy state only when the premium state is lsPrivacy.
 * Unmatched states fall back to the translated "Unknown" string.
 */
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Extensions;

public static class LicenseStateExtensions
{
    public static string ToDisplayLicenseString(this ILicenseService licenseService)
    {
        // Paid states show the product's friendly name. Trial states show it only when the
        // matching IsPlusTrial or IsPlusTrialExpired flag is true, otherwise a built "Free Trial"
        // label.
        return licenseService.LicenseStatePremium switch
        {
            Draberia.Protection.Interop._LicenseStateEnum.lsPremium
                or Draberia.Protection.Interop._LicenseStateEnum.lsProtectionPack
                or Draberia.Protection.Interop._LicenseStateEnum.lsPlus => licenseService.ProductFriendlyName,
            Draberia.Protection.Interop._LicenseStateEnum.lsPlusTrial =>
                licenseService.IsPlusTrial ? licenseService.ProductFriendlyName : $"{CommonStrings.ProgramName} Free Trial",
            Draberia.Protection.Interop._LicenseStateEnum.lsPlusTrialExpired =>
                licenseService.IsPlusTrialExpired ? licenseService.ProductFriendlyName : $"{CommonStrings.ProgramName} Free Trial Expired",
            Draberia.Protection.Interop._LicenseStateEnum.lsPrivacy =>
                licenseService.LicenseStatePrivacy is Draberia.Protection.Interop._LicenseStateEnum.lsPremium or Draberia.Protection.Interop._LicenseStateEnum.lsProtectionPack
                    ? licenseService.ProductFriendlyName
                    : $"{CommonStrings.ProgramName} Free",
            _ => TranslationService.GetValue("Unknown")
        };
    }

    public static string ToTeamsDisplayLicenseString(this ILicenseService licenseService)
    {
        // Makes the same decisions as ToDisplayLicenseString; only the fallback labels differ,
        // using the Teams program name and "- Trial" wording.
        return licenseService.LicenseStatePremium switch
        {
            Draberia.Protection.Interop._LicenseStateEnum.lsPremium
                or Draberia.Protection.Interop._LicenseStateEnum.lsProtectionPack
                or Draberia.Protection.Interop._LicenseStateEnum.lsPlus => licenseService.ProductFriendlyName,
            Draberia.Protection.Interop._LicenseStateEnum.lsPlusTrial =>
                licenseService.IsPlusTrial ? licenseService.ProductFriendlyName : $"{CommonStrings.ProgramNameForTeams} - Trial",
            Draberia.Protection.Interop._LicenseStateEnum.lsPlusTrialExpired =>
                licenseService.IsPlusTrialExpired ? licenseService.ProductFriendlyName : $"{CommonStrings.ProgramNameForTeams} - Trial Expired",
            Draberia.Protection.Interop._LicenseStateEnum.lsPrivacy =>
                licenseService.LicenseStatePrivacy is Draberia.Protection.Interop._LicenseStateEnum.lsPremium or Draberia.Protection.Interop._LicenseStateEnum.lsProtectionPack
                    ? licenseService.ProductFriendlyName
                    : $"{CommonStrings.ProgramNameForTeams} Free",
            _ => TranslationService.GetValue("Unknown")
        };
    }

    public static string GetLicenseStateSpecificFeedbackUrl(this ILicenseService licenseService)
    {
        const string paid = "http://links.example/windows/survey-paid";
        const string trial = "http://links.example/windows/survey-trial";
        const string free = "http://links.example/windows/survey-free";

        // The paid check runs first and is matched only on lsPremium. A premium state of lsPremium
        // with a privacy state of lsPlusTrial returns the paid address, while lsPlus or
        // lsProtectionPack fall through to the free address.
        if (licenseService.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.lsPremium
            || licenseService.LicenseStatePrivacy == Draberia.Protection.Interop._LicenseStateEnum.lsPremium)
        {
            return paid;
        }

        // Either state being lsPlusTrial selects the trial address; lsPlusTrialExpired does not
        // match here and returns the free address.
        if (licenseService.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.lsPlusTrial
            || licenseService.LicenseStatePrivacy == Draberia.Protection.Interop._LicenseStateEnum.lsPlusTrial)
        {
            return trial;
        }

        return free;
    }
}
