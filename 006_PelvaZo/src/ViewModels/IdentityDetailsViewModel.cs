/*
 * Picks the page's title, description and action texts from the licence's identity protection
 * status each time the page is navigated to, after the base class has handled the navigation. The
 * action opens either the cart page for buying identity protection or the configured identity
 * page. A flag set alongside the texts decides which of the two it opens.
 */
using System;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The Identity page's home: what the licence's identity protection status offers (activate it,
/// wait for it, manage it in My Account, or buy it), and the free footprint scan of an address,
/// which goes on to the scan in progress once the address is verified.
/// </summary>
public class IdentityDetailsViewModel(IEventAggregator eventAggregator, IIdentityApi identityApi, IIdentityCacheService identityCacheService,
    ILicenseService licenseService, IOSFacilities osFacilities, ICartUrlService cartUrlService, IEnvironmentService environmentService)
    : IdentityEmailEntryViewModel(eventAggregator, identityApi, identityCacheService)
{
    private DelegateCommand _actionCommand;
    /// <summary>
    /// True only for statuses that fall to the default arm, the only arm whose action key is
    /// ProtectMyIdentity. Activated, Pending, Enrolled and Eligible all send the action to the
    /// identity URL.
    /// </summary>
    private bool _offersPurchase;
    private string _title;
    private string _description;
    private string _actionText;

    public DelegateCommand ActionCommand => _actionCommand ??= new DelegateCommand(() => osFacilities.OpenUrl(new Uri(_offersPurchase
        ? cartUrlService.BuildBuyIdentityUrl(CartButtonVarIDs.IdentityBuyNow)
        : environmentService.IdentityUrl)));

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public string ActionText
    {
        get => _actionText;
        set => SetProperty(ref _actionText, value);
    }

    public override void OnNavigatedTo(NavigationContext navigationContext)
    {
        base.OnNavigatedTo(navigationContext);
        var (title, description, action) = licenseService.IdentityStatus switch
        {
            IdtpStatus.Activated => ("ManageYourIdentityTheftProtection", "ManageYourIdentityTheftProtectionDescription", "GoToMyAccount"),
            IdtpStatus.Pending => ("IDTPActivationPending", "ActivateYourIdentityProtectionFooter", "GoToMyAccount"),
            IdtpStatus.Enrolled or IdtpStatus.Eligible => ("ActivateYourIdentityProtection", "ActivateYourIdentityProtectionDescription", "ActivateNow"),
            _ => ("ProtectYourDigitalIdentity", "ProtectYourDigitalIdentityDescription", "ProtectMyIdentity")
        };
        // For example, Pending maps to GoToMyAccount, so the flag is false and the action opens
        // IdentityUrl. A status not listed maps to ProtectMyIdentity, so the action opens the
        // cart's buy URL.
        _offersPurchase = action == "ProtectMyIdentity";
        // The keys are translated on every navigation, so the texts follow a status that has
        // changed since the last visit.
        Title = TranslationService.GetValue(title);
        Description = TranslationService.GetValue(description);
        ActionText = TranslationService.GetValue(action);
    }
}
