/*
 * Shows the cached scan's personal information items and keeps a show/hide flag for their
 * sensitive parts. The show and hide commands set the flag to true or false, and navigating to the
 * view always sets it back to false. The item list is not copied: each read goes to the cache
 * service's current IdentityScanResults.
 */
using System.Collections.Generic;
using PelvaZo.Models.Identity;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class IdentityPersonalInformationViewModel(IIdentityCacheService identityCacheService) : BindableBase, INavigationAware
{
    #region Fields

    private readonly IIdentityCacheService _identityCacheService = identityCacheService;
    private DelegateCommand _showSensitiveInfoCommand;
    private DelegateCommand _hideSensitiveInfoCommand;
    private bool _showInfo;

    #endregion

    #region INavigationAware implementation

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // This also applies to a reused instance, because IsNavigationTarget accepts every
        // request, so details are hidden again after each return.
        ShowInfo = false;
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // Nothing to prepare.
    }

    #endregion

    #region Properties

    /// <summary>
    /// No change notification is raised for this property, so the binding picks up the list from
    /// the cache whenever it reads the property.
    /// </summary>
    public List<PersonalInformationItemViewModel> PersonalInformationItems => _identityCacheService.IdentityScanResults.PersonalInformationItems;

    public DelegateCommand ShowSensitiveInfoCommand
    {
        get
        {
            // The command is built lazily on the first access and then reused for later bindings.
            return _showSensitiveInfoCommand ?? (_showSensitiveInfoCommand = new DelegateCommand(ExecuteShowSensitiveInfoCommand));
        }
    }

    public DelegateCommand HideSensitiveInfoCommand
    {
        get
        {
            return _hideSensitiveInfoCommand ?? (_hideSensitiveInfoCommand = new DelegateCommand(ExecuteHideSensitiveInfoCommand));
        }
    }

    public bool ShowInfo
    {
        get => _showInfo;
        // SetProperty notifies the view only when the flag's value differs from the current one.
        set => SetProperty(ref _showInfo, value);
    }

    #endregion

    #region Methods

    private void ExecuteShowSensitiveInfoCommand()
    {
        ShowInfo = true;
    }

    private void ExecuteHideSensitiveInfoCommand()
    {
        ShowInfo = false;
    }

    #endregion
}
