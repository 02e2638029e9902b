/*
 * Drives the progress page of an omniscan, which pairs a threat scan from the scan service with a
 * light DFP scan from the omniscan service. While the page is shown it listens to events from both
 * services. It copies scan state, phase, scanned-item count, detections and breach count into
 * bindable properties, and derives the completion flag, result texts and a status bubble from
 * them. The page counts as finished once the threat scan is completed and the DFP scan has
 * completed or failed, or no email was given. The pause, resume, cancel, skip, retry and continue
 * commands forward to the services; cancel and skip first ask for confirmation in a dialog.
 */
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Commands;
using System.Windows;
using PelvaZo.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Exceptions;
using PelvaZo.Services.Dto.Models;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using Prism.Services.Dialogs;
using Serilog;
using System;
using System.Net.Http;
using static PelvaZo.Core.Extensions.BoolExtensions;
using System.Globalization;
using System.Threading;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using PelvaZo.Core.Identity;


namespace PelvaZo.ViewModels;

public class OmniscanScanProgressViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IScanService _scanService;
    private readonly IDialogService _dialogService;
    private readonly IAmplitudeService _amplitudeService;
    /// <summary>
    /// Starts as Running, so PauseCommand looks enabled until OnNavigatedTo reads the real state
    /// from the scan service.
    /// </summary>
    private ScanState _scanState = ScanState.Running;
    /// <summary>
    /// Prefix for the automation IDs of the dialogs and for the telemetry sources passed to
    /// CloseOmniscan.
    /// </summary>
    private readonly string _rootTelemetry = "pageOmniscan";

    private readonly IOmniscanService _omniscanService;

    #region Commands
    private DelegateCommand<string> _pauseCommand;
    private DelegateCommand<string> _resumeCommand;
    private DelegateCommand<string> _cancelCommand;
    private DelegateCommand<string> _skipCommand;
    private DelegateCommand<string> _retryCommand;
    private DelegateCommand<string> _continueCommand;
    #endregion

    #region Backing fields
    private int _dataBreachCount = 0;
    private _ScanPhase _scanPhase;
    private uint _itemsScanned;
    private uint _detectionsCount;
    private Enums.Enums.StatusColor _bubbleStatusColor;
    private string _bubbleTitle;
    private string _bubbleDescription;
    #endregion

    /// <summary>
    /// Captures the context of the thread that constructs the view model; OnScanStateChanged sends
    /// its work through it so bound properties change on that thread.
    /// </summary>
    private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

    public OmniscanScanProgressViewModel(IScanService scanService, IDialogService dialogService, IAmplitudeService amplitudeService, IOmniscanService omniscanService)
    {
        _scanService = scanService;
        _dialogService = dialogService;
        _amplitudeService = amplitudeService;
        _omniscanService = omniscanService;
    }

    #region INavigationAware implementation

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // The scan may already be running or finished before this page appears, and events only
        // report later changes. So the handlers are attached first, then the current state is read
        // and the bubble is set from that snapshot; a change made in between is not lost.
        _scanService.ScanStateChanged += OnScanStateChanged;
        _scanService.ThreatDetectedEvent += OnThreatDetected;
        _scanService.ScanProgressEvent += OnScanProgressCallback;

        _omniscanService.LightDFPScanStateChanged += OnDFPScanStateChanged;

        LoadScansData();
        UpdateBubbleProperties();
    }

    /// <summary>
    /// Detaches exactly the handlers attached in OnNavigatedTo. Without this the services would
    /// keep the instance alive and keep updating it after the page is left, since KeepAlive is
    /// false and a new instance serves the next visit.
    /// </summary>
    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _scanService.ScanStateChanged -= OnScanStateChanged;
        _scanService.ThreatDetectedEvent -= OnThreatDetected;
        _scanService.ScanProgressEvent -= OnScanProgressCallback;

        _omniscanService.LightDFPScanStateChanged -= OnDFPScanStateChanged;
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    #endregion INavigationAware implementation

    public bool KeepAlive => false;

    #region Commands

    /// <summary>
    /// ObservesProperty re-evaluates CanExecute whenever ScanState raises a change, so the button
    /// is enabled only while the scan is Running.
    /// </summary>
    public DelegateCommand<string> PauseCommand =>
        _pauseCommand ??=
            new DelegateCommand<string>(
                    ExecutePauseCommand,
                    (p) => ScanState == ScanState.Running)
                .ObservesProperty(() => ScanState);

    /// <summary>
    /// Enabled only while the scan is Paused, re-evaluated on each ScanState change.
    /// </summary>
    public DelegateCommand<string> ResumeCommand =>
        _resumeCommand ??=
            new DelegateCommand<string>(
                    ExecuteResumeCommand,
                    (p) => ScanState == ScanState.Paused)
                .ObservesProperty(() => ScanState);

    /// <summary>
    /// Cancel, skip, retry and continue have no can-execute condition and stay enabled in every
    /// state.
    /// </summary>
    public DelegateCommand<string> CancelCommand =>
        _cancelCommand ??= new DelegateCommand<string>(ExecuteCancelCommand);

    public DelegateCommand<string> SkipCommand =>
        _skipCommand ??= new DelegateCommand<string>(ExecuteSkipCommand);

    public DelegateCommand<string> RetryCommand =>
        _retryCommand ??= new DelegateCommand<string>(ExecuteRetryCommand);

    public DelegateCommand<string> ContinueCommand =>
        _continueCommand ??= new DelegateCommand<string>(ExecuteContinueCommand);

    #endregion Commands

    #region Bindable properties

    public ScanState ScanState
    {
        get => _scanState;
        set => SetProperty(ref _scanState, value);
    }

    public _ScanPhase ScanPhase
    {
        get => _scanPhase;
        // IsPreparationPhase has no backing field, so the setter raises it by hand each time the
        // phase is assigned.
        set
        {
            SetProperty(ref _scanPhase, value);
            RaisePropertyChanged(nameof(IsPreparationPhase));
        }
    }

    /// <summary>
    /// True for the preparing and enumerating phases and false for every other phase.
    /// </summary>
    public bool IsPreparationPhase
    {
        get
        {
            var scanPhase = ScanPhase;
            return scanPhase == _ScanPhase.PHASE_TYP_PREPARING || scanPhase == _ScanPhase.PHASE_TYP_ENUMERATING;
        }
    }

    public uint ItemsScanned
    {
        get => _itemsScanned;
        set => SetProperty(ref _itemsScanned, value);
    }

    public uint DetectionsCount
    {
        get => _detectionsCount;
        set => SetProperty(ref _detectionsCount, value);
    }

    /// <summary>
    /// Read live from the service with no backing field, so the view sees a new value only when
    /// LoadScansData or OnDFPScanStateChanged raises a change for it.
    /// </summary>
    public LightDFPScanState DFPScanState => _omniscanService.LightDFPScanState;

    public int DataBreachCount
    {
        get => _dataBreachCount;
        // HasDfpThreats and DfpScanResultStatus are derived from this count, so they are raised
        // here.
        set
        {
            SetProperty(ref _dataBreachCount, value);
            RaisePropertyChanged(nameof(HasDfpThreats));
            RaisePropertyChanged(nameof(DfpScanResultStatus));
        }
    }

    public Enums.Enums.StatusColor BubbleStatusColor
    {
        get => _bubbleStatusColor;
        set => SetProperty(ref _bubbleStatusColor, value);
    }

    public string BubbleTitle
    {
        get => _bubbleTitle;
        set => SetProperty(ref _bubbleTitle, value);
    }

    public string BubbleDescription
    {
        get => _bubbleDescription;
        set => SetProperty(ref _bubbleDescription, value);
    }

    /// <summary>
    /// These derived values raise no change of their own. DetectionsCount can move during the scan,
    /// but HasScanThreats and ThreatScanResultStatus are refreshed only in LoadScansData and when
    /// the scan completes.
    /// </summary>
    public bool HasScanThreats => DetectionsCount != 0;
    public bool HasDfpThreats => DataBreachCount > 0;
    public string Email => _omniscanService.DFPEmail;
    public bool HasEmail => !string.IsNullOrEmpty(Email);

    /// <summary>
    /// Example: with the threat scan Completed and an email set, a DFP scan still running gives
    /// false. With no email, the result is true whatever the DFP state is.
    /// </summary>
    public bool AreScansCompleted
    {
        get => ScanState == ScanState.Completed &&
               (DFPScanState == LightDFPScanState.Completed ||
                DFPScanState == LightDFPScanState.Failure ||
                !HasEmail);
    }

    /// <summary>
    /// The count is formatted with N0 in the UI culture and passed as the template's first
    /// argument; in an English culture, 1234 detections become "1,234".
    /// </summary>
    public string ThreatScanResultStatus => !HasScanThreats ?
    TranslationService.GetValue("NoThreatsFound") : string.Format(TranslationService.GetValue("ThreatsFoundTemplate"),
            DetectionsCount.ToString("N0", CultureInfo.CurrentUICulture));

    public string DfpScanResultStatus => !HasDfpThreats ?
        TranslationService.GetValue("NoDataBreachesFound") : string.Format(TranslationService.GetValue("DataBreachesFoundTemplate"),
            DataBreachCount.ToString("N0", CultureInfo.CurrentUICulture));

    #endregion Bindable properties

    private void OnThreatDetected(ThreatDetectedEvent threat)
    {
        // The scan service lists each threat before it reports it, so the count is read from the list: a threat
        // reported while the page reads the scan's state is counted once.
        DetectionsCount = (uint)_scanService.CurrentScanThreats.Count;
    }

    /// <summary>
    /// Reads a snapshot of both scans. _detectionsCount is written directly, and its change is
    /// raised below together with the values derived from it. DataBreachCount is set only when DFP
    /// results already exist, otherwise it stays 0.
    /// </summary>
    private void LoadScansData()
    {
        ScanState = _scanService.GetScanState();
        ScanPhase = _scanService.GetScanPhase();
        _detectionsCount = (uint)_scanService.CurrentScanThreats.Count;
        ItemsScanned = (uint)_scanService.GetScanDetails().NumObjectsScanned;

        if (_omniscanService.LightDFPScanResults is not null)
            DataBreachCount = _omniscanService.LightDFPScanResults.NumBreaches;

        RaisePropertyChanged(nameof(DFPScanState));
        RaisePropertyChanged(nameof(DetectionsCount));
        RaisePropertyChanged(nameof(HasScanThreats));
        RaisePropertyChanged(nameof(AreScansCompleted));
        RaisePropertyChanged(nameof(ThreatScanResultStatus));
    }

    private void OnScanStateChanged(ScanState scanState)
    {
        // Send runs the delegate synchronously on the captured context, so the thread raising the
        // event waits until the page has been updated.
        _uiContext.Send(x =>
        {
            ScanState = scanState;
            // Derived values are raised before the telemetry and the bubble read them. Both return
            // early unless AreScansCompleted holds, so while the DFP scan is still running they
            // are deferred to OnDFPScanStateChanged.
            if (scanState == ScanState.Completed)
            {
                RaisePropertyChanged(nameof(HasScanThreats));
                RaisePropertyChanged(nameof(AreScansCompleted));
                RaisePropertyChanged(nameof(ThreatScanResultStatus));
                SendCompleteOmniscanTelemetry();
                UpdateBubbleProperties();
            }

            if (scanState == ScanState.Failed)
            {
                ShowThreatScanError();
            }
        }, null);
    }

    private void OnScanProgressCallback(ScanProgressEvent ev)
    {
        ScanPhase = ev.ScanPhase;
        ItemsScanned = ev.ObjectsScanned;
    }

    /// <summary>
    /// Repeats the CanExecute condition so a stale button or a direct call does nothing outside the
    /// Paused state; the telemetry event is recorded before the service is asked to resume.
    /// </summary>
    private void ExecuteResumeCommand(string automationId)
    {
        if (ScanState != ScanState.Paused)
        {
            return;
        }

        _amplitudeService.AddEvent("Update OmniscanProgress", new AmplitudeEventProperties()
        {
            Action = "resume"
        });

        _scanService.ResumeScan();
    }

    /// <summary>
    /// Same guard for Running; the pause event is recorded before PauseScan is called.
    /// </summary>
    private void ExecutePauseCommand(string automationId)
    {
        if (ScanState != ScanState.Running)
        {
            return;
        }

        _amplitudeService.AddEvent("Update OmniscanProgress", new AmplitudeEventProperties()
        {
            Action = "pause"
        });

        _scanService.PauseScan();
    }

    /// <summary>
    /// Asks for confirmation. The primary button maps to OK and the secondary to Yes, so "continue
    /// scan" yields OK and "cancel scan" yields Yes.
    /// </summary>
    private void ExecuteCancelCommand(string automationId)
    {
        DialogParameters parameters = new()
        {
            { "title", TranslationService.GetValue("CancelScanQuestionMark") },
            { "header", TranslationService.GetValue("CancelScanQuestionMark") },
            { "body", TranslationService.GetValue("CancelOmniscanDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("ContinueScan") },
            { "buttonTextSecondary", TranslationService.GetValue("CancelScan") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "buttonResultSecondary", ButtonResult.Yes },
            { "height", 256 },
            { "width", 480 },
            { "automationID", $"{_rootTelemetry}.dialogCancel"},
        };

        _dialogService.ShowDialog("SimpleDialog", parameters, (r) =>
        {
            // Yes cancels the threat scan and closes the omniscan as Skipped, with a source built
            // from the command's automation ID. OK calls ResumeScan. Any other result, such as
            // closing the dialog another way, changes nothing.
            if (r.Result == ButtonResult.Yes)
            {
                _amplitudeService.AddEvent("Cancel Scan", new AmplitudeEventProperties()
                {
                    Source = "flowOmniscan." + _rootTelemetry + ".buttonCancelScan"
                });

                _scanService.CancelScan();
                _omniscanService.CloseOmniscan($"flowOmniscan.{_rootTelemetry}.{automationId}", OmniscanStatus.Skipped);
            }
            else if (r.Result == ButtonResult.OK)
            {
                _scanService.ResumeScan();
            }
        });
    }

    /// <summary>
    /// Same dialog layout as the start page's skip. Only Yes closes the omniscan as Skipped, and
    /// this path calls nothing on the scan service.
    /// </summary>
    private void ExecuteSkipCommand(string automationId)
    {
        DialogParameters parameters = new()
        {
            { "title", TranslationService.GetValue("BeforeYouSkip") },
            { "header", TranslationService.GetValue("BeforeYouSkip") },
            { "body", TranslationService.GetValue("SkipOmniscanDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("Continue") },
            { "buttonTextSecondary", TranslationService.GetValue("SkipAnyway") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "buttonResultSecondary", ButtonResult.Yes },
            { "height", 248 },
            { "width", 540 },
            { "rootTelemetry", "dialogSkipOmniscan" },
            { "automationID", $"{_rootTelemetry}.dialogSkip"},
        };

        _dialogService.ShowDialog("SimpleDialog", parameters, (r) =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                _omniscanService.CloseOmniscan($"flowOmniscan.{_rootTelemetry}.{automationId}", OmniscanStatus.Skipped);
            }
        });
    }

    /// <summary>
    /// Shown when the threat scan reports Failed. The callback ignores the result, so however the
    /// dialog closes, the failure event is recorded and the omniscan closes as Skipped.
    /// </summary>
    private void ShowThreatScanError()
    {
        DialogParameters parameters = new()
        {
            { "title", TranslationService.GetValue("SomethingWentWrong") },
            { "header", TranslationService.GetValue("SomethingWentWrong") },
            { "body", TranslationService.GetValue("OmniscanErrorDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("GotIt") },
            { "buttonResultPrimary", ButtonResult.Yes },
            { "showSecondaryButton", false },
            { "isError", true},
            { "height", 356 },
            { "width", 480 },
            { "automationID", $"{_rootTelemetry}.dialogScanError"},
        };

        _dialogService.ShowDialog("SimpleDialog", parameters, (r) =>
        {
            _amplitudeService.AddEvent("Fail Omniscan");
            _omniscanService.CloseOmniscan($"flowOmniscan.{_rootTelemetry}.dialogScanError", OmniscanStatus.Skipped);
        });
    }

    /// <summary>
    /// Only asks the service to rerun the DFP scan; the outcome reaches the page through
    /// LightDFPScanStateChanged and OnDFPScanStateChanged.
    /// </summary>
    private void ExecuteRetryCommand(string automationId)
    {
        _omniscanService.RetryDFPLightScan();
    }

    private void ExecuteContinueCommand(string automationId)
    {
        // With no detections, the scan service is shut down before moving on. The returned task is
        // not awaited, so navigation starts at once; with detections the service is left running.
        if (!HasScanThreats)
        {
            _scanService.ShutdownAsync();
        }

        _omniscanService.NavigateNext();
    }

    /// <summary>
    /// Runs on whatever thread the omniscan service raises the event from. Breach results are
    /// copied only for Completed, and assigning DataBreachCount raises its dependents before the
    /// completion flag, bubble and telemetry read them.
    /// </summary>
    private void OnDFPScanStateChanged()
    {
        RaisePropertyChanged(nameof(DFPScanState));
        if (DFPScanState == LightDFPScanState.Completed)
        {
            DataBreachCount = _omniscanService.LightDFPScanResults.NumBreaches;
        }
        RaisePropertyChanged(nameof(AreScansCompleted));
        UpdateBubbleProperties();

        SendCompleteOmniscanTelemetry();
    }

    /// <summary>
    /// Returns early unless both scans count as finished, so it can be called from either state
    /// handler.
    /// </summary>
    private void SendCompleteOmniscanTelemetry()
    {
        if (!AreScansCompleted)
        {
            return;
        }

        string dfpReportStatus = null;
        // With an email, the completion guard leaves the DFP state as Completed or Failure here,
        // mapped to breachesFound, noBreaches or error; any other state would leave the status
        // null.
        if (!HasEmail)
        {
            dfpReportStatus = "noEmail";
        }
        else
        {
            dfpReportStatus = DFPScanState switch
            {
                LightDFPScanState.Completed => HasDfpThreats ? "breachesFound" : "noBreaches",
                LightDFPScanState.Failure => "error",
                _ => null
            };
        }

        _amplitudeService.AddEvent("Complete Omniscan",
            new AmplitudeEventProperties()
            {
                ThreatsFound = HasScanThreats.ToLowercaseString(),
                DfpReportStatus = dfpReportStatus
            });
    }

    /// <summary>
    /// The branches are checked in order and the first match wins. While either scan is unfinished
    /// the bubble shows the in-progress texts with the Info colour.
    /// </summary>
    private void UpdateBubbleProperties()
    {
        if (!AreScansCompleted)
        {
            BubbleStatusColor = Enums.Enums.StatusColor.Info;
            BubbleTitle = TranslationService.GetValue("OmniscanScanInProgressBubbleTitle");
            BubbleDescription = TranslationService.GetValue("OmniscanScanInProgressBubbleDescription");
            return;
        }

        if (HasScanThreats && HasDfpThreats)
        {
            BubbleStatusColor = Enums.Enums.StatusColor.Error;
            BubbleTitle = TranslationService.GetValue("OmniscanThreatsFoundBubbleTitle");
            BubbleDescription = TranslationService.GetValue("OmniscanBothThreatsFoundBubbleDescription");
            return;
        }

        // The no-email and DFP-failure cases are checked before the branches that read the breach
        // count. A failed DFP scan with 0 breaches is therefore not reported as a clean DFP
        // result. Example: 2 detections and no email end here.
        if (HasScanThreats && (!HasEmail || DFPScanState == LightDFPScanState.Failure))
        {
            BubbleStatusColor = Enums.Enums.StatusColor.Error;
            BubbleTitle = TranslationService.GetValue("OmniscanThreatsFoundBubbleTitle");
            BubbleDescription = TranslationService.GetValue("OmniscanScanThreatsFoundNoDfpBubbleDescription");
            return;
        }

        if (!HasScanThreats && (!HasEmail || DFPScanState == LightDFPScanState.Failure))
        {
            BubbleStatusColor = Enums.Enums.StatusColor.Success;
            BubbleTitle = TranslationService.GetValue("OmniscanNoThreatsBubbleTitle");
            BubbleDescription = TranslationService.GetValue("OmniscanNoThreatsNoDfpBubbleDescription");
            return;
        }

        // Reached only with an email and a completed DFP scan, so 0 breaches here means a clean
        // DFP result beside the threat-scan detections.
        if (HasScanThreats && !HasDfpThreats)
        {
            BubbleStatusColor = Enums.Enums.StatusColor.Error;
            BubbleTitle = TranslationService.GetValue("OmniscanThreatsFoundBubbleTitle");
            BubbleDescription = TranslationService.GetValue("OmniscanScanThreatsFoundDfpOkBubbleDescription");
            return;
        }

        if (!HasScanThreats && HasDfpThreats)
        {
            BubbleStatusColor = Enums.Enums.StatusColor.Error;
            BubbleTitle = TranslationService.GetValue("OmniscanThreatsFoundBubbleTitle");
            BubbleDescription = TranslationService.GetValue("OmniscanScanOkDfpThreatsFoundBubbleDescription");
            return;
        }

        // Last remaining case: the DFP scan completed with an email, and neither detections nor
        // breaches were found.
        if (!HasScanThreats && !HasDfpThreats)
        {
            BubbleStatusColor = Enums.Enums.StatusColor.Success;
            BubbleTitle = TranslationService.GetValue("OmniscanNoThreatsBubbleTitle");
            BubbleDescription = TranslationService.GetValue("OmniscanNoThreatsBubbleDescription");
            return;
        }
    }
}
