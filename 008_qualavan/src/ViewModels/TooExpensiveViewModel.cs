/*
 * View model for the "too expensive" screen. Its text, main button and Next target all depend on
 * the shared licence state and auto-renewal flag, read each time they are used. Trial and Free
 * users see the free-version text and go on to the discount screen. Paid users see
 * renewal-specific text and go straight to Feedback.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class TooExpensiveViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand PrimaryActionCommand { get; }

    public string Message
    {
        get
        {
            var license = LicenseService.Current;
            // The discard arms catch every state other than Trial and Free, including
            // Uninitialized, and split them on AutoRenewal.
            return license.LicenseState switch
            {
                LicenseState.Trial or LicenseState.Free => TranslationService.GetValue("TooExpensive_Body2TrialOrFree"),
                _ when license.AutoRenewal => TranslationService.GetValue("TooExpensive_Body2PaidAutoRenewal"),
                _ => TranslationService.GetValue("TooExpensive_Body2PaidNoAutoRenewal"),
            };
        }
    }

    public string PrimaryActionButtonText
    {
        get
        {
            var license = LicenseService.Current;
            // Uses the same split as Message so the button text always matches the body text.
            return license.LicenseState switch
            {
                LicenseState.Trial or LicenseState.Free => TranslationService.GetValue("ContinueWithFreeVersion"),
                _ when license.AutoRenewal => TranslationService.GetValue("TooExpensive_PrimaryActionPaidAutoRenewal"),
                _ => TranslationService.GetValue("TooExpensive_PrimaryActionPaidNoAutoRenewal"),
            };
        }
    }

    public TooExpensiveViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => NavigateToNextView(navigation));
        PrimaryActionCommand = new RelayCommand(PerformPrimaryAction);
    }

    /// <summary>
    /// Only Trial and Free users are shown the discount offer; every other state skips to Feedback.
    /// </summary>
    private static void NavigateToNextView(INavigationService navigation)
    {
        var license = LicenseService.Current.LicenseState;
        if (license is LicenseState.Trial or LicenseState.Free) {
            navigation.NavigateTo("TooExpensiveDiscount");
        } else {
            navigation.NavigateTo("Feedback");
        }
    }

    /// <summary>
    /// Only Paid with auto-renewal goes to the account page. Trial, Free and Paid without renewal
    /// go to the dashboard, and Uninitialized does nothing.
    /// </summary>
    private static void PerformPrimaryAction()
    {
        switch (LicenseService.Current.LicenseState)
        {
            case LicenseState.Trial:
                Utilities.TakeUserToDashboard();
                break;
            case LicenseState.Paid when LicenseService.Current.AutoRenewal:
                Utilities.TakeUserToMyAccount();
                break;
            case LicenseState.Paid:
                Utilities.TakeUserToDashboard();
                break;
            case LicenseState.Free:
                Utilities.TakeUserToDashboard();
                break;
            default: // do nothing
                break;
        }
    }
}
