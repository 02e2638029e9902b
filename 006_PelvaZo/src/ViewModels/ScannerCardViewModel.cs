/*
 * Drives the dashboard's scanner card, which shows a localized status line for the current or last
 * scan and offers commands to start, resume or configure scans. Most commands publish a
 * DisplayPrimaryModalEvent that opens the scanner modal on a chosen tab and page, which
 * ScannerViewModel then routes. Scan state and phase are read from the scan service at
 * construction and then kept current by ScanStateOrPhaseChangedEvent on the UI thread. A
 * display-language change re-raises the status text. The scanner navigator's ShowThreatsPage flag
 * sends the scan and advanced-scan commands to the threats page instead of their usual target.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Draberia.Protection.Interop;
using PelvaZo.Core.Models;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using System;

namespace PelvaZo.ViewModels
{
    public class ScannerCardViewModel : BindableBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IScanService _scanService;
        private readonly IScannerController _scannerController;
        private readonly IPoliciesService _policiesService;
        private readonly IScannerNavigator _scannerNavigator;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ITamperProtectionService _tamperProtectionService;
        /// <summary>
        /// Prefix of the telemetry source; with automation id X the source becomes
        /// Dashboard.scannerCard.X.
        /// </summary>
        private readonly string _rootTelemetry = "Dashboard.scannerCard";
        private DelegateCommand<string> _scanCommand;
        private DelegateCommand<string> _resumeCommand;
        private DelegateCommand<string> _cardClickedCommand;
        private DelegateCommand<string> _advancedScanCommand;
        private DelegateCommand<string> _settingsCommand;
        private DelegateCommand<string> _scanSchedulerCommand;
        /// <summary>
        /// The phase has no change notification of its own, so whoever updates it must also raise
        /// LastScan.
        /// </summary>
        private _ScanPhase _scanPhase;
        private ScanState _scanState;

        public ScannerCardViewModel(IEventAggregator eventAggregator,
            IScanService scanService,
            IScannerController scannerController,
            IPoliciesService policiesService,
            IScannerNavigator scannerNavigator,
            IAmplitudeService amplitudeService,
            ITamperProtectionService tamperProtectionService)
        {
            _eventAggregator = eventAggregator;
            _scanService = scanService;
            _scannerController = scannerController;
            _policiesService = policiesService;
            _scannerNavigator = scannerNavigator;
            _amplitudeService = amplitudeService;
            _tamperProtectionService = tamperProtectionService;
            // LastScan is built from TranslationService text, so a language change must make
            // bindings read it again.
            _policiesService.DisplayLanguageChanged += OnLanguageChanged;

            // Item1 is the state and Item2 the phase. The phase is stored first because LastScan
            // reads it. LastScan is raised explicitly because a phase-only change leaves ScanState
            // equal and SetProperty would then notify nothing.
            _eventAggregator.GetEvent<ScanStateOrPhaseChangedEvent>().Subscribe(scan =>
            {
                _scanPhase = scan.Item2;
                ScanState = scan.Item1;
                RaisePropertyChanged(nameof(LastScan));
            }, ThreadOption.UIThread);

            // Reading the starting values after subscribing means a change published in between is
            // still received.
            _scanPhase = _scanService.GetScanPhase();
            ScanState = _scanService.GetScanState();
        }

        public string LastScan
        {
            get
            {
                // In progress shows the phase name and paused shows a fixed text; every other
                // state falls back to how long ago the last scan ran.
                var localizedLastScanValue = ScanState switch
                {
                    ScanState.InProgress => UiUtils.ToLocalizedScanPhaseString(_scanPhase),
                    ScanState.Paused => TranslationService.GetValue("ScanPaused"),
                    _ => GetLastScanText(_scannerController.GetLastScanTime())
                };
                return localizedLastScanValue;
            }
        }

        public ScanState ScanState
        {
            get => _scanState;
            set
            {
                // ShowAdvancedScanButton is derived from ScanState and is raised on every set,
                // even when the value did not change.
                SetProperty(ref _scanState, value);
                RaisePropertyChanged(nameof(ShowAdvancedScanButton));
            }
        }

        /// <summary>
        /// Only Clean, Completed or Stopped show the button; any other state, such as InProgress,
        /// Paused or Failed, hides it.
        /// </summary>
        public bool ShowAdvancedScanButton => ScanState is ScanState.Clean or ScanState.Completed or ScanState.Stopped;
        public DelegateCommand<string> ScanCommand => _scanCommand ??= new DelegateCommand<string>(ExecuteScanCommand);
        public DelegateCommand<string> ResumeCommand => _resumeCommand ??= new DelegateCommand<string>(ExecuteResumeCommand);
        public DelegateCommand<string> CardClickedCommand => _cardClickedCommand ??= new DelegateCommand<string>(ShowScannerView);
        public DelegateCommand<string> AdvancedScanCommand => _advancedScanCommand ??= new DelegateCommand<string>(ExecuteAdvancedScanCommand);
        public DelegateCommand<string> SettingsCommand => _settingsCommand ??= new DelegateCommand<string>(ExecuteSettingsCommand);
        public DelegateCommand<string> ScanSchedulerCommand => _scanSchedulerCommand ??= new DelegateCommand<string>(ExecuteScanSchedulerCommand);

        private void OnLanguageChanged(string languageCode)
        {
            RaisePropertyChanged("LastScan");
        }

        /// <summary>
        /// Opens the modal without parameters, leaving ScannerViewModel to route its current tab.
        /// </summary>
        private void ShowScannerView(string automationId)
        {
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(Enums.Enums.PrimaryModalType.Scanner);
        }

        private void ExecuteAdvancedScanCommand(string automationId)
        {
            // With threats pending the modal opens on the threats page. Otherwise it opens on the
            // select page and passes nested parameters asking for the advanced scan choices.
            if (!_scannerNavigator.ShowThreatsPage)
            {
                // ScannerViewModel hands the inner pageNavigationParameters to the navigator
                // together with the named page.
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(
                Enums.Enums.PrimaryModalType.Scanner,
                new NavigationParameters
                {
                    { "tab", Enums.Enums.ScannerTab.ScanStatus },
                    { "scannerPage", ScannerEnums.ScannerPage.Select },
                    {
                        "pageNavigationParameters",
                        new NavigationParameters
                        {
                            { "showAdvancedScanSelect", true }
                        }
                    }
                });
            }
            else
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(Enums.Enums.PrimaryModalType.Scanner,
                new NavigationParameters
                {
                    { "tab", Enums.Enums.ScannerTab.ScanStatus },
                    { "scannerPage", ScannerEnums.ScannerPage.Threats }
                });
            }
        }

        private void ExecuteSettingsCommand(string automationId)
        {
            // Passing true asks for the tamper protection password when locked. If it stays
            // locked, settings are not opened.
            if (!_tamperProtectionService.IsScanAndDetectionsLocked(promptForPasswordIfLocked: true))
            {
                _eventAggregator.GetEvent<MainContentRegionNavigationRequested>()
                    .Publish(IMainContentRegionNavigationParams.Settings(Core.Enums.SettingsPage.Scan));
            }
        }

        private void ExecuteScanSchedulerCommand(string automationId)
        {
            // If the scheduler is locked, ScannerViewModel's tab getter falls back to the status
            // tab.
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(Enums.Enums.PrimaryModalType.Scanner,
                new NavigationParameters
                {
                    { "tab", Enums.Enums.ScannerTab.ScanScheduler }
                });
        }

        private void ExecuteScanCommand(string automationId)
        {
            // While threats are pending this does not start a scan; it only opens the threats
            // page.
            if (!_scannerNavigator.ShowThreatsPage)
            {
                // Recorded before the scan starts; the source joins the telemetry prefix and the
                // automation id.
                _amplitudeService.AddEvent("Start Scan", new AmplitudeEventProperties
                {
                    Source = $"{_rootTelemetry}.{automationId}",
                    ScanTrigger = "manual",
                    ScanType = "threat"
                });

                // The threat scan is started first, and then the modal opens on the status tab to
                // follow it.
                var scanParameters = _scanService.GetScanParameters(_ScanType.Threat);
                _scanService.StartScan(scanParameters);

                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(Enums.Enums.PrimaryModalType.Scanner,
                    new NavigationParameters
                    {
                        { "tab", Enums.Enums.ScannerTab.ScanStatus }
                    });
            }
            else
            {
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(Enums.Enums.PrimaryModalType.Scanner,
                new NavigationParameters
                {
                    { "tab", Enums.Enums.ScannerTab.ScanStatus },
                    { "scannerPage", ScannerEnums.ScannerPage.Threats }
                });
            }
        }

        private void ExecuteResumeCommand(string automationId)
        {
            // Unlike the scan command, this neither checks ShowThreatsPage nor records a tracking
            // event.
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(Enums.Enums.PrimaryModalType.Scanner,
                    new NavigationParameters
                    {
                        { "tab", Enums.Enums.ScannerTab.ScanStatus },
                        { "scannerPage", ScannerEnums.ScannerPage.Progress }
                    });
            _scanService.ResumeScan();
        }

        /// <summary>
        /// A null time means no scan has run yet, so the user is asked to start one. Otherwise ages
        /// are counted between calendar dates, so the time of day is ignored.
        /// </summary>
        private static string GetLastScanText(System.DateTime? lastScanTime)
        {
            if (!lastScanTime.HasValue)
            {
                return TranslationService.GetValue("StartFirstScan");
            }

            var currentTime = DateTime.Now;
            var scanTime = lastScanTime.Value;

            // Checked before the day count, so a scan on the same day number one month back reads
            // as one month ago even when that month had only 28 days. AddMonths clamps to the
            // shorter month, so from the 31st it compares against that month's last day.
            if (currentTime.AddMonths(-1).Date == scanTime.Date)
            {
                return $"{TranslationService.GetValue("LastScan")} {TranslationService.GetValue("OneMonthAgo").ToLower()}";
            }

            // monthDifference counts calendar months crossed, not elapsed time. For example, a
            // scan on the 28th seen on the 3rd two months later gives 34 days and 2 months.
            var timeDifference = currentTime.Date - scanTime.Date;
            var monthDifference = (currentTime.Year - scanTime.Year) * 12 + currentTime.Month - scanTime.Month;

            // Date-only subtraction gives whole days. A future scan date gives a negative count
            // and reads as today. Days 2 to 29 format the count. From 30 days on, one month
            // crossed reads as more than one month, and otherwise the month count is formatted;
            // the 34-day example above gives 2.
            var lastScanValue = timeDifference.TotalDays switch
            {
                <= 0 => TranslationService.GetValue("Today"),
                1 => TranslationService.GetValue("Yesterday"),
                < 30 => string.Format(TranslationService.GetValue("XDaysAgo"), Math.Floor(timeDifference.TotalDays)),
                _ when monthDifference == 1 => TranslationService.GetValue("MoreThanOneMonthAgo"),
                _ => string.Format(TranslationService.GetValue("MoreThanXMonthsAgo"), monthDifference)
            };
            // Every branch's text is lowercased and placed after the translated LastScan label.
            return $"{TranslationService.GetValue("LastScan")} {lastScanValue.ToLower()}";
        }
    }
}
