/*
 * Fills a modal that shows one stored scan report. OnNavigatedToAsync takes a report id from the
 * "filePath" navigation parameter, loads the report through the history service and keeps it in
 * _reportEntry. UpdateUi then copies the report's summary and advanced sections into bindable
 * properties. The clipboard and save commands both rebuild the report text from _reportEntry with
 * ReportUtils.GenerateReport, so they rely on navigation having loaded a report first. Closing
 * publishes CloseSecondaryModalEvent, and the view-threats command opens a page for a threat
 * through the OS facilities service.
 */
namespace PelvaZo.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using PelvaZo.Events;
    using PelvaZo.Interfaces;
    using PelvaZo.Services;
    using PelvaZo.Services.Enums;
    using PelvaZo.Services.Interfaces;

    using Microsoft.Extensions.Logging;

    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;
    using Prism.Regions;

    using Clipboard = System.Windows.Clipboard;
    using ReportDetails = PelvaZo.Services.ReportDetails;

    using PelvaZo.Core.Interfaces;
    using PelvaZo.Models;

    /// <summary>
    /// ScanReport ViewModel.
    /// </summary>
    public class ScanReportViewModel : BindableBase, IAsyncNavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Supplies the report that OnNavigatedToAsync loads by id.
        /// </summary>
        private readonly IHistoryService _historyService;
        private readonly IFileDialogService _fileDialogService;
        private readonly IOSFacilities _osFacilities;
        /// <summary>
        /// Shows the save dialog for the loaded report, and its DialogResult decides whether
        /// anything is written.
        /// </summary>
        private readonly IDetectionReportSaver _detectionReportSaver;
        /// <summary>
        /// Queried on every read of HideScanForRootkits, with no caching of the result.
        /// </summary>
        private readonly ICustomizationService _customizationService;
        private readonly ILogger _logger;
        /// <summary>
        /// Holds the report loaded on navigation. The copy and save commands read it again and
        /// regenerate text from it rather than from the displayed properties.
        /// </summary>
        private HistoryReport<ReportDetails> _reportEntry;
        private DelegateCommand _closeCommand;
        private DelegateCommand _clipboardCommand;
        private DelegateCommand _saveToTxtCommand;
        private DelegateCommand<string> _viewThreatsCommand;

        /// <summary>
        /// Each of the fields below backs one bindable property, and each is filled by either
        /// UpdateSummary or UpdateAdvanced.
        /// </summary>
        private int _itemsDetected;
        private int _itemsQuarantined;
        private int _itemsIgnored;
        /// <summary>
        /// _threats, _pums and _pups are totals computed in UpdateSummary from threat-name prefixes
        /// rather than values copied from the report.
        /// </summary>
        private int _threats;
        private int _pums;
        private int _pups;
        private DateTime _date;
        private string _logFile;
        private string _programVersion;
        private string _packageVersion;
        private string _componentVersion;
        private string _licenseType;
        private string _os;
        private string _cpu;
        private string _systemFileType;
        private string _user;
        private string _scanType;
        private string _scanState;
        private string _scanInitiatedBy;
        /// <summary>
        /// Holds a TimeSpan string built from the scan duration in seconds.
        /// </summary>
        private string _scanTime;
        private int _itemsScanned;
        private int _processes;
        private int _modules;
        private int _regKeys;
        private int _regValues;
        private int _regData;
        private int _files;
        private int _folders;
        private int _physicalSectors;
        private string _memory;
        private string _startup;
        private string _fileSystem;
        private string _archives;
        private string _rootkits;
        private string _heuristics;
        private string _pupsOption;
        private string _pumsOption;
        /// <summary>
        /// Starts empty, and UpdateSummary adds one row per threat in the report.
        /// </summary>
        private ObservableCollection<ReportThreatsDataModel> _reportThreats = [];

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanReportViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator"> Event Aggregator. </param>
        /// <param name="historyService"> Service to get the report contents  .</param>
        /// <param name="fileDialogService"> File Dialog service.</param>
        /// <param name="osFacilities">OSFacilities.</param>
        /// <param name="detectionReportSaver">Detection report saver.</param>
        /// <param name="customizationService">Customization service.</param>
        /// <param name="loggerFactory">Logger.</param>
        public ScanReportViewModel(
            IEventAggregator eventAggregator,
            IHistoryService historyService,
            IFileDialogService fileDialogService,
            IOSFacilities osFacilities,
            IDetectionReportSaver detectionReportSaver,
            ICustomizationService customizationService,
            ILoggerFactory loggerFactory)
        {
            _eventAggregator = eventAggregator;
            _historyService = historyService;
            _fileDialogService = fileDialogService;
            _osFacilities = osFacilities;
            _detectionReportSaver = detectionReportSaver;
            _customizationService = customizationService;
            // Creates the logger from the injected factory for this type, and the only use of it
            // is to warn when the clipboard copy fails.
            _logger = loggerFactory.CreateLogger<ScanReportViewModel>();
        }

        /// <inheritdoc/>
        public bool KeepAlive => false;

        /// <summary>
        /// Gets or sets threats.
        /// </summary>
        public ObservableCollection<ReportThreatsDataModel> ReportThreats
        {
            get { return _reportThreats; }
            // UpdateSummary assigns this property the same _reportThreats instance it has just
            // filled.
            set { SetProperty(ref _reportThreats, value); }
        }

        /// <summary>
        /// Gets or sets items Detected.
        /// </summary>
        public int ItemsDetected
        {
            get { return _itemsDetected; }
            set { SetProperty(ref _itemsDetected, value); }
        }

        /// <summary>
        /// Gets or sets items Quarantined.
        /// </summary>
        public int ItemsQuarantined
        {
            get { return _itemsQuarantined; }
            set { SetProperty(ref _itemsQuarantined, value); }
        }

        /// <summary>
        /// Gets or sets items Ignored.
        /// </summary>
        public int ItemsIgnored
        {
            get { return _itemsIgnored; }
            set { SetProperty(ref _itemsIgnored, value); }
        }

        /// <summary>
        /// Gets or sets threats.
        /// </summary>
        public int Threats
        {
            get { return _threats; }
            set { SetProperty(ref _threats, value); }
        }

        /// <summary>
        /// Gets or sets PUPs.
        /// </summary>
        public int PUPs
        {
            get { return _pups; }
            set { SetProperty(ref _pups, value); }
        }

        /// <summary>
        /// Gets or sets PUMs.
        /// </summary>
        public int PUMs
        {
            get { return _pums; }
            set { SetProperty(ref _pums, value); }
        }

        /// <summary>
        /// Gets or sets date.
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { SetProperty(ref _date, value); }
        }

        /// <summary>
        /// Gets or sets log File.
        /// </summary>
        public string LogFile
        {
            get { return _logFile; }
            set { SetProperty(ref _logFile, value); }
        }

        /// <summary>
        /// Gets or sets program Version.
        /// </summary>
        public string ProgramVersion
        {
            get { return _programVersion; }
            set { SetProperty(ref _programVersion, value); }
        }

        /// <summary>
        /// Gets or sets package Version.
        /// </summary>
        public string PackageVersion
        {
            get { return _packageVersion; }
            set { SetProperty(ref _packageVersion, value); }
        }

        /// <summary>
        /// Gets or sets component Version.
        /// </summary>
        public string ComponentVersion
        {
            get { return _componentVersion; }
            set { SetProperty(ref _componentVersion, value); }
        }

        /// <summary>
        /// Gets or sets license Type.
        /// </summary>
        public string LicenseType
        {
            get { return _licenseType; }
            set { SetProperty(ref _licenseType, value); }
        }

        /// <summary>
        /// Gets or sets operating System.
        /// </summary>
        public string OperatingSystem
        {
            get { return _os; }
            set { SetProperty(ref _os, value); }
        }

        /// <summary>
        /// Gets or sets cpu.
        /// </summary>
        public string Cpu
        {
            get { return _cpu; }
            set { SetProperty(ref _cpu, value); }
        }

        /// <summary>
        /// Gets or sets system File Type.
        /// </summary>
        public string SystemFileType
        {
            get { return _systemFileType; }
            set { SetProperty(ref _systemFileType, value); }
        }

        /// <summary>
        /// Gets or sets user.
        /// </summary>
        public string User
        {
            get { return _user; }
            set { SetProperty(ref _user, value); }
        }

        /// <summary>
        /// Gets or sets scan Type.
        /// </summary>
        public string ScanType
        {
            get { return _scanType; }
            set { SetProperty(ref _scanType, value); }
        }

        /// <summary>
        /// Gets or sets scan State.
        /// </summary>
        public string ScanState
        {
            get { return _scanState; }
            set { SetProperty(ref _scanState, value); }
        }

        /// <summary>
        /// Gets or sets scan Initiated By.
        /// </summary>
        public string ScanInitiatedBy
        {
            get { return _scanInitiatedBy; }
            set { SetProperty(ref _scanInitiatedBy, value); }
        }

        /// <summary>
        /// Gets or sets scan Time.
        /// </summary>
        public string ScanTime
        {
            get { return _scanTime; }
            set { SetProperty(ref _scanTime, value); }
        }

        /// <summary>
        /// Gets or sets items Scanned.
        /// </summary>
        public int ItemsScanned
        {
            get { return _itemsScanned; }
            set { SetProperty(ref _itemsScanned, value); }
        }

        /// <summary>
        /// Gets or sets processes.
        /// </summary>
        public int Processes
        {
            get { return _processes; }
            set { SetProperty(ref _processes, value); }
        }

        /// <summary>
        /// Gets or sets modules.
        /// </summary>
        public int Modules
        {
            get { return _modules; }
            set { SetProperty(ref _modules, value); }
        }

        /// <summary>
        /// Gets or sets reg Keys.
        /// </summary>
        public int RegKeys
        {
            get { return _regKeys; }
            set { SetProperty(ref _regKeys, value); }
        }

        /// <summary>
        /// Gets or sets reg Values.
        /// </summary>
        public int RegValues
        {
            get { return _regValues; }
            set { SetProperty(ref _regValues, value); }
        }

        /// <summary>
        /// Gets or sets reg Data.
        /// </summary>
        public int RegData
        {
            get { return _regData; }
            set { SetProperty(ref _regData, value); }
        }

        /// <summary>
        /// Gets or sets files.
        /// </summary>
        public int Files
        {
            get { return _files; }
            set { SetProperty(ref _files, value); }
        }

        /// <summary>
        /// Gets or sets folders.
        /// </summary>
        public int Folders
        {
            get { return _folders; }
            set { SetProperty(ref _folders, value); }
        }

        /// <summary>
        /// Gets or sets physical Sector.
        /// </summary>
        public int PhysicalSector
        {
            get { return _physicalSectors; }
            set { SetProperty(ref _physicalSectors, value); }
        }

        /// <summary>
        /// Gets or sets memory.
        /// </summary>
        public string Memory
        {
            get { return _memory; }
            set { SetProperty(ref _memory, value); }
        }

        /// <summary>
        /// Gets or sets startup.
        /// </summary>
        public string Startup
        {
            get { return _startup; }
            set { SetProperty(ref _startup, value); }
        }

        /// <summary>
        /// Gets or sets file System.
        /// </summary>
        public string FileSystem
        {
            get { return _fileSystem; }
            set { SetProperty(ref _fileSystem, value); }
        }

        /// <summary>
        /// Gets or sets archives.
        /// </summary>
        public string Archives
        {
            get { return _archives; }
            set { SetProperty(ref _archives, value); }
        }

        /// <summary>
        /// Gets or sets rootkits.
        /// </summary>
        public string Rootkits
        {
            get { return _rootkits; }
            set { SetProperty(ref _rootkits, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the scan for rootkits option is hidden.
        /// </summary>
        public bool HideScanForRootkits => _customizationService.GetCustomizations(CustomizableModule.Comp_Scanner).Contains(CustomizationType.s_bool_DisableOrphanScan_LoadKernelModeSrv);

        /// <summary>
        /// Gets or sets heuristics.
        /// </summary>
        public string Heuristics
        {
            get { return _heuristics; }
            set { SetProperty(ref _heuristics, value); }
        }

        /// <summary>
        /// Gets or sets pups Options.
        /// </summary>
        public string PupsOption
        {
            get { return _pupsOption; }
            set { SetProperty(ref _pupsOption, value); }
        }

        /// <summary>
        /// Gets or sets pums Options.
        /// </summary>
        public string PumsOption
        {
            get { return _pumsOption; }
            set { SetProperty(ref _pumsOption, value); }
        }

        /// <summary>
        /// Gets command for close button.
        /// </summary>
        public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(CloseClicked);

        /// <summary>
        /// Gets command to copy to Clipboard.
        /// </summary>
        public DelegateCommand CopyToClipboardCommand => _clipboardCommand ??= new DelegateCommand(OnCopyToClipboard);

        /// <summary>
        /// Gets command for saving to file.
        /// </summary>
        public DelegateCommand SaveToTxtCommand => _saveToTxtCommand ??= new DelegateCommand(OnSaveToTxtCommand);

        /// <summary>
        /// Gets command for View Threats button.
        /// </summary>
        public DelegateCommand<string> ViewThreatsCommand => _viewThreatsCommand ??= new DelegateCommand<string>(ExecuteViewThreatsCommand);

        /// <inheritdoc/>
        public async Task OnNavigatedToAsync(NavigationContext navigationContext)
        {
            // The "filePath" value is passed straight to the history service as the report id.
            var reportId = navigationContext.Parameters.GetValue<string>("filePath");
            // Kept in a field rather than a local because the copy and save commands read it
            // later. The await must complete before UpdateUi reads ReportContent.
            _reportEntry = await _historyService.GetReportDetailsAsync(reportId);

            UpdateUi(_reportEntry.ReportContent);
        }

        /// <inheritdoc/>
        public Task OnNavigatedFromAsync(NavigationContext navigationContext)
        {
            // Nothing needs releasing on leaving, because this view model makes no event
            // subscriptions.
            return Task.CompletedTask;
        }

        /// <inheritdoc/>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets the region reuse an existing instance for any navigation request
            // aimed at this view.
            return true;
        }

        private void OnSaveToTxtCommand()
        {
            // The saver shows the dialog for the loaded report, and only an OK result leads to
            // writing the file.
            var result = _detectionReportSaver.ShowSaveDialog(_reportEntry);
            if (result.DialogResult == DialogResult.OK)
            {
                // Writes the text from ReportUtils.GenerateReport to the file name chosen in the
                // dialog.
                _fileDialogService.SaveFileAsync(result.FileName, ReportUtils.GenerateReport(_reportEntry));
            }
        }

        private void OnCopyToClipboard()
        {
            // Clipboard access can throw, for instance while another process holds the clipboard
            // open. Any such exception is logged as a warning, and the command does nothing more.
            try
            {
                Clipboard.SetText(ReportUtils.GenerateReport(_reportEntry));
            }
#pragma warning disable CA1031
            catch (Exception e)
            {
                _logger.LogWarning(e, "Failed to copy detection report to the clipboard.");
            }
#pragma warning restore CA1031
        }

        private void CloseClicked()
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void UpdateUi(ReportDetails reportContent)
        {
            // Summary and advanced sections write disjoint sets of properties, so calling them in
            // this order does not change any value.
            UpdateSummary(reportContent);
            UpdateAdvanced(reportContent);
        }

        private void UpdateSummary(ReportDetails reportContent)
        {
            // Each threat is counted by the prefix of its name: "PUP." goes to pups, "PUM." goes
            // to pums, and everything else goes to threats.
            var threats = 0;
            var pums = 0;
            var pups = 0;
            foreach (var threat in reportContent.Threats)
            {
                // StartsWith(string) is case-sensitive and culture-sensitive, so a name such as
                // "pup.x" falls into the threats bucket.
                if (threat.ThreatName.StartsWith("PUP."))
                {
                    // A threat counts itself plus its linked traces. For example, a "PUP." name
                    // with 2 linked traces adds 3 to pups.
                    pups += 1 + threat.LinkedTraces.Length;
                }
                else if (threat.ThreatName.StartsWith("PUM."))
                {
                    pums += 1 + threat.LinkedTraces.Length;
                }
                else
                {
                    threats += 1 + threat.LinkedTraces.Length;
                }

                // Adds one row per threat no matter how many linked traces it has, built from the
                // main trace's type, path and action, each converted to display text by
                // ReportUtils. Adds go into the backing collection, whose own change events update
                // a bound list.
                _reportThreats.Add(new ReportThreatsDataModel(threat.ThreatName, ReportUtils.ConvertDetectionItemType(threat.MainTrace.ObjectType), threat.MainTrace.ObjectPath, ReportUtils.ConvertQuarantineResult(threat.MainTrace.ActionTaken)));
            }

            // These three totals are computed above, while the next three counts are copied from
            // the report as stored.
            Threats = threats;
            PUMs = pums;
            PUPs = pups;
            ItemsDetected = reportContent.Detections;
            ItemsIgnored = reportContent.DetectionsIgnored;
            ItemsQuarantined = reportContent.ObjectsQuarantined;
            // The stored local date and time is shown without any time-zone conversion here.
            Date = reportContent.DetectionLocalDateTime;
            // ScanResult from the source details is converted to display text.
            ScanState = ReportUtils.ConvertScanResult(reportContent.SourceDetails.ScanResult);
            ReportThreats = _reportThreats;
        }

        private void UpdateAdvanced(ReportDetails report)
        {
            // The log file name is the report id with ".json" appended, so id abc gives abc.json,
            // with no directory added.
            LogFile = report.Id + ".json";
            ProgramVersion = report.ApplicationVersion;
            PackageVersion = report.DbSDKUpdatePackageVersion;
            ComponentVersion = report.ComponentsUpdatePackageVersion;
            // Converts the report's license state to display text through ReportUtils, as is done
            // for the other coded values below.
            LicenseType = ReportUtils.ConvertLicense(report.LicenseState);
            OperatingSystem = report.Os;
            Cpu = report.Cpu;
            SystemFileType = report.FileSystem;
            User = report.LoggedOnUserName;
            // SourceDetails and its ScanOptions are dereferenced without checks, so the loaded
            // report has to contain both.
            var sourceDetails = report.SourceDetails;
            ScanType = ReportUtils.ConvertScanOptionType(sourceDetails.ScanOptions.ScanType);
            ScanInitiatedBy = ReportUtils.ConvertClientType(report.ClientType);
            // TimeSpan.ToString uses the constant format, so 125 seconds shows as 00:02:05 and
            // 90061 seconds shows as 1.01:01:01.
            ScanTime = TimeSpan.FromSeconds(sourceDetails.ScanDurationSecs).ToString();
            // ItemsScanned comes from the source details, whereas the per-kind counts that follow
            // are read from the report root.
            ItemsScanned = sourceDetails.ObjectsScanned;
            Processes = report.ProcessesDetected;
            Modules = report.ModulesDetected;
            Files = report.FilesDetected;
            PhysicalSector = report.PhysicalSectors;
            RegData = report.RegistryDataDetected;
            RegKeys = report.RegistryKeysDetected;
            RegValues = report.RegistryValuesDetected;
            Folders = report.FoldersDetected;
            var scanOptions = sourceDetails.ScanOptions;
            // Each boolean scan option becomes an enabled or disabled display string through
            // ReportUtils.
            Memory = ReportUtils.BoolToEnabledDisabled(scanOptions.ScanMemoryObjects);
            Startup = ReportUtils.BoolToEnabledDisabled(scanOptions.ScanStartupAndRegistry);
            // Filled regardless of HideScanForRootkits, which is worked out separately from the
            // scanner customizations.
            Rootkits = ReportUtils.BoolToEnabledDisabled(scanOptions.ScanRookits);
            Archives = ReportUtils.BoolToEnabledDisabled(scanOptions.ScanArchives);
            Heuristics = ReportUtils.BoolToEnabledDisabled(scanOptions.UseHeuristics);
            // FileSystem holds whether file-system scanning was on, while SystemFileType above
            // holds the report's file-system name.
            FileSystem = ReportUtils.BoolToEnabledDisabled(scanOptions.ScanFileSystem);
            // PUM and PUP handling share one converter, so both options show the same wording for
            // the same setting.
            PumsOption = ReportUtils.PumPupScanOptionConverter(scanOptions.PumHandling);
            PupsOption = ReportUtils.PumPupScanOptionConverter(scanOptions.PupHandling);
        }

        private void ExecuteViewThreatsCommand(string threatName)
        {
            // Builds the link the same way the detections modal does, and a string that is not an
            // absolute URI makes the Uri constructor throw.
            _osFacilities.OpenUrl(new Uri(UrlUtils.GetThreatsBlogLink(threatName)));
        }
    }
}
