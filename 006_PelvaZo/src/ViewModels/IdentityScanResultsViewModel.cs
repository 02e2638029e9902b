/*
 * Shows the cached address and, only when the cache holds scan results, loads the info view into
 * the results region, passing on the navigationSource it was given. Start over opens a
 * confirmation dialog. There the primary "Stay" button maps to No and the secondary "Start over"
 * button maps to Yes. Only Yes resets the identity cache and sends the flow back to the email
 * entry page.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Navigation;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels;

/// <summary>
/// The footprint scan's results for the cached address: the categories and their details
/// (IdentityScanResultsInfoView) in IdentityScanResultsRegion. Starting over, once confirmed,
/// forgets the address and its results and asks for an address again.
/// </summary>
public class IdentityScanResultsViewModel(IRegionManager regionManager, IIdentityCacheService identityCacheService,
    IIdentityNavigator identityNavigator, IDialogService dialogService) : BindableBase, INavigationAware
{
    private DelegateCommand _startOverCommand;
    private string _email;

    public DelegateCommand StartOverCommand => _startOverCommand ??= new DelegateCommand(OnStartOverCommand);

    public string Email
    {
        get => _email;
        set => SetProperty(ref _email, value);
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        Email = identityCacheService.Email;
        // A page asked for before any scan has no results to show.
        if (identityCacheService.IdentityScanResults != null)
        {
            // The navigationSource this page received is passed through, so the info view reports
            // the same source.
            regionManager.RequestNavigate("IdentityScanResultsRegion", "IdentityScanResultsInfoView", new NavigationParameters
            {
                { "navigationSource", navigationContext.Parameters.GetValue<string>("navigationSource") }
            });
        }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    private void OnStartOverCommand()
    {
        // The primary button is Stay and returns No, so the default choice keeps the results; only
        // the secondary Start over button yields Yes.
        var dialogParameters = new DialogParameters
        {
            { "title", TranslationService.GetValue("AreYouSureYouWantToExit") },
            { "header", TranslationService.GetValue("AreYouSureYouWantToExit") },
            { "body", TranslationService.GetValue("AreYouSureYouWantToExitDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("Stay") },
            { "buttonTextSecondary", TranslationService.GetValue("StartOver") },
            { "buttonResultPrimary", ButtonResult.No },
            { "buttonResultSecondary", ButtonResult.Yes },
            { "automationID", "dialogDfpStartOver" }
        };

        dialogService.ShowDialog("SimpleDialog", dialogParameters, result =>
        {
            if (result.Result == ButtonResult.Yes)
            {
                // The cache is reset before navigating because the email entry page reads its
                // address from the cache when it is shown.
                identityCacheService.ResetCache();
                identityNavigator.NavigateIdentityPage(IdentityPage.EmailEntry);
            }
        });
    }
}
