/*
 * Drives the threat scan results page. On navigation it either restores an earlier clean's outcome
 * from the omniscan service cache or rebuilds the threat list from the scan service, and only in
 * the second case does it subscribe to clean events. The selected-threat count in
 * _threatsToQuarantine is kept up to date by the CheckAll setter and the per-checkbox command.
 * That count decides whether a quarantine cleans everything, cleans a subset after a confirmation
 * dialog, or falls through to the continue-without-resolution dialog. When the clean service
 * reports a finished clean, the selected threats are cached so the resolved view can be shown on a
 * later visit, and telemetry is sent.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Utils;
using PelvaZo.Enums;
using PelvaZo.Models;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;
using ScanDetails = PelvaZo.Services.Dto.ScanDetails;
using ThreatDetails = PelvaZo.Services.Dto.ThreatDetails;

namespace PelvaZo.ViewModels
{
    public class OmniscanThreatScanResultsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// One entry per detected threat, filled by LoadCurrentScan; each item's IsSelected flag
        /// decides whether the clean includes or skips it.
        /// </summary>
        private ObservableCollection<ScanThreatsDataModel> _threats = new ObservableCollection<ScanThreatsDataModel>();
        /// <summary>
        /// Threats shown as resolved; the property is replaced with a new collection rather than
        /// mutated in place.
        /// </summary>
        private ObservableCollection<ScanThreatsDataModel> _resolvedThreats = new ObservableCollection<ScanThreatsDataModel>();
        private DelegateCommand<string>? _continueWithoutResolutionCommand;
        private DelegateCommand<string>? _skipCommand;
        private DelegateCommand<string>? _quarantineCommand;
        private DelegateCommand<string>? _moreDetailsCommand;
        private DelegateCommand<string>? _lessDetailsCommand;
        private DelegateCommand<string>? _nextCommand;
        private DelegateCommand<object>? _checkboxStateCommand;
        private readonly ICleanService _cleanService;
        private readonly IDialogService _dialogService;
        private readonly IScanService _scanService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IScannerNavigator _scannerNavigator;
        private readonly IOmniscanService _omniscanService;
        /// <summary>
        /// Set only by LoadCurrentScan, so it stays null when the page is restored from the cache.
        /// </summary>
        private ScanDetails? _scanDetails;

        private uint _detectionsCount;
        private string? _scanTime;
        private uint _itemsScanned;

        /// <summary>
        /// Report path from GetIntermediateScanResults, passed unchanged to every QueueClean call.
        /// </summary>
        private string? _reportPath;

        private bool _isQuarantineInProgress;
        private string? _quarantineResults;
        /// <summary>
        /// Number of selected threats, maintained incrementally rather than recounted from
        /// _threats, so every selection change must pass through CheckAll or
        /// OnCheckboxCheckedCommand to stay in step; with 5 threats all checked it is 5, and
        /// unchecking one makes it 4.
        /// </summary>
        private int _threatsToQuarantine;
        /// <summary>
        /// Incremented once per ItemRemediated event; on a cached restore it is set to the number
        /// of cached threats instead.
        /// </summary>
        private int _threatsQuarantined;
        private bool _areThreatsResolved;
        /// <summary>
        /// Three-state value for the main checkbox, starting with every threat selected.
        /// </summary>
        private bool? _checkAll = true;
        private bool _isDetailsExpanded;
        /// <summary>
        /// Feeds both the ScanTime display and telemetry, where integer division to seconds turns
        /// 125400 ms into 125.
        /// </summary>
        long _elapsedScanTimeMs;
        /// <summary>
        /// Captures whatever context is current when the instance is built; the CheckAll setter
        /// runs its item updates synchronously on it.
        /// </summary>
        private readonly SynchronizationContext? _mainThreadContext = SynchronizationContext.Current;

        // bubble message variables
        private StatusColor _bubbleStatusColor;
        private string? _bubbleTitle;
        private string? _bubbleDescription;

        /// <summary>
        /// Prefix for the dialog automation IDs and the skip source string.
        /// </summary>
        private readonly string _rootTelemetry = "pageThreatScanResults";

        public OmniscanThreatScanResultsViewModel(ICleanService cleanService, IDialogService dialogService, IScanService scanService, IAmplitudeService amplitudeService, IScannerNavigator scannerNavigator, IOmniscanService omniscanService)
        {
            _cleanService = cleanService;
            _dialogService = dialogService;
            _scanService = scanService;
            _amplitudeService = amplitudeService;
            _scannerNavigator = scannerNavigator;
            _omniscanService = omniscanService;
        }

        #region Commands

        /// <summary>
        /// Each command is created on first access and then reused.
        /// </summary>
        public DelegateCommand<string> ContinueWithoutResolutionCommand => _continueWithoutResolutionCommand ??= new DelegateCommand<string>(OnContinueWithoutResolutionCommand);
        public DelegateCommand<string> SkipCommand => _skipCommand ??= new DelegateCommand<string>(OnSkipCommand);
        public DelegateCommand<string> QuarantineCommand => _quarantineCommand ??= new DelegateCommand<string>(OnQuarantineCommand);
        public DelegateCommand<string> MoreDetailsCommand => _moreDetailsCommand ??= new DelegateCommand<string>(OnMoreDetailsCommand);
        public DelegateCommand<string> LessDetailsCommand => _lessDetailsCommand ??= new DelegateCommand<string>(OnLessDetailsCommand);
        public DelegateCommand<string> NextCommand => _nextCommand ??= new DelegateCommand<string>(OnNextCommand);
        public DelegateCommand<object> CheckboxStateCommand => _checkboxStateCommand ??= new DelegateCommand<object>(OnCheckboxCheckedCommand);

        #endregion

        #region Properties
        /// <summary>
        /// False tells Prism not to keep this view alive after navigating away, so resolved results
        /// survive through the omniscan service cache rather than on this instance.
        /// </summary>
        public bool KeepAlive => false;
        /// <summary>
        /// Computed on each read; because its inputs are plain fields, code that changes them
        /// raises this property by hand.
        /// </summary>
        public string DetectionsStatusText => GetDetectionsStatusText();

        public string? QuarantineResults
        {
            get => _quarantineResults;
            private set => SetProperty(ref _quarantineResults, value);
        }

        public bool IsQuarantineInProgress
        {
            get => _isQuarantineInProgress;
            set => SetProperty(ref _isQuarantineInProgress, value);
        }

        public bool IsDetailsExpanded
        {
            get => _isDetailsExpanded;
            set => SetProperty(ref _isDetailsExpanded, value);
        }

        public bool AreThreatsResolved 
        { 
            get => _areThreatsResolved;
            set
            {
                // The two lines below run even when SetProperty finds the value unchanged, so
                // assigning the same value still refreshes the status text and the bubble.
                SetProperty(ref _areThreatsResolved, value);
                RaisePropertyChanged(nameof(DetectionsStatusText));
                UpdateBubbleProperties();
            }
        }

        public bool? CheckAll
        {
            get => _checkAll;
            // This is the main checkbox in the UI - it will be true if all the threats are checked, false if none are checked and null if some are checked
            set
            {
                // value will be true or false.
                // get passed in here when the user click the main checkbox
                if (value != null && _threats.Count > 0)
                {
                    // Send blocks until the loop has run on the captured context, so every item is
                    // updated before the count below is set.
                    _mainThreadContext!.Send(_ =>
                    {
                        foreach (var threat in _threats)
                        {
                            threat.IsSelected = value.Value;
                        }
                    }, null);

                    // Resets the count to all or none to match the items; a null value (the mixed
                    // state set by OnCheckboxCheckedCommand) and an empty list leave items and
                    // count untouched.
                    _threatsToQuarantine = value.Value ? _threats.Count : 0;
                }
                SetProperty(ref _checkAll, value);
                // ResolveButtonString reads the plain _threatsToQuarantine field, so its change
                // must be announced explicitly.
                RaisePropertyChanged(nameof(ResolveButtonString));
            }

        }

        public ObservableCollection<ScanThreatsDataModel> Threats
        {
            get => _threats;
            set => SetProperty(ref _threats, value);
        }

        public ObservableCollection<ScanThreatsDataModel> ResolvedThreats
        {
            get => _resolvedThreats;
            set => SetProperty(ref _resolvedThreats, value);
        }

        public uint DetectionsCount
        {
            get => _detectionsCount;
            set => SetProperty(ref _detectionsCount, value);
        }

        public string? ScanTime
        {
            get => _scanTime;
            set => SetProperty(ref _scanTime, value);
        }

        public uint ItemsScanned
        {
            get => _itemsScanned;
            set => SetProperty(ref _itemsScanned, value);
        }

        public StatusColor BubbleStatusColor
        {
            get => _bubbleStatusColor;
            set => SetProperty(ref _bubbleStatusColor, value);
        }

        public string? BubbleTitle
        {
            get => _bubbleTitle;
            set => SetProperty(ref _bubbleTitle, value);
        }

        public string? BubbleDescription
        {
            get => _bubbleDescription;
            set => SetProperty(ref _bubbleDescription, value);
        }

        /// <summary>
        /// With a count of 1 the singular text is used; any other count, including 0, fills the
        /// plural template, for example 3 gives the "ResolveXThreats" text with 3.
        /// </summary>
        public string ResolveButtonString =>
            _threatsToQuarantine == 1
               ? TranslationService.GetValue("Resolve1Threat")
               : string.Format(TranslationService.GetValue("ResolveXThreats"), _threatsToQuarantine);
        #endregion

        #region Navigation
        /// <summary>
        /// A cached result means a clean already finished on an earlier visit, so the page shows
        /// the resolved state without reloading the scan or subscribing to clean events.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (_omniscanService.CachedThreatsScanResultsData != null)
            {
                LoadCachedScanResultsData();
            }
            else
            {
                // LoadCurrentScan must run before CheckAll = true below, so the threats exist when
                // the setter selects them all and sets the count to their number.
                LoadCurrentScan();

                // Event handlers
                _scannerNavigator.ThreatsPageShown();
                _cleanService.ItemRemediated += OnItemRemediatedChanged;
                _cleanService.CleanStateChanged += OnCleanStateChanged;
                // Assigning false also initialises the status text and the bubble, because that
                // setter refreshes both even when the value does not change.
                AreThreatsResolved = false;
                CheckAll = true;
            }

            // Any nonzero detection count counts as threats found.
            var threatsFound = DetectionsCount == 0 ? false : true;
            _amplitudeService.AddEvent("Show OmniscanResults", new AmplitudeEventProperties
            {
                Content = "scanThreats",
                ThreatsFound = threatsFound.ToLowercaseString(),
                ScanDurationSec = Convert.ToInt32(_elapsedScanTimeMs / 1000),
                ItemsScanned = Convert.ToInt32(ItemsScanned)
            });
        }
        #endregion

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {

            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Detaching here stops a page that is no longer shown from reacting to later clean
            // progress.
            _cleanService.ItemRemediated -= OnItemRemediatedChanged;
            _cleanService.CleanStateChanged -= OnCleanStateChanged;
        }
        /// <summary>
        /// Restores the display from the snapshot HandleCleanCompleted stored; the resolved count
        /// becomes the number of threats that were selected, not a tally of remediation events.
        /// </summary>
        private void LoadCachedScanResultsData()
        {
            ResolvedThreatsScanResultsData resolvedThreatsScanResultsData = _omniscanService.CachedThreatsScanResultsData;
            _elapsedScanTimeMs = resolvedThreatsScanResultsData.ElapsedScanTimeMs;
            _threatsQuarantined = resolvedThreatsScanResultsData.QuarantinedThreats.Count;
            ItemsScanned = resolvedThreatsScanResultsData.ItemsScanned;
            ScanTime = DateTimeUtils.FromMillisecondsToDDHHMMSSFormatStr(_elapsedScanTimeMs);
            DetectionsCount = resolvedThreatsScanResultsData.DetectionsCount;
            ResolvedThreats = new ObservableCollection<ScanThreatsDataModel>(resolvedThreatsScanResultsData.QuarantinedThreats);
            // Set last so the status text and bubble it refreshes already see the restored counts.
            AreThreatsResolved = true;
        }

        private void LoadCurrentScan()
        {
            // The returned path is what the later clean consumes.
            _reportPath = _scanService.GetIntermediateScanResults();
            _scanDetails = _scanService.GetScanDetails();

            // Threat details are fetched by index from 0 to NumThreatsDetected minus one and
            // appended in that order.
            for (uint i = 0; i < _scanDetails.NumThreatsDetected; i++)
            {
                ThreatDetails threatDetails = _scanService.GetThreatDetails(i);
                _threats.Add(new ScanThreatsDataModel(threatDetails.ThreatName, threatDetails.ObjectType, threatDetails.ObjectName, threatDetails.TraceId));
            }

            _elapsedScanTimeMs = _scanDetails.ElapsedScanTimeMs;
            // Every threat starts out counted as selected, matching the CheckAll = true that
            // follows in OnNavigatedTo.
            _threatsToQuarantine = _threats.Count;
            DetectionsCount = (uint)_threats.Count;
            ItemsScanned = (uint)_scanDetails.NumObjectsScanned;
            ScanTime = DateTimeUtils.FromMillisecondsToDDHHMMSSFormatStr(_elapsedScanTimeMs);
            // Needed because _threatsToQuarantine was changed without notification.
            RaisePropertyChanged(nameof(ResolveButtonString));
        }
        /// <summary>
        /// With 5 threats: 0 selected opens the continue-without-resolution dialog, 5 selected
        /// cleans immediately, and 3 selected asks for confirmation before cleaning those 3 and
        /// skipping the other 2.
        /// </summary>
        private void OnQuarantineCommand(string automationId)
        {
            if (_threatsToQuarantine == 0)
            {
                ContinueWithoutResolutionCommand.Execute(automationId);
                return;
            }

            if (_threatsToQuarantine == _threats.Count)
            {
                CleanUpAllThreats();
                return;
            }

            // At this point, some threats are selected but not all of them
            DialogParameters parameters = new DialogParameters
            {
                { "title", TranslationService.GetValue("YouHaveUnresolvedThreats") },
                { "header", TranslationService.GetValue("YouHaveUnresolvedThreats") },
                { "body", TranslationService.GetValue("YouHaveUnresolvedThreatsDesc") },
                { "buttonTextPrimary", TranslationService.GetValue("Ignore") },
                { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
                { "buttonResultPrimary", ButtonResult.Yes },
                { "buttonResultSecondary", ButtonResult.No },
                { "height", 248 },
                { "width", 540 },
                { "rootTelemetry", "dialogSkipThreats" },
                { "automationID", $"{_rootTelemetry}.dialogSkipThreats" },
            };

            // Only the primary Ignore button maps to Yes, so Cancel or closing the dialog leaves
            // everything unchanged.
            _dialogService.ShowDialog("SimpleDialog", parameters, result =>
            {
                if (result.Result == ButtonResult.Yes)
                    CleanUpPartialThreats();
            });
        }

        private void CleanUpAllThreats()
        {
            // The progress text is set from the current counts before the clean is queued;
            // completion comes back through OnCleanStateChanged.
            QuarantineResults = GetQuarantineResultStr();
            IsQuarantineInProgress = true;
            // An empty ignore list means no threat is excluded from the clean.
            _cleanService.QueueClean(_ClientType.ceWMAdaptive_UI, "PelvaZo", _reportPath!, Array.Empty<string>(), false);
        }

        private void CleanUpPartialThreats()
        {
            // Guards against queuing a clean that would skip every threat.
            if (_threatsToQuarantine == 0)
            {
                return;
            }
            QuarantineResults = GetQuarantineResultStr();
            IsQuarantineInProgress = true;
            List<string> threatsToIgnore = new List<string>();
            // The clean is told which threats to skip by their trace IDs, so unselected items are
            // collected rather than selected ones.
            foreach (ScanThreatsDataModel threat in _threats)
            {
                if (!threat.IsSelected)
                {
                    threatsToIgnore.Add(threat.TraceId!);
                }
            }
            
            _cleanService.QueueClean(_ClientType.ceWMAdaptive_UI, "PelvaZo", _reportPath!, [.. threatsToIgnore], false);
        }

        /// <summary>
        /// Confirming with Ignore records a completed scan with nothing quarantined, then advances
        /// the flow and shuts the scan service down; any other button does nothing.
        /// </summary>
        private void OnContinueWithoutResolutionCommand(string automationId)
        {
            DialogParameters parameters = new DialogParameters
            {
                { "title", TranslationService.GetValue("YouHaveUnresolvedThreats") },
                { "header", TranslationService.GetValue("YouHaveUnresolvedThreats") },
                { "body", TranslationService.GetValue("YouHaveUnresolvedThreatsDesc") },
                { "buttonTextPrimary", TranslationService.GetValue("Ignore") },
                { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
                { "buttonResultPrimary", ButtonResult.Yes },
                { "buttonResultSecondary", ButtonResult.No },
                { "height", 248 },
                { "width", 540 },
                { "rootTelemetry", "dialogSkipThreats" },
                { "automationID", $"{_rootTelemetry}.dialogSkipThreats" },
            };

            _dialogService.ShowDialog("SimpleDialog", parameters, result =>
            {
                if (result.Result == ButtonResult.Yes)
                {
                    var threatsFound = DetectionsCount == 0 ? false : true;
                    _amplitudeService.AddEvent("Complete Scan", new AmplitudeEventProperties
                    {
                        Source = "flowOmniscan",
                        ThreatsFound = threatsFound.ToLowercaseString(),
                        ThreatsQuarantined = false.ToLowercaseString(),
                        ScanDurationSec = Convert.ToInt32(_elapsedScanTimeMs / 1000),
                        ItemsScanned = (int)_scanDetails!.NumObjectsScanned
                    });
                    _omniscanService.NavigateNext();
                    _scanService.ShutdownAsync();
                }
            });
        }

        /// <summary>
        /// The button roles are reversed here: primary Continue maps to No, so only SkipAnyway
        /// closes the flow with Skipped status, and the source string joins the flow name,
        /// _rootTelemetry and the caller's automation ID.
        /// </summary>
        private void OnSkipCommand(string automationId)
        {
            DialogParameters parameters = new DialogParameters
            {
                { "title", TranslationService.GetValue("BeforeYouSkip") },
                { "header", TranslationService.GetValue("BeforeYouSkip") },
                { "body", TranslationService.GetValue("SkipOmniscanDescription") },
                { "buttonTextPrimary", TranslationService.GetValue("Continue") },
                { "buttonTextSecondary", TranslationService.GetValue("SkipAnyway") },
                { "buttonResultPrimary", ButtonResult.No },
                { "buttonResultSecondary", ButtonResult.Yes },
                { "height", 248 },
                { "width", 540 },
                { "rootTelemetry", "dialogSkipOmniscan" },
                { "automationID", _rootTelemetry + ".dialogSkip" },
            };
            _dialogService.ShowDialog("SimpleDialog", parameters, result =>
            {
                if (result.Result == ButtonResult.Yes)
                    _omniscanService.CloseOmniscan($"flowOmniscan.{_rootTelemetry}.{automationId}", OmniscanStatus.Skipped);
            });
        }

        private void OnMoreDetailsCommand(string automationId)
        {
            IsDetailsExpanded = true;
        }

        private void OnLessDetailsCommand(string automationId)
        {
            IsDetailsExpanded = false;
        }

        /// <summary>
        /// Advances and shuts down the scan service directly, with no dialog or telemetry.
        /// </summary>
        private void OnNextCommand(string automationId)
        {
            _omniscanService.NavigateNext();
            _scanService.ShutdownAsync();
        }

        /// <summary>
        /// Dictates what happens when any of the checkboxes are checked or unchecked manually
        /// </summary>
        private void OnCheckboxCheckedCommand(object state)
        {
            // The parameter must be a boxed bool; each check or uncheck moves the count by one.
            if ((bool)state)
            {
                _threatsToQuarantine++;
                
            }
            else
            {
                _threatsToQuarantine--;
            }

            // This dictates the behavior that if all the threats are checked/unchecked the CheckAll's value (i.e. main checkbox) will also be true/false respectively
            if (_threatsToQuarantine != 0 && _threatsToQuarantine != _threats.Count && _checkAll != null)
            {
                CheckAll = null;
            }
            else 
            {
                if(_threatsToQuarantine == 0)
                {
                    CheckAll = false;
                } else if (_threatsToQuarantine == _threats.Count)
                {
                    CheckAll = true;
                }
            }
            RaisePropertyChanged(nameof(ResolveButtonString));
        }

        /// <summary>
        /// Handles threat quarantined and cleaned event from Actions
        /// </summary>
        private void OnItemRemediatedChanged(ItemRemediatedDetails details)
        {
            // One remediated item per event, so the progress text is rebuilt from the new count.
            _threatsQuarantined++;
            QuarantineResults = GetQuarantineResultStr();
            RaisePropertyChanged(nameof(DetectionsStatusText));
        }

        private void OnCleanStateChanged(CleanStateChangeDetails details)
        {
            // The four terminal outcomes, failure included, all end the quarantine; every other
            // state is ignored.
            switch (details.CleanState)
            {
                case _CleanState.csCleanCompletedSuccess:
                case _CleanState.csCleanCompletedSuccessSoRequiresReboot:
                case _CleanState.csCleanCompletedButNeedsUserAction:
                case _CleanState.csCleanFailed:
                    HandleCleanCompleted();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// An action handler for when clean is completed
        /// </summary>
        private void HandleCleanCompleted()
        {
            // Set even when the clean failed, since every terminal state reaches this method.
            AreThreatsResolved = true;
            IsQuarantineInProgress = false;

            //Transfer all the checked Threats into the ResolvedThreats collection to show on the Scan complete page
            IEnumerable<ScanThreatsDataModel> checkedThreats = Threats.Where(x => x.IsSelected);
            // The query is lazy and is evaluated twice, here and in the cache below, so both read
            // each item's IsSelected as it stands at that moment.
            ResolvedThreats = new ObservableCollection<ScanThreatsDataModel>(checkedThreats);

            // Cache the results
            _omniscanService.CacheThreatScanResultsForRenavigation(new ResolvedThreatsScanResultsData
            {
                QuarantinedThreats = checkedThreats.ToList().AsReadOnly(),
                ItemsScanned = ItemsScanned,
                ElapsedScanTimeMs = _elapsedScanTimeMs,
                DetectionsCount = DetectionsCount
            });

            var threatsFound = DetectionsCount == 0 ? false : true;
            _amplitudeService.AddEvent("Complete Scan", new AmplitudeEventProperties
            {
                Source = "flowOmniscan",
                ThreatsFound = threatsFound.ToLowercaseString(),
                ThreatsQuarantined = true.ToLowercaseString(),
                ScanDurationSec = Convert.ToInt32(_elapsedScanTimeMs / 1000),
                ItemsScanned = Convert.ToInt32(ItemsScanned)
            });
        }

        private string GetDetectionsStatusText()
        {
            // Before resolution the text reports detections, afterwards remediated items; counts
            // use N0 in the UI culture, so 1234 shows as 1,234 under en-US, and the singular keys
            // apply only to exactly 1.
            if (!AreThreatsResolved)
            {
                return DetectionsCount == 1
                    ? TranslationService.GetValue("1ThreatFoundLetsFixItNow")
                    : string.Format(TranslationService.GetValue("XThreatsFoundLetsFixThemNow"), (DetectionsCount.ToString("N0", CultureInfo.CurrentUICulture)));
            }

            return _threatsQuarantined == 1
                ? TranslationService.GetValue("Success1ThreatResolved")
                : string.Format(TranslationService.GetValue("SuccessXThreatsResolved"), _threatsQuarantined.ToString("N0", CultureInfo.CurrentUICulture));
        }

        private string GetQuarantineResultStr()
        {
            // The template is filled with the number remediated so far and then the number
            // selected, for example 2 and 5.
            return string.Format(TranslationService.GetValue("NumOfThreatsResolvedTemplate"), _threatsQuarantined, _threatsToQuarantine);
        }

        /// <summary>
        /// Selects the string properties for the message bubble 
        /// </summary>
        private void UpdateBubbleProperties()
        {
            // Unresolved threats get the error styling; once resolved the bubble switches to
            // informational text.
            if (!AreThreatsResolved)
            {
                BubbleStatusColor = StatusColor.Error;
                BubbleTitle = TranslationService.GetValue("WhyThisMatters");
                BubbleDescription = TranslationService.GetValue("TheseThreatsCanCompromiseYourDevice");
            }
            else
            {
                BubbleStatusColor = StatusColor.Info;
                BubbleTitle = TranslationService.GetValue("WillYouRememberToScanTomorrow");
                BubbleDescription = TranslationService.GetValue("ThreatsDontRestOurAutoScansKeepYouProtected");
            }
        }       
    }
}
