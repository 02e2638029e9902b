/*
 * Builds the first screen's list of reasons and records the user's choice in TelemetryService
 * before navigating. Targets for the licence-specific screens come from the licence state at
 * construction time, so LicenseService must be initialized before this view model is built.
 * Navigation may be supplied later through SetNavigation; until then the commands record telemetry
 * but do not navigate.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using qualavan.Commands;
using qualavan.Models;
using qualavan.Services;

namespace qualavan.ViewModels;

public class StartViewModel : ViewModelBase
{
    private INavigationService? _navigation;
    public ObservableCollection<OptionButtonModel> Options { get; }

    public RelayCommand<OptionButtonModel?> SelectOptionCommand { get; }
    public RelayCommand CancelCommand { get; }
    public RelayCommand SkipThisStepCommand { get; }

    public StartViewModel(INavigationService? navigation)
    {
        _navigation = navigation;

        // The enum name, for example "Trial", becomes part of the keys "OtherTrial" and
        // "GotWhatINeededTrial" that MainViewModel's factory recognises.
        var licenseType = LicenseService.Current.LicenseState.ToString();
        var otherViewKey = $"Other{licenseType}";

        var tempList = new System.Collections.Generic.List<OptionButtonModel>
        {
            new OptionButtonModel(TranslationService.GetValue("Start_Option_TooManyNotifications") ?? string.Empty, "TooManyNotifications"),
            new OptionButtonModel(TranslationService.GetValue("Start_Option_TooExpensive") ?? string.Empty, "TooExpensive"),
            new OptionButtonModel(TranslationService.GetValue("Start_Option_DoesntWorkProperly") ?? string.Empty, "DoesntWorkProperly"),
            new OptionButtonModel(
                TranslationService.GetValue("Start_Option_GotWhatINeeded") ?? string.Empty,
                "GotWhatINeeded" + licenseType)
        };

        // randomize the order except for "Something else".
        var rng = new System.Random();
        // Sorting by a random key shuffles the four reasons. The "other" option is added after the
        // shuffle, so it is always last.
        var randomized = tempList.OrderBy(_ => rng.Next()).ToList();
        randomized.Add(new OptionButtonModel(TranslationService.GetValue("Start_Option_Other") ?? string.Empty, otherViewKey));
        Options = new ObservableCollection<OptionButtonModel>(randomized);

        CancelCommand = new RelayCommand(Utilities.AbortUninstall);

        SelectOptionCommand = new RelayCommand<OptionButtonModel?>(btn =>
        {
            // A null parameter, for example from an unbound command, is ignored before any
            // telemetry is written.
            if (btn is null)
                return;
            // didn't select skip button
            var telemetry = TelemetryService.Current;
            telemetry.IsSkipFlow = false;
            telemetry.SelectedOption = btn.NavigationTarget;
            _navigation?.NavigateTo(btn.NavigationTarget);
        });

        SkipThisStepCommand = new RelayCommand(() =>
        {
            var telemetry = TelemetryService.Current;
            // Skipping is recorded with an empty option and leads to the same licence-specific
            // "Other" screen as choosing that option.
            telemetry.IsSkipFlow = true;
            telemetry.SelectedOption = string.Empty;
            _navigation?.NavigateTo(otherViewKey);
        });
    }

    /// <summary>
    /// Called by MainViewModel after the navigation service exists, breaking the circular
    /// dependency between the two.
    /// </summary>
    public void SetNavigation(INavigationService navigation) => _navigation = navigation;
}
