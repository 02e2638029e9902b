/*
 * View model for the "too many notifications" screen. Back returns, Next opens Feedback, and
 * SilenceNotificationsCommand calls Utilities.SilenceNotifications.
 */
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class TooManyNotificationsViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand SilenceNotificationsCommand { get; }

    public TooManyNotificationsViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        SilenceNotificationsCommand = new RelayCommand(Utilities.SilenceNotifications);
    }
}
