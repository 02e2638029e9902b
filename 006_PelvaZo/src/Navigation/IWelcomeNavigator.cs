/*
 * Declares welcome page navigation with optional parameters, the flow's opened and closed
 * notifications, and a call that closes the flow.
 */
using PelvaZo.Core.Enums;
using Prism.Regions;

namespace PelvaZo.Navigation;

public interface IWelcomeNavigator
{
    void NavigateWelcomePage(WelcomePage welcomePage, NavigationParameters navigationParameters = null);
    void WelcomeFlowOpened();
    void WelcomeFlowClosed();
    void CloseWelcomeFlow();
}
