/*
 * Shows the cached scan's password list together with a flag that controls whether sensitive
 * details are visible. Two commands set the flag to true or false, and each arrival at the view
 * sets it back to false. Passwords is read from the cache service on every get, so a binding shows
 * whatever the cached results hold when it reads the property.
 */
using System.Collections.Generic;
using PelvaZo.Models.Identity;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class IdentityPasswordsViewModel(IIdentityCacheService identityCacheService) : BindableBase, INavigationAware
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
        // The reset also runs when an existing instance is reused (IsNavigationTarget always
        // returns true), so sensitive values start hidden on every visit.
        ShowInfo = false;
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // Returning true lets the region reuse this instance for any navigation request instead of
        // creating a new one.
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // Nothing to prepare.
    }

    #endregion

    #region Commands

    public DelegateCommand ShowSensitiveInfoCommand
    {
        get
        {
            // The command is created on the first get and cached, so every binding gets the same
            // instance.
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

    #endregion

    #region Properties

    public List<PasswordViewModel> Passwords => _identityCacheService.IdentityScanResults.Passwords;

    public bool ShowInfo
    {
        get => _showInfo;
        // SetProperty raises PropertyChanged only when the stored value actually changes.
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
