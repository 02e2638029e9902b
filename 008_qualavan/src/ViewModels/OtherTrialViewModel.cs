/*
 * View model for the screen reached through the OtherTrial key. Its heading shows the trial days
 * left, read from LicenseService at the moment Title is accessed. Back returns, Next opens
 * Feedback, and ContinueFreeTrialCommand opens the dashboard.
 */
using System;
using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

public class OtherTrialViewModel : ViewModelBase
{
    public RelayCommand BackCommand { get; }
    public RelayCommand NextCommand { get; }
    public RelayCommand ContinueFreeTrialCommand { get; }

    /// <summary>
    /// Recomputed from UtcNow on each read. Nothing raises PropertyChanged for it, so a bound
    /// heading keeps the value from when it was first read.
    /// </summary>
    public string Title => ComputeTitle(LicenseService.Current.GetDaysRemainingInTrial(DateTime.UtcNow));

    /// <summary>
    /// 0 and 1 day have their own translated headings. Any other count, for example 5, is inserted
    /// into the general heading by string.Format, and a missing translation gives an empty string.
    /// </summary>
    internal static string ComputeTitle(int daysRemaining) => daysRemaining switch
    {
        0 => TranslationService.GetValue("OtherTrial_Heading_0Days") ?? string.Empty,
        1 => TranslationService.GetValue("OtherTrial_Heading_1Day") ?? string.Empty,
        _ => string.Format(TranslationService.GetValue("OtherTrial_Heading") ?? string.Empty, daysRemaining),
    };

    public OtherTrialViewModel(INavigationService navigation)
    {
        BackCommand = new RelayCommand(navigation.NavigateBack);
        NextCommand = new RelayCommand(() => navigation.NavigateTo("Feedback"));
        ContinueFreeTrialCommand = new RelayCommand(Utilities.TakeUserToDashboard);
    }
}
