/*
 * Holds the display data for one account found by an identity scan: site name, site domain, a list
 * of usernames and a logo object. Each property setter goes through Prism's SetProperty, so the UI
 * is notified whenever a property is replaced.
 */
using Prism.Mvvm;
using System.Collections.Generic;

namespace PelvaZo.Models.Identity;

public class AccountViewModel : BindableBase
{
    private string _siteName;
    public string SiteName
    {
        get => _siteName;
        set => SetProperty(ref _siteName, value);
    }

    private string _siteDomain;
    public string SiteDomain
    {
        get => _siteDomain;
        set => SetProperty(ref _siteDomain, value);
    }

    /// <summary>
    /// SetProperty compares lists by reference, so adding or removing usernames in the existing
    /// list raises no change notification; only assigning a new list does.
    /// </summary>
    private List<string> _username;
    public List<string> Username
    {
        get => _username;
        set => SetProperty(ref _username, value);
    }

    private object _logo;
    public object Logo
    {
        get => _logo;
        set => SetProperty(ref _logo, value);
    }

    /// <summary>
    /// The constructor writes the backing fields directly, so building the object raises no
    /// PropertyChanged events.
    /// </summary>
    public AccountViewModel(string siteName, string siteDomain, List<string> username, object logo)
    {
        _siteName = siteName;
        _siteDomain = siteDomain;
        _username = username;
        _logo = logo;
    }
}
