/*
 * Mirrors a scan run by the scan service onto bindable properties for a progress page, using Prism
 * navigation and commands. When the page is navigated to, it resets its state, applies a snapshot
 * read from the service (state, type, elapsed time, phase, threats and object count), and then
 * subscribes to the service's state, threat and progress events. Navigating away removes those
 * handlers. A one-second System.Timers.Timer advances ScanTime locally while the state is
 * Scanning. Each phase change sets five indicators so that earlier steps show Completed and the
 * current step shows InProgress or Paused, and the pause, resume, cancel and skip commands forward
 * to the service.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Timers;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Regions;
using Prism.Services.Dialogs;
using Draberia.Protection.Interop;
using _ScanPhase = Draberia.Protection.Interop._ScanPhase;
using _ScanType = Draberia.Protection.Interop._ScanType;
using PelvaZo.Core.Interfaces;
using Prism.Commands;
using static PelvaZo.Enums.Enums;
using ScanParameters = PelvaZo.Services.ScanParameters;

namespace PelvaZo.ViewModels
{
    public class ScanProgressViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IScanService _scanService;
        private readonly IDialogService _dialogService;
        private readonly IPoliciesService _policiesService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ICymeTro _cymeTro;
        private readonly ILicenseService _licenseService;
        private readonly IOSFacilities _osFacilities;

        /// <summary>
        /// Stores the injected services, creates the elapsed-time timer and reads an initial copy
        /// of the active scan parameters, so the *Enabled getters have a value even before the
        /// first navigation.
        /// </summary>
        public ScanProgressViewModel(
            IEventAggregator eventAggregator,
            IScanService scanService,
            IDialogService dialogService,
            IPoliciesService policiesService,
            IAmplitudeService amplitudeService,
            ICymeTro cymeTro,
            ILicenseService licenseService,
            IOSFacilities osFacilities,
            IOmniscanService omniscanService)
        {
            _eventAggregator = eventAggregator;
            _scanService = scanService;
            _dialogService = dialogService;
            _policiesService = policiesService;
            _amplitudeService = amplitudeService;
            _cymeTro = cymeTro;
            _licenseService = licenseService;
            _osFacilities = osFacilities;
            _omniscanService = omniscanService;

            // AutoReset with a 1000 ms interval makes Elapsed fire once per second until Stop is
            // called. Elapsed is raised on a thread-pool thread because no SynchronizingObject is
            // set.
            _timer = new System.Timers.Timer() { AutoReset = true, Interval = 1000 };
            _timer.Elapsed += OnSecondElapsed;
            _scanParameters = _scanService.GetActiveScanParameters();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Show ScanProgress", null);

            // The order matters here. Defaults are applied first and then overwritten by the
            // service snapshot, and the events are subscribed only after that so they update a
            // fully initialised state.
            SetDefaultValues();
            ResumeDisplayingScan();
            _scanService.ScanStateChanged += OnScanStateChanged;
            _scanService.ThreatDetectedEvent += OnThreatDetected;
            _scanService.ScanProgressEvent += OnScanProgressCallback;
            _policiesService.DisplayLanguageChanged += OnDisplayLanguageChanged;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this existing instance on every navigation to the
            // page instead of creating a new one, so OnNavigatedTo must fully reset the page
            // state.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Close ScanProgress", null);
            // Unsubscribing stops the long-lived service from calling into this view model after
            // the page is left. Every handler added in OnNavigatedTo is removed here.
            _scanService.ScanStateChanged -= OnScanStateChanged;
            _scanService.ThreatDetectedEvent -= OnThreatDetected;
            _scanService.ScanProgressEvent -= OnScanProgressCallback;
            _policiesService.DisplayLanguageChanged -= OnDisplayLanguageChanged;
        }


        public ICymeTro CymeTro => _cymeTro;

        public ILicenseService LicenseService => _licenseService;

        public IOSFacilities OSFacilities => _osFacilities;

        public IPoliciesService PoliciesService => _policiesService;

        public ScanState ScanState
        {
            get { return _scanState; }
            set
            {
                SetProperty(ref _scanState, value);
            }
        }

        /// <summary>
        /// The indicators are computed from _scanState, not from the stored phase, so calling
        /// UpdateScanPhaseIndicators before SetProperty does not change its result.
        /// </summary>
        public _ScanPhase ScanPhase
        {
            get { return _scanPhase; }
            set
            {
                UpdateScanPhaseIndicators(value);
                SetProperty(ref _scanPhase, value);
            }
        }

        public TimeSpan ScanTime
        {
            get { return _scanTime; }
            set
            {
                SetProperty(ref _scanTime, value);
            }
        }

        public uint ItemsScanned
        {
            get { return _itemsScanned; }
            set
            {
                SetProperty(ref _itemsScanned, value);
            }
        }

        /// <summary>
        /// Has no backing field and is derived from the threat collection's count. Any code that
        /// changes the collection must then raise PropertyChanged for Detections itself.
        /// </summary>
        public uint Detections
        {
            get { return (uint)_quarantineModelData.Count; }
        }

        public ScanPhaseIndicator CheckingUpdatesIndicator
        {
            get { return _checkingUpdatesIndicator; }
            set
            {
                SetProperty(ref _checkingUpdatesIndicator, value);
            }
        }

        public ScanPhaseIndicator ScanningMemoryIndicator
        {
            get { return _scanningMemoryIndicator; }
            set
            {
                SetProperty(ref _scanningMemoryIndicator, value);
            }
        }

        public ScanPhaseIndicator ScanningStartupItemsIndicator
        {
            get { return _scanningStartupItemsIndicator; }
            set
            {
                SetProperty(ref _scanningStartupItemsIndicator, value);
            }
        }

        public ScanPhaseIndicator ScanningFileSystemIndicator
        {
            get { return _scanningFileSystemIndicator; }
            set
            {
                SetProperty(ref _scanningFileSystemIndicator, value);
            }
        }

        public ScanPhaseIndicator ScanningRootkitsIndicator
        {
            get { return _scanningRootkitsIndicator; }
            set
            {
                SetProperty(ref _scanningRootkitsIndicator, value);
            }
        }

        public _ScanType ScanType
        {
            get { return _scanType; }
            set
            {
                SetProperty(ref _scanType, value);
            }
        }

        /// <summary>
        /// These four getters read straight from _scanParameters and never raise change
        /// notifications on their own. ResumeDisplayingScan raises them after it refreshes the
        /// parameters.
        /// </summary>
        public bool MemoryScanEnabled
        {
            get { return _scanParameters.ScanMemory; }
        }

        public bool StartupItemsScanEnabled
        {
            get { return _scanParameters.ScanStartup; }
        }

        public bool FileSystemScanEnabled
        {
            get { return _scanParameters.ScanFileSystem; }
        }

        public bool RootKitsScanEnabled
        {
            get { return _scanParameters.ScanRootkit; }
        }

        public bool ShowEasterEgg
        {
            get { return _showEasterEgg; }
            set
            {
                SetProperty(ref _showEasterEgg, value);
            }
        }

        public bool IsDeepScan
        {
            get { return _isDeepScan; }
            set
            {
                SetProperty(ref _isDeepScan, value);
            }
        }

        public DelegateCommand PauseCommand
        {
            // Created lazily on first access. It can run only while the state is Scanning, and
            // OnScanStateChanged calls RaiseCanExecuteChanged so bound buttons re-check that
            // condition.
            get { return _pauseCommand ??= new DelegateCommand(ExecutePauseCommand, () => ScanState == ScanState.Scanning); }
        }

        public DelegateCommand ResumeCommand
        {
            // Enabled only in the Paused state, which is the counterpart of PauseCommand.
            get { return _resumeCommand ??= new DelegateCommand(ExecuteResumeCommand, () => ScanState == ScanState.Paused); }
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand ??= new DelegateCommand(ExecuteCancelCommand); }
        }

        public DelegateCommand SkipCommand
        {
            get { return _skipCommand ??= new DelegateCommand(ExecuteSkipCommand); }
        }

        public DelegateCommand ScanDetectionCommand
        {
            get { return _scanDetectionCommand ??= new DelegateCommand(ExecuteScanDetectionCommand); }
        }

        public DelegateCommand ShowEasterEggCommand
        {
            get { return _showEasterEggCommand ??= new DelegateCommand(ExecuteShowEasterEggCommand); }
        }

        /// <summary>
        /// Returns true only when the user picks the secondary "Yes" button. The primary button
        /// maps to No, and any other way of closing the dialog leaves performAction false. The
        /// answer is read from a captured local variable, so this relies on the dialog being modal:
        /// Prism's ShowDialog invokes the callback when the dialog closes, before the call returns.
        /// </summary>
        private bool ShowCancelDialog()
        {
            var dialogParameters = new DialogParameters
            {
                { "header", TranslationService.GetValue("CancelScanDialogHeader") },
                { "body", TranslationService.GetValue("CancelScanDialogBody") },
                { "title", TranslationService.GetValue("CancelScanDialogHeader") },
                { "buttonTextPrimary", TranslationService.GetValue("No") },
                { "buttonTextSecondary", TranslationService.GetValue("Yes") },
                { "buttonResultPrimary", ButtonResult.No },
                { "buttonResultSecondary", ButtonResult.Yes },
                { "height", 240 },
                { "width", 456 },
                { "automationID", _rootTelemetryCancelDialog }
            };

            bool performAction = false;

            _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
            {
                if (r.Result == ButtonResult.Yes)
                {
                    performAction = true;
                }
            });

            return performAction;
        }

        private void OnThreatDetected(ThreatDetectedEvent threat)
        {
            // Send in AddThreatModel is synchronous, so by the time the notification is raised the
            // count already includes the new threat.
            AddThreatModel(threat);
            RaisePropertyChanged(nameof(Detections));
        }

        private void AddThreatModel(ThreatDetectedEvent threat)
        {
            // The collection is bound to the UI, so it is changed on the UI thread through the
            // context captured when this object was created. The object must therefore be
            // constructed on the UI thread.
            _uiContext.Send(x => { _quarantineModelData.Add(new ScanThreatsDataModel(threat.ThreatName, threat.ObjectType, threat.ObjectName, threat.TraceId)); }, null);
        }

        /// <summary>
        /// Resets everything shown on the page. Because ScanState is set to Unknown first, the
        /// ScanPhase setter's PreScan case marks CheckingUpdates Completed, and that value is then
        /// overwritten with Pending a few lines later. IsDeepScan is read from a fresh call to the
        /// service rather than from _scanParameters.
        /// </summary>
        private void SetDefaultValues()
        {
            ScanTime = TimeSpan.Zero;
            ItemsScanned = 0;
            ScanState = ScanState.Unknown;
            ScanPhase = _ScanPhase.SpPhasePreScan;
            CheckingUpdatesIndicator = ScanPhaseIndicator.Pending;
            ScanningMemoryIndicator = ScanPhaseIndicator.Pending;
            ScanningStartupItemsIndicator = ScanPhaseIndicator.Pending;
            ScanningFileSystemIndicator = ScanPhaseIndicator.Pending;
            ScanningRootkitsIndicator = ScanPhaseIndicator.Pending;
            _quarantineModelData.Clear();

            RaisePropertyChanged(nameof(Detections));

            ShowEasterEgg = false;
            IsDeepScan = _scanService.GetActiveScanParameters().IsDeepScan;
        }

        /// <summary>
        /// Rebuilds the page from the service's current state, for example when the user returns to
        /// a scan that is already running. ScanState is assigned before ScanPhase because the
        /// indicator logic reads _scanState. For instance, Paused plus the Memory phase gives
        /// Completed for updates and rootkits and Paused for memory.
        /// </summary>
        private void ResumeDisplayingScan()
        {
            _scanParameters = _scanService.GetActiveScanParameters();
            ScanState = _scanService.GetScanState();
            ScanType = _scanService.GetScanType();
            // Elapsed milliseconds are truncated to whole seconds, so 12,750 ms is shown as 12 s
            // and the timer then adds one second per tick from there.
            ScanTime = TimeSpan.FromSeconds(Math.Floor(_scanService.GetElapsedScanTimeMs() / 1000.0));
            ScanPhase = _scanService.GetScanPhase();

            // The list is replaced only when the service holds threats; otherwise it stays as
            // cleared by SetDefaultValues.
            if (_scanService.CurrentScanThreats.Count > 0)
            {
                _quarantineModelData.Clear();
                foreach (var threatDetectedEvent in _scanService.CurrentScanThreats)
                {
                    AddThreatModel(threatDetectedEvent);
                }
            }

            // The only caller runs SetDefaultValues first, so ItemsScanned is 0 here and the count
            // is always taken from the service's scan details, cast to uint.
            if (ItemsScanned == 0)
            {
                ItemsScanned = (uint)_scanService.GetScanDetails().NumObjectsScanned;
            }

            RaisePropertyChanged(nameof(Detections));
            RaisePropertyChanged(nameof(MemoryScanEnabled));
            RaisePropertyChanged(nameof(StartupItemsScanEnabled));
            RaisePropertyChanged(nameof(FileSystemScanEnabled));
            RaisePropertyChanged(nameof(RootKitsScanEnabled));

            // The timer runs only while scanning, so a paused or finished scan does not keep
            // counting up.
            if (ScanState == ScanState.Scanning)
            {
                _timer.Start();
            }
            else
            {
                _timer.Stop();
            }
        }

        /// <summary>
        /// Keeps time locally by adding one second per tick instead of querying the service. This
        /// runs on the timer's thread-pool thread.
        /// </summary>
        private void OnSecondElapsed(object? sender, ElapsedEventArgs elapsedEventArgs)
        {
            ScanTime += TimeSpan.FromSeconds(1);
        }

        private void OnScanStateChanged(ScanState scanState)
        {
            // The whole update is marshalled synchronously onto the UI thread. The state is
            // assigned before HandlePauseIndicator because that method derives Paused or
            // InProgress from _scanState.
            _uiContext.Send(x =>
            {
                ScanState = scanState;
                PauseCommand.RaiseCanExecuteChanged();
                ResumeCommand.RaiseCanExecuteChanged();
                HandlePauseIndicator(scanState);

                if (ScanState == ScanState.Paused)
                {
                    _timer.Stop();
                }

                if (ScanState == ScanState.Scanning)
                {
                    _timer.Start();
                }

                // Removed, Canceled and Finished are terminal states. The timer stops and the page
                // returns to its default values, including an empty threat list.
                if (scanState is ScanState.Removed or ScanState.Canceled or ScanState.Finished)
                {
                    _timer.Stop();
                    SetDefaultValues();
                }
            }, null);
        }

        private void OnScanProgressCallback(ScanProgressEvent ev)
        {
            // Assigning through the setter also advances the phase indicators. ItemsScanned takes
            // the running total reported by the event rather than adding to it.
            ScanPhase = ev.ScanPhase;
            ItemsScanned = ev.ObjectsScanned;
        }

        private void OnDisplayLanguageChanged(string languageCode)
        {
            // Nothing about the scan has changed. Re-raising ScanType makes bindings re-read it so
            // any language-dependent display of the value can refresh.
            RaisePropertyChanged(nameof(ScanType));
        }

        /// <summary>
        /// The steps are treated in the fixed order updates, rootkits, memory, startup items, file
        /// system. Each phase marks earlier steps Completed and its own step InProgress or Paused,
        /// and it does not touch later steps. For example, FileSystem while Paused gives four
        /// Completed indicators and FileSystem Paused. PostScan shares the Startup case,
        /// InstalledSoftware marks all five Completed, and phases not listed leave every indicator
        /// unchanged.
        /// </summary>
        private void UpdateScanPhaseIndicators(_ScanPhase scanPhase)
        {
            switch (scanPhase)
            {
                case _ScanPhase.SpPhaseUpdate:
                    CheckingUpdatesIndicator = GetProgressForScanState(_scanState);
                    break;
                case _ScanPhase.SpPhasePreScan:
                    CheckingUpdatesIndicator = ScanPhaseIndicator.Completed;
                    break;
                case _ScanPhase.SpPhaseRootkit:
                    CheckingUpdatesIndicator = ScanPhaseIndicator.Completed;
                    ScanningRootkitsIndicator = GetProgressForScanState(_scanState);
                    break;
                case _ScanPhase.SpPhaseMemory:
                    CheckingUpdatesIndicator = ScanPhaseIndicator.Completed;
                    ScanningRootkitsIndicator = ScanPhaseIndicator.Completed;
                    ScanningMemoryIndicator = GetProgressForScanState(_scanState);
                    break;
                case _ScanPhase.SpPhasePostScan:
                case _ScanPhase.SpPhaseStartup:
                    CheckingUpdatesIndicator = ScanPhaseIndicator.Completed;
                    ScanningRootkitsIndicator = ScanPhaseIndicator.Completed;
                    ScanningMemoryIndicator = ScanPhaseIndicator.Completed;
                    ScanningStartupItemsIndicator = GetProgressForScanState(_scanState);
                    break;
                case _ScanPhase.SpPhaseHostPositions:
                case _ScanPhase.SpPhaseSystemExecutables:
                case _ScanPhase.SpPhaseFileSystem:
                    CheckingUpdatesIndicator = ScanPhaseIndicator.Completed;
                    ScanningRootkitsIndicator = ScanPhaseIndicator.Completed;
                    ScanningMemoryIndicator = ScanPhaseIndicator.Completed;
                    ScanningStartupItemsIndicator = ScanPhaseIndicator.Completed;
                    ScanningFileSystemIndicator = GetProgressForScanState(_scanState);
                    break;
                case _ScanPhase.SpPhaseInstalledSoftware:
                    CheckingUpdatesIndicator = ScanPhaseIndicator.Completed;
                    ScanningRootkitsIndicator = ScanPhaseIndicator.Completed;
                    ScanningMemoryIndicator = ScanPhaseIndicator.Completed;
                    ScanningStartupItemsIndicator = ScanPhaseIndicator.Completed;
                    ScanningFileSystemIndicator = ScanPhaseIndicator.Completed;
                    break;
            }
        }

        /// <summary>
        /// Only the Scanning and Paused states are handled. The method walks the steps in the same
        /// order as UpdateScanPhaseIndicators and rewrites only the first indicator that is still
        /// Pending or InProgress. For example, a pause while rootkits are InProgress, with updates
        /// Completed, sets the rootkits indicator to Paused.
        /// </summary>
        private void HandlePauseIndicator(ScanState scanState)
        {
            if (scanState == ScanState.Scanning || scanState == ScanState.Paused)
            {
                ScanPhaseIndicator currentProgress = GetProgressForScanState(_scanState);
                if (CheckingUpdatesIndicator == ScanPhaseIndicator.Pending || CheckingUpdatesIndicator == ScanPhaseIndicator.InProgress)
                {
                    CheckingUpdatesIndicator = currentProgress;
                }
                else if (ScanningRootkitsIndicator == ScanPhaseIndicator.InProgress || ScanningRootkitsIndicator == ScanPhaseIndicator.Pending)
                {
                    ScanningRootkitsIndicator = currentProgress;
                }
                else if (ScanningMemoryIndicator == ScanPhaseIndicator.InProgress || ScanningMemoryIndicator == ScanPhaseIndicator.Pending)
                {
                    ScanningMemoryIndicator = currentProgress;
                }
                else if (ScanningStartupItemsIndicator == ScanPhaseIndicator.InProgress || ScanningStartupItemsIndicator == ScanPhaseIndicator.Pending)
                {
                    ScanningStartupItemsIndicator = currentProgress;
                }
                else if (ScanningFileSystemIndicator == ScanPhaseIndicator.InProgress || ScanningFileSystemIndicator == ScanPhaseIndicator.Pending)
                {
                    ScanningFileSystemIndicator = currentProgress;
                }
            }
        }

        private static ScanPhaseIndicator GetProgressForScanState(ScanState scanState)
        {
            // Any state other than Paused, including Unknown, maps to InProgress.
            return scanState == ScanState.Paused ? ScanPhaseIndicator.Paused : ScanPhaseIndicator.InProgress;
        }

        private void ExecuteResumeCommand()
        {
            _scanService.ResumeScan();
        }

        private void ExecutePauseCommand()
        {
            _scanService.PauseScan();
        }

        private void ExecuteCancelCommand()
        {
            // Telemetry is recorded, and the scan cancelled, only after the user confirms.
            if (ShowCancelDialog())
            {
                _amplitudeService.AddEvent("Cancel Scan", new AmplitudeEventProperties
                {
                    Source = $"{_rootTelemetry}.buttonCancel"
                });

                _scanService.CancelScan();
            }
        }

        /// <summary>
        /// Uses the same dialog layout as cancel but with skip wording. The action runs inside the
        /// callback instead of through a returned flag, and a confirmed skip cancels the scan
        /// through the service just as cancel does.
        /// </summary>
        private void ExecuteSkipCommand()
        {
            var dialogParameters = new DialogParameters
            {
                { "header", TranslationService.GetValue("SkipScanDialogHeader") },
                { "body", TranslationService.GetValue("AreYouSureYouWantToSkipThisScan") },
                { "title", TranslationService.GetValue("SkipScanDialogHeader") },
                { "buttonTextPrimary", TranslationService.GetValue("GoBack") },
                { "buttonTextSecondary", TranslationService.GetValue("Skip") },
                { "buttonResultPrimary", ButtonResult.No },
                { "buttonResultSecondary", ButtonResult.Yes },
                { "height", 240 },
                { "width", 456 },
                { "automationID", _rootTelemetrySkipDialog }
            };

            _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
            {
                if (r.Result == ButtonResult.Yes)
                {
                    _amplitudeService.AddEvent("Cancel Scan", new AmplitudeEventProperties
                    {
                        Source = $"flowOmniscan.{_rootTelemetry}.buttonSkip"
                    });

                    _scanService.CancelScan();
                }
            });
        }

        private void ExecuteScanDetectionCommand()
        {
            // Publishes the collection object held here as the "threats" parameter for the
            // secondary modal.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
                .Publish(SecondaryModalType.ScanDetectionModal, new NavigationParameters
                {
                    { "threats", _quarantineModelData }
                });
        }

        private void ExecuteShowEasterEggCommand()
        {
            // Only the first invocation after a reset shows it and logs the event.
            // SetDefaultValues sets ShowEasterEgg back to false, so it can be triggered again
            // after that.
            if (!ShowEasterEgg)
            {
                ShowEasterEgg = true;
                _amplitudeService.AddEvent("Launch FlappyBytes", null);
            }
        }

        /// <summary>
        /// Holds the threats shown for the current scan. It is cleared on every reset and refilled
        /// from events or from the service's CurrentScanThreats.
        /// </summary>
        private readonly ObservableCollection<ScanThreatsDataModel> _quarantineModelData = new();
        /// <summary>
        /// This initial value is replaced by Unknown and then by the service's state when the page
        /// is navigated to.
        /// </summary>
        private ScanState _scanState = ScanState.Scanning;
        /// <summary>
        /// Captured once when the instance is created. Every cross-thread update that goes through
        /// Send depends on this being the UI thread's context.
        /// </summary>
        private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;
        /// <summary>
        /// Prefix used in telemetry sources; the two strings below are passed to the dialogs as
        /// automation IDs.
        /// </summary>
        private readonly string _rootTelemetry = "ScanProgressPage";
        private readonly string _rootTelemetryCancelDialog = "ScanProgressPage.dialogCancelScan";
        private readonly string _rootTelemetrySkipDialog = "ScanProgressPage.dialogSkipScan";
        private ScanParameters _scanParameters;
        private _ScanPhase _scanPhase;
        private TimeSpan _scanTime;
        private uint _itemsScanned;
        private ScanPhaseIndicator _checkingUpdatesIndicator;
        private ScanPhaseIndicator _scanningMemoryIndicator;
        private ScanPhaseIndicator _scanningStartupItemsIndicator;
        private ScanPhaseIndicator _scanningFileSystemIndicator;
        private ScanPhaseIndicator _scanningRootkitsIndicator;
        private _ScanType _scanType;
        private readonly System.Timers.Timer _timer;
        private DelegateCommand _pauseCommand;
        private DelegateCommand _resumeCommand;
        private DelegateCommand _cancelCommand;
        private DelegateCommand _skipCommand;
        private DelegateCommand _scanDetectionCommand;
        private DelegateCommand _showEasterEggCommand;
        private bool _showEasterEgg;
        private bool _isDeepScan;
        private readonly IOmniscanService _omniscanService;
    }
}
