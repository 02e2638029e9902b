/*
 * Collects the address for an identity scan and restores the cached one each time the page is
 * shown. The scan command is enabled only while the address passes the validity check. Running it
 * asks the identity API to send a verification code. On success it caches the address and opens
 * the verify-email modal with the address, the returned nonce and a navigation source. On failure
 * it shows a no-connection message and does not open the modal.
 */
using System.Threading.Tasks;
using PelvaZo.Core;
using PelvaZo.Core.Extensions;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Identity;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

/// <summary>
/// The identity page that asks for the address to scan: the back end mails a code to it, and the
/// e-mail verification modal takes the code and hands its access token to the scan.
/// </summary>
public class IdentityEmailEntryViewModel(IEventAggregator eventAggregator, IIdentityApi identityApi, IIdentityCacheService identityCacheService)
    : BindableBase, INavigationAware
{
    private DelegateCommand<string> _scanCommand;
    private string _email;
    private string _errorMessage = string.Empty;

    /// <summary>
    /// ObservesProperty re-runs the can-execute check whenever Email raises a change, so the button
    /// follows the address's validity as the user types.
    /// </summary>
    public DelegateCommand<string> ScanCommand => _scanCommand ??= new DelegateCommand<string>(
        async automationId => await OnScanCommand(automationId), _ => Email.IsValidEmail()).ObservesProperty(() => Email);

    public string Email
    {
        get => _email;
        set => SetProperty(ref _email, value);
    }

    public string ErrorMessage
    {
        get => _errorMessage;
        set => SetProperty(ref _errorMessage, value);
    }

    public virtual void OnNavigatedTo(NavigationContext navigationContext)
    {
        Email = identityCacheService.Email;
        ErrorMessage = string.Empty;
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    private async Task OnScanCommand(string automationId)
    {
        // Cleared first so a message from an earlier failed attempt does not stay visible while
        // the new request runs.
        ErrorMessage = string.Empty;
        var response = await identityApi.PostTriggerEmailVerificationCode(new IdentityTriggerEmailVerificationCode { Data = Email });
        if (!response.Success)
        {
            ErrorMessage = TranslationService.GetValue("NoConnection");
            return;
        }

        // The address is cached only after the code was sent, so a later visit restores it through
        // OnNavigatedTo.
        identityCacheService.Email = Email;
        // The navigation source joins the flow's source string and the caller's automation id with
        // a dot; an automation id of "scanButton" makes it end in ".scanButton".
        eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.OmniscanDfpVerifyEmail, new NavigationParameters
        {
            { "email", Email },
            { "nonce", response.Response.Nonce },
            { "navigationSource", $"{AmplitudeEventPropertyStrings.IdentityFlowSource}.{automationId}" }
        });
    }
}
