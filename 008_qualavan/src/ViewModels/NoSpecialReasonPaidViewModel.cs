/*
 * Holds the same three navigation commands as the free-version screen, with KeepDraberiaCommand
 * sending the user to the dashboard. The progress model is passed in rather than created, so the
 * caller decides which instance this screen shows.
 */
using System;
using

qualavan.Commands;
using

qualavan.Services;

namespace qualavan.ViewModels
{
    public class NoSpecialReasonPaidViewModel : ViewModelBase
    {
        public ProgressViewModel Progress { get; }

        public RelayCommand BackCommand { get; }
        public RelayCommand NextCommand { get; }
        public RelayCommand KeepDraberiaCommand { get; }

        public NoSpecialReasonPaidViewModel(INavigationService navigation, ProgressViewModel progress)
        {
            Progress = progress;
            BackCommand = new RelayCommand(navigation.NavigateBack);
            NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
            KeepDraberiaCommand = new RelayCommand(Utilities.TakeUserToDashboard);
        }
    }
}
