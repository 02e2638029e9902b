using PelvaZo.Core.Enums;
using PelvaZo.Navigation;
using Prism.Commands;
using Prism.Mvvm;

namespace PelvaZo.ViewModels;

/// <summary>
/// Shown when a footprint scan fails: a retry asks for the address again (its access token is
/// spent), back returns to the Identity page's home.
/// </summary>
public class IdentityScanErrorViewModel(IIdentityNavigator identityNavigator) : BindableBase
{
    private DelegateCommand _retryCommand;
    private DelegateCommand _backCommand;

    public DelegateCommand RetryCommand => _retryCommand ??= new DelegateCommand(() => identityNavigator.NavigateIdentityPage(IdentityPage.EmailEntry));

    public DelegateCommand BackCommand => _backCommand ??= new DelegateCommand(() => identityNavigator.NavigateIdentityPage(IdentityPage.Home));
}
