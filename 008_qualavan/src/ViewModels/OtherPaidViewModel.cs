/*
 * View model for the screen reached through the OtherPaid key. Back returns, Next opens Feedback,
 * and KeepDraberiaCommand calls Utilities.TakeUserToDashboard.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class OtherPaidViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand KeepDraberiaCommand { get; }

    public OtherPaidViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        KeepDraberiaCommand = new RelayCommand(Utilities.TakeUserToDashboard);
    }
}
