/*
 * Supplies the trial variant of the screen: the same back, Feedback and dashboard commands, plus a
 * heading that reports how many trial days remain.
 */
using System;
using

qualavan.Commands;
using

qualavan.Services;

namespace qualavan.ViewModels
{
    public class NoSpecialReasonTrialViewModel : ViewModelBase
    {
        public ProgressViewModel Progress { get; }

        public RelayCommand BackCommand { get; }
        public RelayCommand NextCommand { get; }
        public RelayCommand ContinueFreeTrialCommand { get; }

        public string Title
        {
            get
            {
                // Recomputed on every read against the current UTC time; nothing here raises
                // change notification, so the heading updates only when a binding re-reads it.
                int days = LicenseService.Current.GetDaysRemainingInTrial(DateTime.UtcNow);

                // Zero and one use their own translation keys; any other count, such as 5 or a
                // negative value, fills the general heading's format slot. A missing translation
                // yields an empty string.
                return days switch
                {
                    0 => TranslationService.GetValue("NoSpecialReasonTrial_Heading_0Days") ?? string.Empty,
                    1 => TranslationService.GetValue("NoSpecialReasonTrial_Heading_1Day") ?? string.Empty,
                    _ => string.Format(TranslationService.GetValue("NoSpecialReasonTrial_Heading") ?? string.Empty,
                                       days)
                };
            }
        }

        public NoSpecialReasonTrialViewModel(INavigationService navigation, ProgressViewModel progress)
        {
            Progress = progress;

            BackCommand = new RelayCommand(navigation.NavigateBack);
            NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
            ContinueFreeTrialCommand = new RelayCommand(Utilities.TakeUserToDashboard);
        }
    }
}
