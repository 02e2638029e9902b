using qualavan.Commands;
using qualavan.Services;

namespace qualavan.ViewModels;

/// <summary>
/// The last screen: keeping the product opens the dashboard, continuing lets the uninstall go on.
/// </summary>
public class LastRetentionViewModel : ViewModelBase
{
    public RelayCommand KeepDraberiaCommand { get; }
    public RelayCommand ContinueUninstallingCommand { get; }

    public LastRetentionViewModel()
    {
        KeepDraberiaCommand = new RelayCommand(Utilities.TakeUserToDashboard);
        ContinueUninstallingCommand = new RelayCommand(Utilities.ContinueUninstall);
    }
}
