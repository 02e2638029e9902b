using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Navigation;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The Identity page's host: while it is shown, the identity navigator places its pages in
/// IdentityRegion, starting on the page last shown other than the home, else on the page the request names
/// ("preferredPage").
/// </summary>
public class IdentityViewModel(IIdentityNavigator identityNavigator, IAmplitudeService amplitudeService) : BindableBase, INavigationAware
{
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        amplitudeService.AddEvent(AmplitudeEventNames.ShowIdentity, new AmplitudeEventProperties
        {
            Source = navigationContext?.Parameters?.GetValue<string>("navigationSource")
        });
        identityNavigator.IdentityOpened();
        identityNavigator.HandleIdentityNavigation(navigationContext.Parameters.GetValue<IdentityPage>("preferredPage"));
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        identityNavigator.IdentityClosed();
        amplitudeService.AddEvent(AmplitudeEventNames.CloseIdentity);
    }
}
