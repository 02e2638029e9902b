/*
 * Hosts the welcome flow and closes it once the license turns premium. On arrival it tells the
 * navigator the flow opened and subscribes to premium license changes; on leaving it unsubscribes
 * and clears the flow's content region.
 */
using System;
using System.Linq;
using System.Windows;
using Draberia.Protection.Interop;
using PelvaZo.Core.Extensions;
using PelvaZo.Extensions;
using PelvaZo.Navigation;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels.WelcomeFlow;

public class WelcomeFlowViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IWelcomeNavigator _welcomeNavigator;
    private readonly ILicenseService _licenseService;
    private readonly IRegionManager _regionManager;

    public WelcomeFlowViewModel(IWelcomeNavigator welcomeNavigator, ILicenseService licenseService, IRegionManager regionManager)
    {
        _welcomeNavigator = welcomeNavigator;
        _licenseService = licenseService;
        _regionManager = regionManager;
    }

    public bool KeepAlive => false;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _welcomeNavigator.WelcomeFlowOpened();
        // Paired with the unsubscription in OnNavigatedFrom; since KeepAlive is false, a discarded
        // instance left subscribed would still close the flow on later license changes.
        _licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
        // Clears the page shown inside the flow so it does not linger in the content region after
        // the host leaves.
        _regionManager.RemoveActiveViewByRegionName("WelcomeFlowContentRegion");
    }

    private void OnLicenseStatePremiumChanged(_LicenseStateEnum newLicenseState)
    {
        // Registered or unregistered, trial or full premium all count; any other state leaves the
        // flow open.
        var premiumStates = new[]
        {
            _LicenseStateEnum.LicenseStateRegisteredTrialPremium,
            _LicenseStateEnum.LicenseStateUnregisteredTrialPremium,
            _LicenseStateEnum.LicenseStateRegisteredPremium,
            _LicenseStateEnum.LicenseStateUnregisteredPremium
        };

        if (premiumStates.Contains(newLicenseState))
        {
            _welcomeNavigator.CloseWelcomeFlow();
        }
    }
}
