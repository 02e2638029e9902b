using Draberia.Protection.Interop;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Views.CustomControls;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The licence's seats as the seats control (SubscriptionSeatsVolume) shows them: this computer's name
/// and licence state and the entitlement's volume. The My Subscription page and the device summary show
/// them; both follow the licence while shown.
/// </summary>
public abstract class SubscriptionSeatsViewModel : BindableBase, INavigationAware
{
    protected readonly ILicenseService _licenseService;

    protected SubscriptionSeatsViewModel(ILicenseService licenseService)
    {
        _licenseService = licenseService;
    }

    public string ComputerName => _licenseService.ComputerName;

    /// <summary>
    /// A premium licence (a trial, licensed or in grace) protects this computer; any other state leaves it free.
    /// </summary>
    public SubscriptionSeat.LicenseState ComputerLicenseState =>
        !_licenseService.HasPremiumFeatures ? SubscriptionSeat.LicenseState.Free
        : _licenseService.LicenseStatePremium == _LicenseStateEnum.Trial ? SubscriptionSeat.LicenseState.Trial
        : SubscriptionSeat.LicenseState.Activated;

    public Volume Volume => new()
    {
        Purchased = _licenseService.EntitlementVolumePurchased,
        Used = _licenseService.EntitlementVolumeUsed,
        Available = _licenseService.EntitlementVolumeAvailable,
    };

    public virtual void OnNavigatedTo(NavigationContext navigationContext)
    {
        _licenseService.ConfigUpdated += OnLicenseChanged;
        _licenseService.ModuleStateChanged += OnLicenseChanged;
        OnLicenseChanged();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public virtual void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _licenseService.ConfigUpdated -= OnLicenseChanged;
        _licenseService.ModuleStateChanged -= OnLicenseChanged;
    }

    /// <summary>
    /// Every value here is read from the licence, so a change of any field refreshes them all.
    /// </summary>
    private void OnLicenseChanged() => RaisePropertyChanged(string.Empty);
}
