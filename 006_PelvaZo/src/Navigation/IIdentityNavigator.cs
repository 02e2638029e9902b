/*
 * Declares identity flow open and close hooks, direct page navigation, and general handling that
 * takes a preferred page, IdentityPage.None by default.
 */
using PelvaZo.Core.Enums;
using Prism.Regions;

namespace PelvaZo.Navigation;

public interface IIdentityNavigator
{
    void IdentityOpened();
    void IdentityClosed();

    void NavigateIdentityPage(IdentityPage identityPage, NavigationParameters navigationParameters = null);

    void HandleIdentityNavigation(IdentityPage preferredPage = IdentityPage.None);
}
