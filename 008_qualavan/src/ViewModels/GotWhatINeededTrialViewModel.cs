/*
 * View model for the screen reached through the GotWhatINeededTrial key. Back returns, Next opens
 * Feedback, and the third command calls Utilities.SwitchToSilentProtection, exactly as the free
 * version does.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class GotWhatINeededTrialViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand SwitchToSilentProtectionCommand { get; }

    public GotWhatINeededTrialViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        SwitchToSilentProtectionCommand = new RelayCommand(Utilities.SwitchToSilentProtection);
    }
}
