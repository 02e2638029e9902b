/*
 * Turns a raw identity scan result into the view model the rest of the app reads, and holds it as
 * shared state alongside the cached email address. UpdateScanResults walks each breach and wraps
 * each piece of leaked personal data in a view model dated with the breach date. Each item is
 * filed into that breach's own list and, depending on its kind, into the overall
 * personal-information list, the password list or the SSN list; online accounts are added
 * afterwards with a generic logo. IdentityScanResults is null after construction and after
 * ResetCache until UpdateScanResults runs, so readers must handle null. Email is not stored here
 * but read and written through the email address cache service.
 */
using PelvaZo.Core.Identity;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Models.Identity;
using PelvaZo.Services.Dto.Identity;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Services.Enums;

namespace PelvaZo.Services;

public class IdentityCacheService : IIdentityCacheService
{
    private readonly IIdentityLogoService _identityLogoService;
    private readonly ICymeTro _cymeTro;
    private readonly ISecurityAdvisorService _securityAdvisorService;
    private readonly IEmailAddressCacheService _emailAddressCacheService;

    public IdentityCacheService(IIdentityLogoService identityLogoService, ICymeTro cymeTro, ISecurityAdvisorService securityAdvisorService, IEmailAddressCacheService emailAddressCacheService)
    {
        _identityLogoService = identityLogoService;
        _cymeTro = cymeTro;
        _securityAdvisorService = securityAdvisorService;
        _emailAddressCacheService = emailAddressCacheService;
        // Starts with no scan results; the cached email address is left as the email cache service
        // holds it.
        InitializeCache();
    }

    public string Email
    {
        get => _emailAddressCacheService.GetCachedEmailAddress();
        set => _emailAddressCacheService.CacheEmailAddress(value);
    }

    public IdentityScanResultsModel IdentityScanResults { get; set; }

