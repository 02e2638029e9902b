using PelvaZo.Core.Models;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The update notice App publishes through CheckForUpdatesEvent: the program is up to date after an
/// update, or an update of its components waits for it to restart. Restart lets the protection
/// service go on with the update (ProceedWithUIUpdate, as App does when no window is open); Later
/// closes the notice.
/// </summary>
public class CheckForUpdatesViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    /// <summary>The navigation parameter that carries the event's options.</summary>
    public const string OptionsParameter = "checkForUpdatesOptions";

    private readonly IEventAggregator _eventAggregator;
    private readonly IValreTec _valreTec;
    private CheckForUpdatesOptions _options = new();
    private DelegateCommand? _restartCommand;
    private DelegateCommand? _closeCommand;

    public CheckForUpdatesViewModel(IEventAggregator eventAggregator, IValreTec valreTec)
    {
        _eventAggregator = eventAggregator;
        _valreTec = valreTec;
    }

    public DelegateCommand RestartCommand => _restartCommand ??= new DelegateCommand(OnRestart, () => ShowPendingRestart);

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(Close);

    public bool KeepAlive => false;

    public bool ShowFullyUpdated => _options.ShowFullyUpdated;

    public bool ShowPendingRestart => _options.ShowPendingRestart;

    public string Title => ShowPendingRestart ? TranslationService.GetValue("DraberiaRestartRequired")
        : ShowFullyUpdated ? TranslationService.GetValue("DraberiaIsUpToDate") : string.Empty;

    public string Description => ShowPendingRestart ? TranslationService.GetValue("DraberiaNeedsRestart") : string.Empty;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _options = navigationContext?.Parameters?.GetValue<CheckForUpdatesOptions>(OptionsParameter) ?? new CheckForUpdatesOptions();
        RaisePropertyChanged(string.Empty);
        RestartCommand.RaiseCanExecuteChanged();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    private void OnRestart()
    {
        _valreTec.ProceedWithUIUpdate(0);
        Close();
    }

    private void Close() => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
}
