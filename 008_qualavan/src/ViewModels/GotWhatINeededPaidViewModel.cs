/*
 * View model for the screen reached through the GotWhatINeededPaid key. Back returns, Next opens
 * Feedback, and DiscoverMoreFeaturesCommand calls Utilities.TakeUserToDashboard.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class GotWhatINeededPaidViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand DiscoverMoreFeaturesCommand { get; }

    public GotWhatINeededPaidViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        DiscoverMoreFeaturesCommand = new RelayCommand(Utilities.TakeUserToDashboard);
    }
}
