using System;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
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
/// The CheckForUpdates modal. With the options of App's update notice (CheckForUpdatesEvent) it
/// says that the program is up to date after an update, or that an update of its components waits
/// for it to restart; Restart lets the protection service go on with the update
/// (ProceedWithUIUpdate, as App does when no window is open). Opened without options (About's and
/// the general settings' Check for updates) it checks for updates through the update service and
/// shows the stages the service reports: a running scan or update check is waited for, a found
/// update is offered (with the VPN warning first while the VPN is connected), a downloaded
/// installer asks to close and install.
/// </summary>
public class CheckForUpdatesViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    /// <summary>The navigation parameter that carries the event's options.</summary>
    public const string OptionsParameter = "checkForUpdatesOptions";

    private const string SupportSiteUrl = "https://links.draberia.com/windows/support/help_center";

    /// <summary>What the modal shows; each stage has its title and text in the check for updates section.</summary>
    private enum Stage
    {
        None, FullyUpdated, PendingRestart, ScanInProgress, ScanPaused, UpdateInProgress, VpnWarning, Checking, Downloading,
        Installing, UpToDate, NewVersion, RunInstaller, RestartRequired, Error
    }

    private readonly IEventAggregator _eventAggregator;
    private readonly IValreTec _valreTec;
    private readonly IUpdateService _updateService;
    private readonly IScanService _scanService;
    private readonly IVPNService _vpnService;
    private readonly IOSFacilities _osFacilities;
    private Stage _stage;
    private bool _applying;
    private bool _updateFound;
    private bool _installerDownloaded;
    private bool _subscribed;
    private DelegateCommand? _restartCommand;
    private DelegateCommand? _closeCommand;
    private DelegateCommand? _updateNowCommand;
    private DelegateCommand? _startUpdateCommand;
    private DelegateCommand? _installCommand;
    private DelegateCommand? _supportSiteCommand;

    public CheckForUpdatesViewModel(IEventAggregator eventAggregator, IValreTec valreTec, IUpdateService updateService, IScanService scanService,
        IVPNService vpnService, IOSFacilities osFacilities)
    {
        _eventAggregator = eventAggregator;
        _valreTec = valreTec;
        _updateService = updateService;
        _scanService = scanService;
        _vpnService = vpnService;
        _osFacilities = osFacilities;
    }

    public DelegateCommand RestartCommand => _restartCommand ??= new DelegateCommand(OnRestart, () => ShowPendingRestart);

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(Close);

    /// <summary>A found update: the VPN warning first while the VPN is connected, else the update starts.</summary>
    public DelegateCommand UpdateNowCommand => _updateNowCommand ??= new DelegateCommand(() =>
    {
        if (_vpnService.VpnState == VpnState.Connected)
        {
            SetStage(Stage.VpnWarning);
        }
        else
        {
            RunUpdate(apply: true);
        }
    });

    public DelegateCommand StartUpdateCommand => _startUpdateCommand ??= new DelegateCommand(() => RunUpdate(apply: true));

    /// <summary>Runs the downloaded installer, which closes the program.</summary>
    public DelegateCommand InstallCommand => _installCommand ??= new DelegateCommand(() =>
    {
        _updateService.InstallNow();
        Close();
    });

    public DelegateCommand SupportSiteCommand => _supportSiteCommand ??= new DelegateCommand(() => _osFacilities.OpenUrl(new Uri(SupportSiteUrl)));

    public bool KeepAlive => false;

    public bool ShowFullyUpdated => _stage == Stage.FullyUpdated;

    public bool ShowPendingRestart => _stage == Stage.PendingRestart;

    public bool IsChecking => _stage is Stage.Checking or Stage.Downloading or Stage.Installing;

    public bool ShowUpdateNow => _stage == Stage.NewVersion;

    public bool ShowStartUpdate => _stage == Stage.VpnWarning;

    public bool ShowInstall => _stage == Stage.RunInstaller;

    public bool ShowSupportSite => _stage == Stage.Error;

    public string Title => TranslationService.GetValue(_stage switch
    {
        Stage.FullyUpdated or Stage.UpToDate => "DraberiaIsUpToDate",
        Stage.PendingRestart or Stage.RunInstaller => "DraberiaRestartRequired",
        Stage.ScanInProgress => "ScanInProgressDots",
        Stage.ScanPaused => "ScanPaused",
        Stage.UpdateInProgress => "UpdateInProgress",
        Stage.VpnWarning => "VPNWillDisconnect",
        Stage.Checking => "CheckingForUpdatesDots",
        Stage.Downloading => "DownloadingUpdate",
        Stage.Installing => "InstallingUpdate",
        Stage.NewVersion => "NewVersionAvailable",
        Stage.RestartRequired => "RestartRequired",
        Stage.Error => "SomethingWentWrong",
        _ => null
    } ?? string.Empty);

    public string Description => _stage switch
    {
        Stage.PendingRestart => TranslationService.GetValue("DraberiaNeedsRestart"),
        Stage.ScanInProgress or Stage.ScanPaused => TranslationService.GetValue("WaitForScanFinish"),
        Stage.UpdateInProgress => TranslationService.GetValue("UnableCheckUpdateInProgress"),
        Stage.VpnWarning => TranslationService.GetValue("VPNWillDisconnectDescription"),
        Stage.NewVersion => TranslationService.GetValue("UpdateAvailableDescription"),
        Stage.RunInstaller => $"{TranslationService.GetValue("DraberiaRunInstaller")} {TranslationService.GetValue("DraberiaCloseAndInstall")}",
        Stage.Error => TranslationService.GetValue("SomethingWentWrongDescription"),
        _ => string.Empty
    };

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        var options = navigationContext?.Parameters?.GetValue<CheckForUpdatesOptions>(OptionsParameter);
        var scanState = options == null ? _scanService.GetScanState() : ScanState.Clean;
        if (options != null)
        {
            SetStage(options.ShowPendingRestart ? Stage.PendingRestart : options.ShowFullyUpdated ? Stage.FullyUpdated : Stage.None);
        }
        else if (scanState is ScanState.Scanning or ScanState.Paused)
        {
            SetStage(scanState == ScanState.Paused ? Stage.ScanPaused : Stage.ScanInProgress);
        }
        else if (_updateService.IsComponentUpdateInProgress || _updateService.UpdatePhase is _UpdatePhase.UpdatePhaseCheck
                     or _UpdatePhase.UpdatePhaseFoundUpdate or _UpdatePhase.UpdatePhaseDownload or _UpdatePhase.UpdatePhaseApply)
        {
            SetStage(Stage.UpdateInProgress);
        }
        else
        {
            RunUpdate(apply: false);
        }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) => Subscribe(false);

    /// <summary>
    /// Checks the installer, the controllers and the database package; a check only reports what it
    /// finds, an update applies it as it arrives.
    /// </summary>
    private void RunUpdate(bool apply)
    {
        (_applying, _updateFound, _installerDownloaded) = (apply, false, false);
        Subscribe(true);
        SetStage(Stage.Checking);
        if (_updateService.Update(true, true, true, apply) != 0)
        {
            SetStage(Stage.Error);
        }
    }

    private void Subscribe(bool subscribe)
    {
        if (subscribe == _subscribed)
        {
            return;
        }

        _subscribed = subscribe;
        if (subscribe)
        {
            _updateService.UpdatePhaseChanged += OnUpdatePhaseChanged;
            _updateService.UpdateProgress += OnUpdateProgress;
            _updateService.UpdateAvailable += OnUpdateAvailable;
            _updateService.UpdateDownloaded += OnUpdateDownloaded;
            _updateService.UpdateApplied += OnUpdateApplied;
            _updateService.ControllerState += OnControllerState;
        }
        else
        {
            _updateService.UpdatePhaseChanged -= OnUpdatePhaseChanged;
            _updateService.UpdateProgress -= OnUpdateProgress;
            _updateService.UpdateAvailable -= OnUpdateAvailable;
            _updateService.UpdateDownloaded -= OnUpdateDownloaded;
            _updateService.UpdateApplied -= OnUpdateApplied;
            _updateService.ControllerState -= OnControllerState;
        }
    }

    private void OnUpdatePhaseChanged(_UpdatePhase phase)
    {
        if (!IsChecking)
        {
            return;
        }

        switch (phase)
        {
            case _UpdatePhase.UpdatePhaseCheck:
                SetStage(Stage.Checking);
                break;
            case _UpdatePhase.UpdatePhaseDownload:
                SetStage(Stage.Downloading);
                break;
            case _UpdatePhase.UpdatePhaseApply:
                SetStage(Stage.Installing);
                break;
            case _UpdatePhase.UpdatePhaseNeedReboot:
                SetStage(Stage.RestartRequired);
                break;
            case _UpdatePhase.UpdatePhaseComplete or _UpdatePhase.UpdatePhaseIdle:
                // A check that found an update offers it; an update whose installer arrived asks to run it.
                SetStage(_installerDownloaded ? Stage.RunInstaller : _updateFound && !_applying ? Stage.NewVersion : Stage.UpToDate);
                break;
        }
    }

    private void OnUpdateProgress(_UpdatePackageType package, _UpdatePhase phase, int stage, int stageCount, int errorCode)
    {
        if (errorCode != 0)
        {
            SetStage(Stage.Error);
        }
    }

    private void OnUpdateAvailable(_UpdatePackageType package, bool available, string newVersion) => _updateFound |= available;

    private void OnUpdateDownloaded(string filePath, _UpdatePackageType package, string newVersion, bool successful)
    {
        if (!successful)
        {
            SetStage(Stage.Error);
        }
        else if (package == _UpdatePackageType.UpdatePackageType_Installer)
        {
            _installerDownloaded = true;
        }
    }

    private void OnUpdateApplied(string filePath, _UpdatePackageType package, string newVersion, bool successful)
    {
        if (!successful)
        {
            SetStage(Stage.Error);
        }
    }

    /// <summary>An update controller that cannot reach its server fails the check.</summary>
    private void OnControllerState(_UpdateControllerState state)
    {
        if (state == _UpdateControllerState.UpdateControllerOffline && IsChecking)
        {
            SetStage(Stage.Error);
        }
    }

    private void SetStage(Stage stage)
    {
        _stage = stage;
        RaisePropertyChanged(string.Empty);
        RestartCommand.RaiseCanExecuteChanged();
    }

    private void OnRestart()
    {
        _valreTec.ProceedWithUIUpdate(0);
        Close();
    }

    private void Close() => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
}
