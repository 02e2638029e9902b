/*
 * Root view model that exposes the current screen and the window's title-bar commands. It builds
 * one NavigationService whose factory turns screen keys into view models. The start screen is
 * created once and reused, while every other screen gets a fresh instance each time it is
 * requested. Construction ends by navigating to "Start".
 */
using qualavan.Commands;
using qualavan.Services;
using System.Windows;

namespace qualavan.ViewModels;

public class MainViewModel : ViewModelBase
{
    private ViewModelBase? _currentViewModel;

    public ViewModelBase? CurrentViewModel
    {
        get => _currentViewModel;
        // SetProperty raises PropertyChanged only when the screen instance actually changes.
        set => SetProperty(ref _currentViewModel, value);
    }

    public RelayCommand MinimizeCommand { get; }
    public RelayCommand MaximizeCommand { get; }
    public RelayCommand CloseCommand { get; }

    public MainViewModel()
    {
        MinimizeCommand = new RelayCommand(() =>
        {
            // MainWindow can be null, for instance before a window is assigned, so both window
            // commands do nothing then.
            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.WindowState = WindowState.Minimized;
            }
        });

        MaximizeCommand = new RelayCommand(() =>
        {
            if (Application.Current.MainWindow != null)
            {
                // Toggles the window: Maximized goes to Normal, and any other state goes to
                // Maximized.
                Application.Current.MainWindow.WindowState =
                    Application.Current.MainWindow.WindowState == WindowState.Maximized
                    ? WindowState.Normal
                    : WindowState.Maximized;
            }
        });

        CloseCommand = new RelayCommand(Utilities.AbortUninstall);

        // Declared before the factory lambda so the lambda captures the variable. The lambda runs
        // later, on navigation, after the variable holds the service.
        INavigationService? navigation = null;

        // StartViewModel is created without navigation because the service does not exist yet.
        // SetNavigation wires it in once the service is built.
        var startViewmModel = new StartViewModel(null);

        // Keys must match those built in StartViewModel ("GotWhatINeeded" and "Other" plus the
        // licence name) and in the screens' Next commands. An unmatched key, such as one built
        // from Uninitialized, falls through to the start screen.
        navigation = new NavigationService(this, key =>
        {
            return key switch
            {
                "Start" => startViewmModel,

                "TooManyNotifications" => new TooManyNotificationsViewModel(navigation),
                "TooExpensive" => new TooExpensiveViewModel(navigation),
                "TooExpensiveDiscount" => new TooExpensiveDiscountViewModel(navigation),
                "DoesntWorkProperly" => new DoesntWorkProperlyViewModel(navigation),

                "GotWhatINeededFree" => new GotWhatINeededFreeViewModel(navigation),

                "GotWhatINeededTrial" => new GotWhatINeededTrialViewModel(navigation),

                "GotWhatINeededPaid" => new GotWhatINeededPaidViewModel(navigation),

                "OtherTrial" => new OtherTrialViewModel(navigation),
                "OtherPaid" => new OtherPaidViewModel(navigation),
                "OtherFree" => new OtherFreeViewModel(navigation),

                "Feedback" => new FeedbackViewModel(navigation),

                "LastRetention" => new LastRetentionViewModel(),

                _ => HandleUnknownKey(startViewmModel, key),
            };
        });

        // This must run before NavigateTo, or the start screen's commands would have no navigation
        // to call.
        startViewmModel.SetNavigation(navigation);
        navigation.NavigateTo("Start");
    }


    /// <summary>
    /// Logs the bad key and returns the shared start screen, so navigation always receives a view
    /// model.
    /// </summary>
    private static StartViewModel HandleUnknownKey(StartViewModel startViewModel, string key)
    {
        Utilities.Log($"Unexpected view key '{key}'");
        return startViewModel;
    }
}
