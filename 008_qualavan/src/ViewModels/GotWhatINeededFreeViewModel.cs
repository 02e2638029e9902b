/*
 * View model for the screen reached through the GotWhatINeededFree key. Back returns to the
 * previous screen, Next opens Feedback, and the third command calls
 * Utilities.SwitchToSilentProtection.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class GotWhatINeededFreeViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand SwitchToSilentProtectionCommand { get; }

    public GotWhatINeededFreeViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        SwitchToSilentProtectionCommand = new RelayCommand(Utilities.SwitchToSilentProtection);
    }
}
