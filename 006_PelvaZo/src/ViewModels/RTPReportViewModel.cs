/*
 * Loads one saved detection history entry when navigated to and exposes it as bindable report
 * fields, plus commands to save, copy, allow a website or close. OnNavigatedToAsync reads the
 * "filePath" and "rootTelemetry" navigation parameters, fetches the entry through IHistoryService
 * and maps its log type to a ProtectionControllerType. UpdateUi then fills summary and advanced
 * properties, choosing which fields to set by that type. The entry kept in _reportEntry is what
 * the save, clipboard and allow-website commands later read. Other dialogs are opened and closed
 * by publishing events on the event aggregator.
 */
using Microsoft.Extensions.Logging;
using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Extensions;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// ReportType decides which of the bindable fields below get values, so views should treat
    /// fields outside the current type as unset.
    /// </summary>
    public class RTPReportViewModel : BindableBase, IAsyncNavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHistoryService _historyService;
        private readonly IFileDialogService _fileDialogService;
        private readonly IDetectionReportSaver _detectionReportSaver;
        private readonly ILicenseService _licenseService;
        private readonly ITamperProtectionService _tamperProtectionService;
        private readonly ILogger _logger;

        public RTPReportViewModel(IEventAggregator eventAggregator,
            IHistoryService historyService,
            IFileDialogService fileDialogService,
            IDetectionReportSaver detectionReportSaver,
            ILicenseService licenseService,
            ITamperProtectionService tamperProtectionService,
            ILoggerFactory loggerFactory)
        {
            _eventAggregator = eventAggregator;
            _historyService = historyService;
            _fileDialogService = fileDialogService;
            _detectionReportSaver = detectionReportSaver;
            _licenseService = licenseService;
            _tamperProtectionService = tamperProtectionService;
            // The logger's category is this class; it is used only for clipboard failures.
            _logger = loggerFactory.CreateLogger<RTPReportViewModel>();
        }

        private string _title;
        private ProtectionControllerType _reportType;
        /// <summary>
        /// Navigation source passed on to the premium-feature modal, built as the caller's
        /// "rootTelemetry" parameter with ".RTPReport" appended, e.g. "X" becomes "X.RTPReport".
        /// </summary>
        private string _rootTelemetry;
        /// <summary>
        /// Set in OnNavigatedToAsync and read by the save, clipboard and allow-website commands,
        /// which build their output from this stored entry.
        /// </summary>
        private HistoryReport<ReportDetails> _reportEntry;

        private DelegateCommand _closeCommand;
        private DelegateCommand _clipboardCommand;
        private DelegateCommand _saveToTxtCommand;
        private DelegateCommand _allowWebsiteCommand;

        private string _threat;
        private DateTime _date;
        private string _location;
        private string _action;

        /// <summary>
        /// Set only for Exploit reports whose action is not "quarantined".
        /// </summary>
        private string _application;
        private string _layer;
        private string _technique;

        /// <summary>
        /// Shared by several report types: the object type for Ransomware and Malware, and the
        /// translated connection direction for Website and RDP.
        /// </summary>
        private string _type;

        /// <summary>
        /// Domain is filled only for Website reports; Ip, Port, Category and File are filled for
        /// both Website and RDP reports.
        /// </summary>
        private string _domain;
        private string _ip;
        private string _port;
        private string _category;
        private string _file;
        /// <summary>
        /// Set only for Malware reports, from the threat's ThreatID.
        /// </summary>
        private int _id;

        /// <summary>
        /// The advanced fields from here to _user are filled for every report type.
        /// </summary>
        private string _logFile;
        private string _programVersion;
        private string _packageVersion;
        private string _componentVersion;
        private string _licenseType;
        private string _os;
        private string _cpu;
        private string _systemFileType;
        private string _user;

        private string _detailsHeader;

        public bool KeepAlive => false;

        public string Title { get => _title; set => SetProperty(ref _title, value); }
        public ProtectionControllerType ReportType { get => _reportType; set => SetProperty(ref _reportType, value); }

        public string Threat { get => _threat; set => SetProperty(ref _threat, value); }
        public DateTime Date { get => _date; set => SetProperty(ref _date, value); }
        public string Location { get => _location; set => SetProperty(ref _location, value); }
        public string Action { get => _action; set => SetProperty(ref _action, value); }

        public string Application { get => _application; set => SetProperty(ref _application, value); }
        public string Layer { get => _layer; set => SetProperty(ref _layer, value); }
        public string Technique { get => _technique; set => SetProperty(ref _technique, value); }

        public string Type { get => _type; set => SetProperty(ref _type, value); }

        public string Domain { get => _domain; set => SetProperty(ref _domain, value); }
        public string Port { get => _port; set => SetProperty(ref _port, value); }
        public string Ip { get => _ip; set => SetProperty(ref _ip, value); }
        public string Category { get => _category; set => SetProperty(ref _category, value); }
        public string File { get => _file; set => SetProperty(ref _file, value); }
        public int ID { get => _id; set => SetProperty(ref _id, value); }

        public string LogFile { get => _logFile; set => SetProperty(ref _logFile, value); }
        public string ProgramVersion { get => _programVersion; set => SetProperty(ref _programVersion, value); }
        public string PackageVersion { get => _packageVersion; set => SetProperty(ref _packageVersion, value); }
        public string ComponentVersion { get => _componentVersion; set => SetProperty(ref _componentVersion, value); }
        public string LicenseType { get => _licenseType; set => SetProperty(ref _licenseType, value); }
        public string OperatingSystem { get => _os; set => SetProperty(ref _os, value); }
        public string Cpu { get => _cpu; set => SetProperty(ref _cpu, value); }
        public string SystemFileType { get => _systemFileType; set => SetProperty(ref _systemFileType, value); }
        public string User { get => _user; set => SetProperty(ref _user, value); }

        public string DetailsHeader { get => _detailsHeader; set => SetProperty(ref _detailsHeader, value); }

        /// <summary>
        /// Each command is created on first access and the same instance is returned afterwards.
        /// </summary>
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(CloseClicked));
        public DelegateCommand CopyToClipboardCommand => _clipboardCommand ?? (_clipboardCommand = new DelegateCommand(OnCopyToClipboard));
        public DelegateCommand SaveToTxtCommand => _saveToTxtCommand ?? (_saveToTxtCommand = new DelegateCommand(OnSaveToTxtCommand));
        public DelegateCommand AllowWebsiteCommand => _allowWebsiteCommand ?? (_allowWebsiteCommand = new DelegateCommand(OnAllowWebsiteCommand));

        public async Task OnNavigatedToAsync(NavigationContext navigationContext)
        {
            var args = navigationContext.Parameters;

            var filepath = args.GetValue<string>("filePath");
            // Example: a "rootTelemetry" value of "X" gives "X.RTPReport".
            _rootTelemetry = $"{args.GetValue<string>("rootTelemetry")}.RTPReport";

            _reportEntry = await _historyService.GetReportDetailsAsync(filepath);

            // Get the type of report to generate
            switch (_reportEntry.Type)
            {
                // Only three history log types have their own report type; every other log type
                // falls to the default Malware branch.
                case _CCHistoryLogType.H20LT_SITE_ACCESS:
                    ReportType = ProtectionControllerType.Website;
                    break;
                case _CCHistoryLogType.H20LT_RW_CORRUPTION:
                    ReportType = ProtectionControllerType.Ransomware;
                    break;
                case _CCHistoryLogType.H20LT_ACTIVE_PROTECTION:
                    ReportType = ProtectionControllerType.Exploit;
                    break;
                default:
                    ReportType = ProtectionControllerType.Malware;
                    break;
            }

            // Websites blocked with block type lockdown route to the RDP report
            var firstThreat = _reportEntry.ReportContent.Threats.FirstOrDefault();
            // FirstOrDefault keeps an empty threat list from failing here. A Website report whose
            // first threat has block type Lockdown is switched to RDP, which changes the title,
            // fields and details header chosen later.
            if (firstThreat != null
                && ReportType == ProtectionControllerType.Website
                && firstThreat.MainTrace.WebsiteData.BlockType == MWACThreatCategory.Lockdown)
            {
                ReportType = ProtectionControllerType.RDP;
            }

            // Must run after ReportType is final, because both update methods switch on it.
            UpdateUi(_reportEntry.ReportContent);
        }

        public Task OnNavigatedFromAsync(NavigationContext navigationContext) => Task.CompletedTask;

        /// <summary>
        /// Returning true lets a navigation request to this view reuse an existing instance
        /// whatever parameters it carries.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        private void OnSaveToTxtCommand()
        {
            // Only an OK result writes a file; any other dialog result leaves nothing written.
            var res = _detectionReportSaver.ShowSaveDialog(_reportEntry);
            if (res.DialogResult == DialogResult.OK)
            {
                // The text comes from ReportUtils.GenerateReport on the same entry the clipboard
                // command uses, so both outputs match. The returned task is not awaited, so the
                // command returns before the write completes.
                _fileDialogService.SaveFileAsync(res.FileName, ReportUtils.GenerateReport(_reportEntry));
            }
        }

        private void OnCopyToClipboard()
        {
            try
            {
                // Clipboard.SetText throws when the clipboard is held by another process or the
                // text is null or empty; such failures are logged as a warning instead of being
                // propagated.
                Clipboard.SetText(ReportUtils.GenerateReport(_reportEntry));
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to copy detection report to the clipboard.");
            }
        }

        private void OnAllowWebsiteCommand()
        {
            // RDP reports also stop here, even though they carry website data.
            if (ReportType != ProtectionControllerType.Website)
            {
                return;
            }

            if (!_licenseService.HasPremiumFeatures)
            {
                // Without premium features the user gets the static-content premium modal, tagged
                // with the navigation source built during navigation.
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.StaticContent, new NavigationParameters
                {
                    { "isPremiumFeature", true },
                    { "navigationSource", _rootTelemetry }
                });
            }
            else
            {
                // When the allow list is locked the command stops without opening any modal.
                if (_tamperProtectionService.IsAllowListLocked(true))
                {
                    return;
                }

                var newItem = new AllowWebsiteItem
                {
                    Type = !string.IsNullOrEmpty(Domain) && Domain != Ip ? CommonExclusionType.Website : CommonExclusionType.IP,
                    Domain = Domain,
                    IP = Ip,
                    CreationSource = "dialogReportBlockedWebsite.buttonAllowWebsite"
                };

                // The detection history opens on its AllowList tab first, then the EditExclusion
                // modal is published with the prefilled item.
                _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.DetectionHistory, new NavigationParameters
                {
                    { "tab", DetectionHistoryTab.AllowList },
                });

                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.EditExclusion, new NavigationParameters
                {
                    { "exclusion", newItem },
                });
            }
        }

        private void CloseClicked()
        {
            // Closing is done only by publishing the event, with no payload.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void UpdateUi(ReportDetails reportContent)
        {
            // Summary runs before advanced; both rely on ReportType already being set by
            // OnNavigatedToAsync.
            UpdateSummary(reportContent);
            UpdateAdvanced(reportContent);
        }

        private void UpdateSummary(ReportDetails report)
        {
            // Only the first threat is shown; every summary field comes from it and its MainTrace.
            var threat = report.Threats[0];

            Date = report.DetectionLocalDateTime;
            Threat = threat.ThreatName;
            // This text is compared below with the literal "quarantined" for Exploit reports.
            Action = threat.MainTrace.ActionTaken;

            switch (ReportType)
            {
                case ProtectionControllerType.Exploit:
                    Title = $"{TranslationService.GetValue("Report")}: {TranslationService.GetValue("ExploitBlocked")}";

                    // Falls back to the exploit's BlockedFileName when ObjectPath is null or
                    // empty.
                    Location = string.IsNullOrEmpty(threat.MainTrace.ObjectPath) ? threat.MainTrace.ExploitData.BlockedFileName : threat.MainTrace.ObjectPath;

                    // For a quarantined exploit, Application, Layer and Technique are left unset.
                    if (Action != "quarantined")
                    {
                        Application = threat.MainTrace.ExploitData.AppDisplayName;
                        Layer = threat.MainTrace.ExploitData.LayerText;
                        Technique = threat.MainTrace.ExploitData.ProtectionTechnique;
                    }
                    break;

                case ProtectionControllerType.Ransomware:
                    Title = $"{TranslationService.GetValue("Report")}: {TranslationService.GetValue("RansomwareBlocked")}";

                    Location = threat.MainTrace.ObjectPath;
                    Type = threat.MainTrace.ObjectType;
                    break;

                case ProtectionControllerType.Website:
                    Title = $"{TranslationService.GetValue("Report")}: {TranslationService.GetValue("BlockedWebsite")}";

                    // Prefers the URL and falls back to the IP when the URL is null or empty;
                    // OnAllowWebsiteCommand relies on this to tell the two cases apart.
                    Domain = string.IsNullOrEmpty(threat.MainTrace.WebsiteData.Url) ? threat.MainTrace.WebsiteData.Ip : threat.MainTrace.WebsiteData.Url;
                    File = threat.MainTrace.ObjectPath;
                    // Category shows the block type's enum name, not a translated string.
                    Category = threat.MainTrace.WebsiteData.BlockType.ToString();
                    Port = threat.MainTrace.WebsiteData.Port.ToString();
                    Ip = threat.MainTrace.WebsiteData.Ip;
                    Type = threat.MainTrace.WebsiteData.IsInbound
                                        ? TranslationService.GetValue("InboundConnection")
                                        : TranslationService.GetValue("OutboundConnection");
                    break;

                // RDP sets the same connection fields as Website except Domain, which stays unset.
                case ProtectionControllerType.RDP:
                    Title = $"{TranslationService.GetValue("Report")}: {TranslationService.GetValue("RdpBlocked")}";

                    File = threat.MainTrace.ObjectPath;
                    Category = threat.MainTrace.WebsiteData.BlockType.ToString();
                    Port = threat.MainTrace.WebsiteData.Port.ToString();
                    Ip = threat.MainTrace.WebsiteData.Ip;
                    Type = threat.MainTrace.WebsiteData.IsInbound
                        ? TranslationService.GetValue("InboundConnection")
                        : TranslationService.GetValue("OutboundConnection");
                    break;

                case ProtectionControllerType.Malware:
                    Title = $"{TranslationService.GetValue("Report")}: {TranslationService.GetValue("MalwareBlocked")}";

                    Location = threat.MainTrace.ObjectPath;
                    // ID is set only in this branch.
                    ID = threat.ThreatID;
                    Type = threat.MainTrace.ObjectType;
                    break;
            }
        }

        private void UpdateAdvanced(ReportDetails report)
        {
            // The log file name is the report Id plus ".json", e.g. an Id of abc gives "abc.json".
            LogFile = $"{report.Id}.json";
            ProgramVersion = report.ApplicationVersion;
            PackageVersion = report.DbSDKUpdatePackageVersion;
            ComponentVersion = report.ComponentsUpdatePackageVersion;
            // The license state is turned into display text by ReportUtils.ConvertLicense.
            LicenseType = ReportUtils.ConvertLicense(report.LicenseState);
            OperatingSystem = report.Os;
            Cpu = report.Cpu;
            SystemFileType = report.FileSystem;
            User = report.LoggedOnUserName;

            // The header joins two translated strings with a space; RDP reports use the
            // "BruteForceAttack" key instead of a website key.
            switch (ReportType)
            {
                case ProtectionControllerType.Exploit:
                    DetailsHeader = TranslationService.GetValue("Exploit") + " " + TranslationService.GetValue("details");
                    break;

                case ProtectionControllerType.Ransomware:
                    DetailsHeader = TranslationService.GetValue("Ransomware") + " " + TranslationService.GetValue("details");
                    break;

                case ProtectionControllerType.Website:
                    DetailsHeader = TranslationService.GetValue("BlockedWebsite") + " " + TranslationService.GetValue("details");
                    break;

                case ProtectionControllerType.RDP:
                    DetailsHeader = TranslationService.GetValue("BruteForceAttack") + " " + TranslationService.GetValue("details");
                    break;

                case ProtectionControllerType.Malware:
                    DetailsHeader = TranslationService.GetValue("Malware") + " " + TranslationService.GetValue("details");
                    break;
            }
        }
    }
}
