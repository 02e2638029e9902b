/*
 * Exposes the accounts found by the cached identity scan, and raises a change on every navigation
 * so the view rereads them; Accounts is null while there are no cached results.
 */
using System.Collections.Generic;
using PelvaZo.Models.Identity;
using PelvaZo.Services;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The online accounts the last footprint scan found for the address.
/// </summary>
public class IdentityAccountsViewModel(IIdentityCacheService identityCacheService) : BindableBase, INavigationAware
{
    public List<AccountViewModel> Accounts => identityCacheService.IdentityScanResults?.Accounts;

    public void OnNavigatedTo(NavigationContext navigationContext) => RaisePropertyChanged(nameof(Accounts));

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }
}
