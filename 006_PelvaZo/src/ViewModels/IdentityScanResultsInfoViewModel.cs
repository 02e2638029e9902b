/*
 * Builds a menu of five scan-result categories from the cached identity scan, each paired with its
 * item count, and controls which detail view fills "IdentityItemsDetailsRegion". On arrival it
 * rebuilds the categories and selects the first one, data breaches. Selecting a category records a
 * "Show DFPScanReport" event, marks that menu entry as selected, then navigates either to the
 * category's detail view or, when its count is zero, to a shared not-found view filled with
 * translated texts. On leaving, it removes the active detail view, and KeepAlive is false.
 */
using System.Collections.Generic;
using PelvaZo.Core.Identity;
using PelvaZo.Extensions;
using PelvaZo.Models.Identity;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class IdentityScanResultsInfoViewModel(IRegionManager regionManager, IAmplitudeService amplitudeService, IIdentityCacheService identityCacheService) : BindableBase, INavigationAware, IRegionMemberLifetime
{
    #region Fields

    private readonly IRegionManager _regionManager = regionManager;
    private readonly IAmplitudeService _amplitudeService = amplitudeService;
    private readonly IIdentityCacheService _identityCacheService = identityCacheService;
    private DelegateCommand<IdentityScanResultsCategoryViewModel> _menuCommand;
    private List<IdentityScanResultsCategoryViewModel> _scanResultsCategories;
    /// <summary>
    /// Holds the "navigationSource" value received on arrival. Only the data-breaches and default
    /// navigations pass it on.
    /// </summary>
    private string _navigationSource = string.Empty;

    #endregion

    #region INavigationAware implementation

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // The result is null when the context or its parameters are null, and it is forwarded as
        // is.
        _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");

        // The categories must exist before the menu call below, because ExecuteMenuCommand and
        // SetButtonSelected iterate _scanResultsCategories.
        InitializeCategories();
        // Index 0 is always DataBreaches, because of the list order in InitializeCategories, so
        // each visit opens on data breaches.
        ExecuteMenuCommand(_scanResultsCategories[0]);
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        // Clears the detail region so a category view from this visit is not left behind.
        _regionManager.RemoveActiveViewByRegionName("IdentityItemsDetailsRegion");
    }

    #endregion

    #region Commands

    public DelegateCommand<IdentityScanResultsCategoryViewModel> MenuCommand
    {
        get
        {
            // Created on the first get and cached. The command parameter is the clicked category
            // view model.
            return _menuCommand ?? (_menuCommand = new DelegateCommand<IdentityScanResultsCategoryViewModel>(ExecuteMenuCommand));
        }
    }

    #endregion

    #region Properties

    public List<IdentityScanResultsCategoryViewModel> Categories => _scanResultsCategories;
    /// <summary>
    /// With false, Prism removes this view from its region when it is deactivated.
    /// </summary>
    public bool KeepAlive => false;

    #endregion

    #region Methods

    private void InitializeCategories()
    {
        // The results are read once, so all five counts come from the same results object.
        IdentityScanResultsModel identityScanResults = _identityCacheService.IdentityScanResults;

        List<DataBreachViewModel> dataBreaches = identityScanResults.DataBreaches;
        List<PersonalInformationItemViewModel> personalInformationItems = identityScanResults.PersonalInformationItems;
        List<PersonalInformationItemViewModel> ssns = identityScanResults.Ssns;
        List<PasswordViewModel> passwords = identityScanResults.Passwords;
        List<AccountViewModel> accounts = identityScanResults.Accounts;

        // The list order sets the menu order. A null list counts as 0: for example, if Passwords
        // is null, the Passwords entry gets Count 0 and later opens the not-found view.
        _scanResultsCategories =
        [
            new IdentityScanResultsCategoryViewModel(IdentityScanResultCategoryName.DataBreaches, dataBreaches?.Count ?? 0),
            new IdentityScanResultsCategoryViewModel(IdentityScanResultCategoryName.Ssn, ssns?.Count ?? 0),
            new IdentityScanResultsCategoryViewModel(IdentityScanResultCategoryName.Passwords, passwords?.Count ?? 0),
            new IdentityScanResultsCategoryViewModel(IdentityScanResultCategoryName.PersonalInformation, personalInformationItems?.Count ?? 0),
            new IdentityScanResultsCategoryViewModel(IdentityScanResultCategoryName.Accounts, accounts?.Count ?? 0)
        ];
        // Categories has no setter, so the change notification is raised by hand after the list is
        // replaced.
        RaisePropertyChanged(nameof(Categories));
    }

    private void ExecuteMenuCommand(IdentityScanResultsCategoryViewModel category)
    {
        // This is built for every call, but only the data-breaches and default navigations use it.
        var navigationParameters = new NavigationParameters
        {
            { "navigationSource", _navigationSource }
        };

        switch (category.Name)
        {
            case IdentityScanResultCategoryName.DataBreaches:
                _amplitudeService.AddEvent("Show DFPScanReport", new AmplitudeEventProperties { Content = "dataBreaches" });
                // Selection is updated before the count check, so an empty category still shows as
                // chosen in the menu.
                SetButtonSelected(category.Name);
                // For example, a DataBreaches count of 0 shows the not-found view with the
                // NoDataBreaches texts, and the break skips the detail navigation.
                if (category.Count == 0)
                {
                    ShowResultsNotFound(
                        TranslationService.GetValue("NoDataBreachesFound"),
                        TranslationService.GetValue("DataBreachesDescription"),
                        TranslationService.GetValue("NoDataBreachesFoundDescription"));
                    break;
                }
                _regionManager.RequestNavigate("IdentityItemsDetailsRegion", "IdentityDataBreachesView", navigationParameters);
                break;

            case IdentityScanResultCategoryName.Ssn:
                _amplitudeService.AddEvent("Show DFPScanReport", new AmplitudeEventProperties { Content = "SSN" });
                SetButtonSelected(category.Name);
                if (category.Count == 0)
                {
                    ShowResultsNotFound(
                        TranslationService.GetValue("NoSsnFound"),
                        TranslationService.GetValue("SsnDescription"),
                        TranslationService.GetValue("NoSsnFoundDescription"));
                    break;
                }
                // Unlike data breaches, this navigation and the later category navigations pass no
                // parameters.
                _regionManager.RequestNavigate("IdentityItemsDetailsRegion", "IdentitySsnView");
                break;

            case IdentityScanResultCategoryName.Passwords:
                _amplitudeService.AddEvent("Show DFPScanReport", new AmplitudeEventProperties { Content = "Passwords" });
                SetButtonSelected(category.Name);
                if (category.Count == 0)
                {
                    ShowResultsNotFound(
                        TranslationService.GetValue("NoPasswordsFound"),
                        TranslationService.GetValue("PasswordsDescription"),
                        TranslationService.GetValue("NoPasswordsFoundDescription"));
                    break;
                }
                _regionManager.RequestNavigate("IdentityItemsDetailsRegion", "IdentityPasswordsView");
                break;

            case IdentityScanResultCategoryName.PersonalInformation:
                _amplitudeService.AddEvent("Show DFPScanReport", new AmplitudeEventProperties { Content = "PersonalInformation" });
                SetButtonSelected(category.Name);
                if (category.Count == 0)
                {
                    ShowResultsNotFound(
                        TranslationService.GetValue("NoPersonalInformationFound"),
                        TranslationService.GetValue("PersonalInformationDescription"),
                        TranslationService.GetValue("NoPersonalInformationFoundDescription"));
                    break;
                }
                _regionManager.RequestNavigate("IdentityItemsDetailsRegion", "IdentityPersonalInformationView");
                break;

            case IdentityScanResultCategoryName.Accounts:
                _amplitudeService.AddEvent("Show DFPScanReport", new AmplitudeEventProperties { Content = "Accounts" });
                SetButtonSelected(category.Name);
                if (category.Count == 0)
                {
                    ShowResultsNotFound(
                        TranslationService.GetValue("NoAccountsFound"),
                        TranslationService.GetValue("AccountsDescription"),
                        TranslationService.GetValue("NoAccountsFoundDescription"));
                    break;
                }
                _regionManager.RequestNavigate("IdentityItemsDetailsRegion", "IdentityAccountsView");
                break;

            default:
                // Any other name goes straight to the data-breaches view, with no event, no
                // selection change and no count check.
                _regionManager.RequestNavigate("IdentityItemsDetailsRegion", "IdentityDataBreachesView", navigationParameters);
                break;
        }
    }

    private void ShowResultsNotFound(string header, string description, string details)
    {
        // The three translated strings are passed as "header", "description" and "details" to the
        // one not-found view that all categories share.
        _regionManager.RequestNavigate("IdentityItemsDetailsRegion", "IdentityCategoryResultsNotFoundView", new NavigationParameters
        {
            { "header", header },
            { "description", description },
            { "details", details }
        });
    }

    private void SetButtonSelected(IdentityScanResultCategoryName name)
    {
        foreach (IdentityScanResultsCategoryViewModel category in _scanResultsCategories)
        {
            // Only entries whose Name matches end up selected, and all others are cleared. Because
            // the five names are distinct, a known name leaves exactly one entry selected.
            category.IsSelected = Equals(category.Name, name);
        }
    }

    #endregion
}
