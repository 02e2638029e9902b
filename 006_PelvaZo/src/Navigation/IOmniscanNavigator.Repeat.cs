/*
 * Declares Omniscan open and close notifications and navigation to a given Omniscan page.
 */
using PelvaZo.Enums;
using Prism.Regions;

namespace PelvaZo.Navigation;

public interface IOmniscanNavigator
{
    void Opened();
    void Closed();
    void NavigatePage(OmniscanPage page, NavigationParameters navigationParameters = null);
}
