/*
 * Declares open and close notifications for the free wizard, and page navigation with optional
 * parameters.
 */
using PelvaZo.Enums;
using Prism.Regions;

namespace PelvaZo.Navigation;

public interface IFreeWizardNavigator
{
    void Opened();
    void Closed();

    void NavigatePage(FreeWizardPage freeWizardPage, NavigationParameters navigationParameters = null);
}
