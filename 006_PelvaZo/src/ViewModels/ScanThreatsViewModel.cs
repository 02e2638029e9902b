/*
 * Lists the threats of the last scan as selectable rows, queues a clean that excludes the rows
 * left unchecked, and follows the clean service's events to show progress and the final count.
 * OnNavigatedTo reads the scan service, fills Threats, subscribes to ItemRemediated and
 * CleanStateChanged and selects every row, while OnNavigatedFrom drops both subscriptions.
 * _threatsToQuarantine counts the selected rows and is kept up to date by the CheckAll setter and
 * the row checkbox command together. _threatsQuarantined counts the items remediated by the
 * running clean. Once a clean reaches a final state, AreThreatsResolved lets the close command
 * leave without asking.
 */
#nullable enable
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Draberia.Protection.Interop;
using PelvaZo.Models;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The scanner's threats page, shown when a scan ended with threats that are not cleaned: it
    /// lists the threats of the last scan, quarantines the selected ones and closes through the
    /// scanner navigator once they are resolved or skipped.
    /// </summary>
    public class ScanThreatsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly ICleanService _cleanService;
        private readonly IDialogService _dialogService;
        private readonly IScanService _scanService;
        private readonly IScannerNavigator _scannerNavigator;
        /// <summary>
        /// Prefix of the skip dialog's automation id, which comes out as
        /// ScanThreatsPage.dialogSkipThreats.
        /// </summary>
        private readonly string _rootTelemetry = "ScanThreatsPage";
        private DelegateCommand<string>? _quarantineCommand;
        private DelegateCommand<string>? _closeCommand;
        private DelegateCommand<object>? _checkboxStateCommand;
        private string? _reportPath;
        /// <summary>
        /// Number of rows selected; the quarantine button text and the total in the progress text
        /// both read it.
        /// </summary>
        private int _threatsToQuarantine;
        private int _threatsQuarantined;
        /// <summary>
        /// Starts true to match OnNavigatedTo, which selects every row.
        /// </summary>
        private bool? _checkAll = true;
        private bool _isQuarantineInProgress;
        private bool _areThreatsResolved;
        private string? _quarantineResults;

        public ScanThreatsViewModel(ICleanService cleanService, IDialogService dialogService, IScanService scanService, IScannerNavigator scannerNavigator)
        {
            _cleanService = cleanService;
            _dialogService = dialogService;
            _scanService = scanService;
            _scannerNavigator = scannerNavigator;
        }

        /// <summary>
        /// False lets the region remove this view once the page is navigated away from.
        /// </summary>
        public bool KeepAlive => false;

        public DelegateCommand<string> QuarantineCommand => _quarantineCommand ??= new DelegateCommand<string>(OnQuarantineCommand);
        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
        public DelegateCommand<object> CheckboxStateCommand => _checkboxStateCommand ??= new DelegateCommand<object>(OnCheckboxStateCommand);

        public ObservableCollection<ScanThreatsDataModel> Threats { get; } = new();

        public string Title => TranslationService.GetValue("ThreatsDetectedTitle");

        public string Description => TranslationService.GetValue("ThreatsDetectedDesc");

        /// <summary>
        /// Exactly one selected row uses the singular text; every other count, zero included, fills
        /// the template, so 3 selected rows put 3 into it.
        /// </summary>
        public string QuarantineButtonText => _threatsToQuarantine == 1
            ? TranslationService.GetValue("Quarantine1Item")
            : string.Format(TranslationService.GetValue("QuarantineItemsTemplate"), _threatsToQuarantine);

        public string? QuarantineResults
        {
            get => _quarantineResults;
            private set => SetProperty(ref _quarantineResults, value);
        }

        public bool IsQuarantineInProgress
        {
            get => _isQuarantineInProgress;
            private set => SetProperty(ref _isQuarantineInProgress, value);
        }

        public bool AreThreatsResolved
        {
            get => _areThreatsResolved;
            private set => SetProperty(ref _areThreatsResolved, value);
        }

        /// <summary>
        /// True when every threat is selected, false when none is, null when some are; setting it
        /// selects or clears every row.
        /// </summary>
        public bool? CheckAll
        {
            get => _checkAll;
            set
            {
                // Null comes from the indeterminate state and leaves the rows and the count as
                // they are.
                if (value != null)
                {
                    foreach (var threat in Threats)
                    {
                        threat.IsSelected = value.Value;
                    }

                    // With 4 rows, true sets the count to 4 and false sets it to 0.
                    _threatsToQuarantine = value.Value ? Threats.Count : 0;
                }

                // The rows and count are written before SetProperty, so setting the same value
                // again, as OnNavigatedTo does with true, still reselects every row even though no
                // CheckAll change is raised.
                SetProperty(ref _checkAll, value);
                // The button text depends on the count, which SetProperty does not report.
                RaisePropertyChanged(nameof(QuarantineButtonText));
            }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The report path of the scan is what the clean reads its detections from.
            _reportPath = _scanService.GetIntermediateScanResults();
            var scanDetails = _scanService.GetScanDetails();
            // Clearing first keeps a repeated navigation from listing the threats twice.
            Threats.Clear();
            // NumThreatsDetected is unsigned, so the index is too; zero threats leaves the list
            // empty, and closing then needs no dialog.
            for (uint i = 0; i < scanDetails.NumThreatsDetected; i++)
            {
                var threat = _scanService.GetThreatDetails(i);
                Threats.Add(new ScanThreatsDataModel(threat.ThreatName, threat.ObjectType, threat.ObjectName, threat.TraceId));
            }

            // The handlers are added here and removed in OnNavigatedFrom, so only the page being
            // shown reacts to clean events.
            _cleanService.ItemRemediated += OnItemRemediated;
            _cleanService.CleanStateChanged += OnCleanStateChanged;
            _scannerNavigator.ThreatsPageShown();
            // Must follow the filling of Threats, since the setter counts the rows it selects.
            CheckAll = true;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _cleanService.ItemRemediated -= OnItemRemediated;
            _cleanService.CleanStateChanged -= OnCleanStateChanged;
        }

        /// <summary>The threats left unselected are passed as the clean's exclusions.</summary>
        private void OnQuarantineCommand(string automationId)
        {
            // With nothing selected, or with a clean already running, the click does nothing.
            if (_threatsToQuarantine == 0 || IsQuarantineInProgress)
            {
                return;
            }

            // Reset before the first ItemRemediated of this clean, so the progress text starts at
            // 0 of the selected count, for example 0 of 3.
            _threatsQuarantined = 0;
            QuarantineResults = GetProgressText();
            IsQuarantineInProgress = true;
            // With 5 rows and 2 of them unchecked, the TraceIds of those 2 are excluded and the
            // clean works on the other 3.
            var threatsToIgnore = Threats.Where(threat => !threat.IsSelected).Select(threat => threat.TraceId).ToArray();
            _cleanService.QueueClean(_ClientType.ceWMAdaptive_UI, "PelvaZo", _reportPath!, threatsToIgnore, false);
        }

        /// <summary>
        /// Closing with threats not resolved asks first whether to skip them; resolving them instead
        /// keeps the page.
        /// </summary>
        private void OnCloseCommand(string automationId)
        {
            // An empty list or a finished clean closes at once; otherwise the user is asked first.
            if (AreThreatsResolved || Threats.Count == 0)
            {
                _scannerNavigator.CloseThreatsPage();
                return;
            }

            // The second button offers to resolve the listed threats, counting every row rather
            // than only the selected ones.
            var parameters = new DialogParameters
            {
                { "title", TranslationService.GetValue("YouHaveUnresolvedThreats") },
                { "header", TranslationService.GetValue("YouHaveUnresolvedThreats") },
                { "body", TranslationService.GetValue("SkipThreatsDialogBody") },
                { "buttonTextPrimary", TranslationService.GetValue("Skip") },
                { "buttonTextSecondary", string.Format(TranslationService.GetValue("ResolveXThreats"), Threats.Count) },
                { "buttonResultPrimary", ButtonResult.Yes },
                { "buttonResultSecondary", ButtonResult.No },
                { "height", 248 },
                { "width", 540 },
                { "automationID", $"{_rootTelemetry}.dialogSkipThreats" },
            };
            _dialogService.ShowDialog("SimpleDialog", parameters, result =>
            {
                // Only the Skip button, mapped to ButtonResult.Yes, closes the page; any other
                // result keeps it open.
                if (result.Result == ButtonResult.Yes)
                {
                    _scannerNavigator.CloseThreatsPage();
                }
            });
        }

        /// <summary>A row's checkbox passes its new state; the main checkbox follows the count.</summary>
        private void OnCheckboxStateCommand(object state)
        {
            // The state arrives boxed as a bool; checking a row adds one and unchecking it takes
            // one away.
            _threatsToQuarantine += (bool)state ? 1 : -1;
            // With 4 rows, a count of 0 gives false, 4 gives true and 1 to 3 give null, the
            // indeterminate state. The field is written directly because the CheckAll setter would
            // overwrite every row's selection.
            _checkAll = _threatsToQuarantine == 0 ? false : _threatsToQuarantine == Threats.Count ? true : null;
            // Raised by hand because the field bypassed SetProperty.
            RaisePropertyChanged(nameof(CheckAll));
            RaisePropertyChanged(nameof(QuarantineButtonText));
        }

        private void OnItemRemediated(ItemRemediatedDetails details)
        {
            // Each remediated item moves the progress on, for example from 1 of 3 to 2 of 3.
            _threatsQuarantined++;
            QuarantineResults = GetProgressText();
        }

        private void OnCleanStateChanged(CleanStateChangeDetails details)
        {
            // These four states end the clean; any other state leaves the progress text in place.
            if (details.CleanState is _CleanState.csCleanCompletedSuccess or _CleanState.csCleanCompletedSuccessSoRequiresReboot
                or _CleanState.csCleanCompletedButNeedsUserAction or _CleanState.csCleanFailed)
            {
                IsQuarantineInProgress = false;
                // Set for each of the four final states, so the close command then leaves without
                // the skip dialog.
                AreThreatsResolved = true;
                // One item gets the singular text; any other count is formatted with group
                // separators in the UI culture, so 1234 appears as 1,234 under English (United
                // States).
                QuarantineResults = _threatsQuarantined == 1
                    ? TranslationService.GetValue("Success1ThreatResolved")
                    : string.Format(TranslationService.GetValue("SuccessThreatsResolvedTemplate"), _threatsQuarantined.ToString("N0", CultureInfo.CurrentUICulture));
            }
        }

        /// <summary>
        /// The template's arguments are the number of items remediated so far, then the number
        /// selected.
        /// </summary>
        private string GetProgressText() =>
            string.Format(TranslationService.GetValue("NumOfThreatsResolvedTemplate"), _threatsQuarantined, _threatsToQuarantine);
    }
}
