/*
 * Backs a screen with three exits: back through the navigation service, forward to the "Feedback"
 * page, or straight to the dashboard through Utilities. The progress model is injected, not
 * created, so the caller chooses the instance shown.
 */
using System;
using

qualavan.Commands;
using

qualavan.Services;

namespace qualavan.ViewModels
{
    public class NoSpecialReasonFreeViewModel : ViewModelBase
    {
        public ProgressViewModel Progress { get; }

        public RelayCommand BackCommand { get; }
        public RelayCommand NextCommand { get; }
        public RelayCommand ContinueWithFreeVersionCommand { get; }

        public NoSpecialReasonFreeViewModel(INavigationService navigation, ProgressViewModel progress)
        {
            Progress = progress;

            BackCommand = new RelayCommand(navigation.NavigateBack);
            NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
            ContinueWithFreeVersionCommand = new RelayCommand(Utilities.TakeUserToDashboard);
        }
    }
}
