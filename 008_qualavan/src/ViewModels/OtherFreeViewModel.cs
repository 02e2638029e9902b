/*
 * View model for the screen reached through the OtherFree key. Back returns, Next opens Feedback,
 * and ContinueWithFreeVersionCommand calls Utilities.TakeUserToDashboard.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class OtherFreeViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand ContinueWithFreeVersionCommand { get; }

    public OtherFreeViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        ContinueWithFreeVersionCommand = new RelayCommand(Utilities.TakeUserToDashboard);
    }
}
