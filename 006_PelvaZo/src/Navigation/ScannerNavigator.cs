using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Navigation;

/// <summary>
/// Moves the scanner panel between its pages through the scanner graph of the navigation
/// service, while the panel is shown. The threats page is due when a scan found threats that are
/// not cleaned yet, or when a cure finished after a reboot and has not been shown.
/// </summary>
public class ScannerNavigator : IScannerNavigator
{
    private readonly INavigationService _navigationService;
    private readonly IScanService _scanService;
    private readonly ICleanService _cleanService;
    private readonly IEventAggregator _eventAggregator;
    private bool _isOpen;
    private bool _threatsPending;

    public ScannerNavigator(INavigationService navigationService, IScanService scanService, ICleanService cleanService, IEventAggregator eventAggregator)
    {
        _navigationService = navigationService;
        _scanService = scanService;
        _cleanService = cleanService;
        _eventAggregator = eventAggregator;
        _scanService.ScanStateChanged += OnScanStateChanged;
        _cleanService.CleanStateChanged += OnCleanStateChanged;
    }

    public bool ShowThreatsPage => _threatsPending || _cleanService.IsDORCompleted(out _, out _, out _, out _);

    public void ScannerPanelOpened()
    {
        _isOpen = true;
    }

    /// <summary>The move to the scanner's root state tears the shown page down.</summary>
    public void ScannerPanelClosed()
    {
        _navigationService.TransitionToState(NavigationState.MainScanner);
        _isOpen = false;
    }

    /// <summary>The threats page goes on to the scan's results: the scanner's graph has no edge from it to the selection.</summary>
    public void CloseThreatsPage()
    {
        SetThreatsPending(false);
        NavigateScannerPage(ScannerEnums.ScannerPage.Results);
    }

    /// <summary>A cure finished after a reboot has been shown once it is on the threats page.</summary>
    public void ThreatsPageShown()
    {
        if (_cleanService.IsDORCompleted(out _, out _, out _, out _))
        {
            _cleanService.ClearDORCompletedStatus();
        }
    }

    public void NavigateScannerPage(ScannerEnums.ScannerPage scannerPage, NavigationParameters navigationParameters = null)
    {
        if (!_isOpen)
        {
            return;
        }

        var navigationState = scannerPage switch
        {
            ScannerEnums.ScannerPage.Progress => NavigationState.ScanProgress,
            ScannerEnums.ScannerPage.Threats => NavigationState.ScanThreats,
            ScannerEnums.ScannerPage.Reports => NavigationState.ScanReports,
            ScannerEnums.ScannerPage.Scheduler => NavigationState.ScanScheduler,
            ScannerEnums.ScannerPage.Results => NavigationState.ScanResults,
            _ => NavigationState.ScanSelect,
        };

        // The progress page has no edge back to the selection; that way goes through the
        // scanner's root.
        if (navigationState == NavigationState.ScanSelect)
        {
            _navigationService.TransitionToState(NavigationState.MainScanner);
        }

        _navigationService.TransitionToState(navigationState, navigationParameters);
    }

    /// <summary>The status tab shows the threats due, else a scan under way, else the scan selection.</summary>
    public void HandleScannerNavigation()
    {
        var scanState = _scanService.GetScanState();
        NavigateScannerPage(ShowThreatsPage ? ScannerEnums.ScannerPage.Threats
            : scanState is ScanState.ScanState_Scanning or ScanState.ScanState_Paused ? ScannerEnums.ScannerPage.Progress
            : ScannerEnums.ScannerPage.Select);
    }

    private void OnScanStateChanged(ScanState scanState)
    {
        if (scanState == ScanState.ScanState_Completed && _scanService.CurrentScanThreats.Count > 0)
        {
            SetThreatsPending(true);
        }
    }

    private void OnCleanStateChanged(CleanStateChangeDetails details)
    {
        if (details.CleanState is _CleanState.CS_COMPLETED or _CleanState.CS_COMPLETED_NO_RESTART or _CleanState.CS_COMPLETED_RESTART_REQUIRED)
        {
            SetThreatsPending(false);
        }
    }

    private void SetThreatsPending(bool pending)
    {
        if (_threatsPending != pending)
        {
            _threatsPending = pending;
            _eventAggregator.GetEvent<ShowThreatsPageChanged>().Publish(ShowThreatsPage);
        }
    }
}