    public void UpdateScanResults(IdentityScanResultsDto identityScanResultsDto)
    {
        // Marks in application settings that a dark web scan has completed, and updates the dark
        // web monitor's on-demand state, before any breach is read.
        _cymeTro.AddOrUpdate<ApplicationSettings>(settings => settings.DFPScanCompleted = DFPScanCompleted.Yes);
        _securityAdvisorService.UpdateOnDemandState(MonitoredItem.DarkWebMonitor);

        // Starts with empty collections: Passwords, DataBreaches and Accounts are added to in
        // place below, while PersonalInformationItems and Ssns are assigned whole after the loop.
        var identityScanResultsModel = new IdentityScanResultsModel(identityScanResultsDto.Email,
            new List<DataBreachViewModel>(), new List<PasswordViewModel>(), new List<PersonalInformationItemViewModel>(), new List<PersonalInformationItemViewModel>(), new List<AccountViewModel>());

        // Collected across all breaches for the overall list; SSNs are gathered separately so they
        // never appear in it.
        var personalInformationItems = new List<PersonalInformationItemViewModel>();
        var ssns = new List<PersonalInformationItemViewModel>();

        foreach (var breach in identityScanResultsDto.Details.Security.Breaches)
        {
            // Everything found in this one breach, handed to its DataBreachViewModel at the end of
            // the iteration; it differs from the overall list because emails, usernames and
            // passwords go only here, while voter IDs go only to the overall list.
            var breachPersonalInformationItems = new List<PersonalInformationItemViewModel>();
            var logo = _identityLogoService.GetLogo(LogoType.Breach, breach.DataBreach.Logo);
            // A breach without a date is stamped with the current local time, so its items sort as
            // the newest in the overall list.
            var breachDate = breach.DataBreach.Date ?? DateTime.Now;

            // A leaked plaintext password goes to Passwords and to this breach's items, not to the
            // overall personal-information list.
            if (!string.IsNullOrEmpty(breach.Piis.PasswordPlaintext))
            {
                var passwordViewModel = new PasswordViewModel(breach, logo);
                identityScanResultsModel.Passwords.Add(passwordViewModel);
                breachPersonalInformationItems.Add(passwordViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.Email))
            {
                var personalInformationItemViewModel = new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.Email,
                    breach.Piis.Email, breachDate);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            // Composite items (address, vehicle, credit account, driving license, family) are
            // always built from their parts and kept only when their Value is non-null and
            // non-empty.
            var addressViewModel = new AddressViewModel(breach.Piis.Address1,
                breach.Piis.Address2, breach.Piis.Country, breach.Piis.City, breach.Piis.CountryCode,
                breach.Piis.County, breachDate);
            if (!string.IsNullOrEmpty(addressViewModel.Value))
            {
                personalInformationItems.Add(addressViewModel);
                breachPersonalInformationItems.Add(addressViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.Age))
            {
                var personalInformationItemViewModel = new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.Age,
                    breach.Piis.Age, breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            var vehicleViewModel = new VehicleViewModel(breach.Piis.VehicleIdentificationNumber,
                breach.Piis.VehicleMake, breach.Piis.VehicleModel, breachDate);
            if (!string.IsNullOrEmpty(vehicleViewModel.Value))
            {
                personalInformationItems.Add(vehicleViewModel);
                breachPersonalInformationItems.Add(vehicleViewModel);
            }

            var accountViewModel = new CreditAccountViewModel(breach.Piis.CreditRating, breach.Piis.HasAmexCard, breach.Piis.HasMastercard,
                breach.Piis.HasDiscoverCard, breach.Piis.HasVisaCard, breach.Piis.CcLastFour, breachDate);
            if (!string.IsNullOrEmpty(accountViewModel.Value))
            {
                personalInformationItems.Add(accountViewModel);
                breachPersonalInformationItems.Add(accountViewModel);
            }

            if (breach.Piis.DateOfBirth != null)
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.DateOfBirth,
                        breach.Piis.DateOfBirth.Value.Date.ToShortDateString(), breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            var drivingLicenseViewModel = new DrivingLicenseViewModel(breach.Piis.DrivingLicense, breach.Piis.DrivingLicenseStateCode, breachDate);
            if (!string.IsNullOrEmpty(drivingLicenseViewModel.Value))
            {
                personalInformationItems.Add(drivingLicenseViewModel);
                breachPersonalInformationItems.Add(drivingLicenseViewModel);
            }

            var familyViewModel = new FamilyViewModel(breach.Piis.NumberChildren, breach.Piis.MaritalStatus, breachDate);
            if (!string.IsNullOrEmpty(familyViewModel.Value))
            {
                personalInformationItems.Add(familyViewModel);
                breachPersonalInformationItems.Add(familyViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.Homepage))
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.Homepage, breach.Piis.Homepage, breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.EstimatedIncome))
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.EstimatedIncome, breach.Piis.EstimatedIncome, breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.NetWorth))
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.NetWorth, breach.Piis.NetWorth, breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.PassportNumber))
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.PassportNumber, breach.Piis.PassportNumber, breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.Phone))
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.Phone, breach.Piis.Phone, breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            // Usernames, like emails, are listed only under the breach itself.
            if (!string.IsNullOrEmpty(breach.Piis.Username))
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.Username, breach.Piis.Username, breachDate);
                breachPersonalInformationItems.Add(personalInformationItemViewModel);
            }

            // The voter ID goes to the overall list only, not to this breach's items.
            if (!string.IsNullOrEmpty(breach.Piis.VoterId))
            {
                var personalInformationItemViewModel =
                    new PersonalInformationItemViewModel(IdentityPersonalInformationCategory.VoterId, breach.Piis.VoterId, breachDate);
                personalInformationItems.Add(personalInformationItemViewModel);
            }

            if (!string.IsNullOrEmpty(breach.Piis.SSNLastFour))
            {
                var ssnViewModel = new PersonalInformationItemViewModel(
                    IdentityPersonalInformationCategory.Ssn, TransformSsnString(breach.Piis.SSNLastFour), breachDate);
                ssns.Add(ssnViewModel);
                breachPersonalInformationItems.Add(ssnViewModel);
            }

            var dataBreachViewModel = new DataBreachViewModel(breach, logo, breachPersonalInformationItems);
            identityScanResultsModel.DataBreaches.Add(dataBreachViewModel);
        }

        // Newest first; OrderByDescending is stable, so items with the same date keep the order in
        // which they were found.
        identityScanResultsModel.PersonalInformationItems = personalInformationItems.OrderByDescending(o => o.Date)
            .ToList();
        // A breach with no date is sorted as DateTime.MaxValue and so comes ahead of all dated
        // breaches.
        identityScanResultsModel.DataBreaches = identityScanResultsModel.DataBreaches.OrderByDescending(o => o.Date ?? DateTime.MaxValue)
            .ToList();
        // SSNs stay in breach order and are not sorted by date.
        identityScanResultsModel.Ssns = ssns;

        foreach (var account in identityScanResultsDto.Details.OnlineAccounts)
        {
            // No logo name is passed, so every online account gets the generic-account image
            // resource.
            identityScanResultsModel.Accounts.Add(new AccountViewModel(account.SiteName, account.SiteDomain, account.Username,
                _identityLogoService.GetLogo(LogoType.OnlineAccount)));
        }

        // Published only once the whole model is built, so an exception while building leaves the
        // previous results in place.
        IdentityScanResults = identityScanResultsModel;
    }

    public void ResetCache()
    {
        // Clears both the cached email and the scan results.
        _emailAddressCacheService.ResetCache();
        IdentityScanResults = null;
    }

    /// <summary>
    /// Clears the scan results without touching the cached email address.
    /// </summary>
    public void InitializeCache()
    {
        IdentityScanResults = null;
    }

    /// <summary>
    /// Keeps the last two characters behind a fixed mask, so "1234" becomes "XXX-XX-XX34"; the
    /// input needs at least two characters, and a one-character string throws
    /// ArgumentOutOfRangeException from the range.
    /// </summary>
    private static string TransformSsnString(string snnString)
    {
        return "XXX-XX-XX" + snnString[^2..];
    }
}
