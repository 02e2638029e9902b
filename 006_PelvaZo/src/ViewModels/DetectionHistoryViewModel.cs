/*
 * Backs a detection history page: it turns stored history reports into a flat list of rows, one
 * per threat, kept newest first in HistoryItems. On navigation in it subscribes to the history
 * service's added, updated and removed events, then streams all report summaries through the same
 * add-or-update path the events use. Every change to the list coming from those events is run
 * through the synchronization context captured at construction. Commands open confirmation dialogs
 * or publish modal events to view, export, delete or allow-list a row. Navigating away removes the
 * same three handlers.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;
using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;
using DialogResult = System.Windows.Forms.DialogResult;

namespace PelvaZo.ViewModels;

public class DetectionHistoryViewModel : BindableBase, IAsyncNavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IDialogService _dialogService;
    private readonly IHistoryService _historyService;
    private readonly IFileDialogService _fileDialogService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IDetectionReportSaver _detectionReportSaver;
    private readonly ITamperProtectionService _tamperProtectionService;
    private readonly ILicenseService _licenseService;
    private DelegateCommand<object> _deleteItemCommand;
    private DelegateCommand<object> _exportToTXTCommand;
    private DelegateCommand<object> _viewReportCommand;
    private DelegateCommand<object> _allowWebsiteCommand;
    private DelegateCommand _deleteAllCommand;
    /// <summary>
    /// One row per threat of each report, so several rows can share one ParentReport.FilePath; kept
    /// ordered by Date, newest first.
    /// </summary>
    private ObservableCollection<HistoryItemDataModel> _historyItems = [];
    /// <summary>
    /// Passed as "rootTelemetry" or "navigationSource" in navigation parameters so the opened modal
    /// knows it came from this page.
    /// </summary>
    private readonly string _rootTelemetry = "DetectionHistoryPage";
    /// <summary>
    /// Captured on the thread that constructs the view model; the Send calls below run their
    /// delegate synchronously on this context, blocking the calling thread until the list change is
    /// done.
    /// </summary>
    private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;

    public DetectionHistoryViewModel(
        IEventAggregator eventAggregator,
        IHistoryService historyService,
        IDialogService dialogService,
        IFileDialogService fileDialogService,
        IAmplitudeService amplitudeService,
        IDetectionReportSaver detectionReportSaver,
        ITamperProtectionService tamperProtectionService,
        ILicenseService licenseService)
    {
        _eventAggregator = eventAggregator;
        _historyService = historyService;
        _dialogService = dialogService;
        _fileDialogService = fileDialogService;
        _amplitudeService = amplitudeService;
        _detectionReportSaver = detectionReportSaver;
        _tamperProtectionService = tamperProtectionService;
        _licenseService = licenseService;
    }

    /// <summary>
    /// Handlers are attached before loading, so a report added while summaries stream in still
    /// reaches the list; a report seen both ways replaces its own rows instead of duplicating them.
    /// </summary>
    public async Task OnNavigatedToAsync(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Show DetectionHistory");
        _historyService.ReportAdded += AddOrUpdateReport;
        _historyService.ReportUpdated += AddOrUpdateReport;
        _historyService.ReportRemoved += OnReportRemoved;

        await LoadHistoryItems();
        // With a "reportId" parameter, the first row whose report content Id matches is opened; if
        // no row matches, itemToGo is null and OnViewReport does nothing.
        if (navigationContext?.Parameters?.TryGetValue("reportId", out string reportId) == true)
        {
            var itemToGo = HistoryItems.FirstOrDefault(x =>
                string.Equals(x.ParentReport?.ReportContent?.Id, reportId));
            OnViewReport(itemToGo);
        }

    }

    /// <summary>
    /// Always true, so navigation reuses this instance rather than creating a new one.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    /// <summary>
    /// Detaching here matters: each OnNavigatedToAsync attaches again, so without this the handlers
    /// would pile up and each event would be handled once per past visit.
    /// </summary>
    public Task OnNavigatedFromAsync(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Close DetectionHistory");
        _historyService.ReportAdded -= AddOrUpdateReport;
        _historyService.ReportUpdated -= AddOrUpdateReport;
        _historyService.ReportRemoved -= OnReportRemoved;

        return Task.CompletedTask;
    }

    /// <summary>
    /// Commands are created on first access and the same instance is returned afterwards.
    /// </summary>
    public DelegateCommand<object> DeleteItemCommand => _deleteItemCommand ??= new DelegateCommand<object>(OnDeleteItemCommand);

    /// <summary>
    /// The async lambda lets the command start the export without the command itself awaiting it.
    /// </summary>
    public DelegateCommand<object> ExportToTXTCommand => _exportToTXTCommand ??= new DelegateCommand<object>(async parameter => await OnExportToTXTCommandAsync(parameter));

    public DelegateCommand<object> ViewReportCommand => _viewReportCommand ??= new DelegateCommand<object>(OnViewReport);


    public DelegateCommand<object> AllowWebsiteCommand => _allowWebsiteCommand ??= new DelegateCommand<object>(OnAllowWebsiteCommand);

    public DelegateCommand DeleteAllCommand => _deleteAllCommand ??= new DelegateCommand(OnDeleteAllCommand);

    public ObservableCollection<HistoryItemDataModel> HistoryItems
    {
        get { return _historyItems; }
        set { SetProperty(ref _historyItems, value); }
    }

    /// <summary>
    /// Clearing first means a reload never leaves rows from reports that no longer exist; each
    /// summary then goes through the UI-context path also used for events.
    /// </summary>
    private async Task LoadHistoryItems()
    {
        HistoryItems.Clear();
        await foreach (var item in _historyService.GetReportSummariesAsync())
        {
            AddOrUpdateReport(item);
        }
    }

    /// <summary>
    /// Asks for confirmation, then deletes every report that has at least one row in the list.
    /// </summary>
    private void OnDeleteAllCommand()
    {
        DialogParameters parameters = new DialogParameters
        {
            { "header", TranslationService.GetValue("DeleteAllReportsDialogTitle") },
            { "body", TranslationService.GetValue("DeleteAllReportsDialogBody") },
            { "title", TranslationService.GetValue("DeleteAllReportsDialogTitle") },
            { "buttonTextPrimary", TranslationService.GetValue("Delete") },
            { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
            { "buttonResultPrimary", ButtonResult.Yes },
            { "buttonResultSecondary", ButtonResult.No },
            { "height", 216 },
            { "width", 456 },
            { "automationID", "dialogDeleteAllReports"}
        };

        _dialogService.ShowDialog("SimpleDialog", parameters, r =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                // Rows are per threat, so file paths repeat; three rows from two reports give two
                // paths and two DeleteReport calls.
                var reportsToDelete = HistoryItems
                .DistinctBy(item => item.ParentReport.FilePath)
                .Select(item => item.ParentReport.FilePath)
                .ToList();

                // The list is emptied on the UI context before the deletions, so ReportRemoved
                // events raised for them find no matching rows to remove.
                _uiContext.Send(_ => { HistoryItems.Clear(); }, null);

                _amplitudeService.AddEvent("Update DetectionHistoryList", new AmplitudeEventProperties { Action = "delete" });

                foreach (string reportPath in reportsToDelete)
                {
                    _historyService.DeleteReport(reportPath);
                }
            }
        });
    }

    /// <summary>
    /// Ignores anything that is not a row. Scan reports open the scan report modal; every other
    /// type, web protection included, opens the real-time report modal. Both get the report's file
    /// path.
    /// </summary>
    private void OnViewReport(object parameter)
    {
        var data = parameter as HistoryItemDataModel;

        if (data is null)
        {
            return;
        }

        var navigationParams = new NavigationParameters { { "filePath", data.ParentReport.FilePath }, { "rootTelemetry", _rootTelemetry } };

        if (data.ParentReport.Type == _CCHistoryLogType.HISTORY_LOG_TYPE_SCAN)
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScanReport, navigationParams);
        }
        else
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.RTPReport, navigationParams);
        }
    }

    /// <summary>
    /// Loads the full report details by file path, then shows the save dialog; only an OK result
    /// writes the file.
    /// </summary>
    private async Task OnExportToTXTCommandAsync(object parameter)
    {
        var data = parameter as HistoryItemDataModel;
        if (data is null)
        {
            return;
        }
        var report = await _historyService.GetReportDetailsAsync(data.ParentReport.FilePath);

        var result = _detectionReportSaver.ShowSaveDialog(report);

        if (result.DialogResult == DialogResult.OK)
        {
            SaveReportToFile(result.FileName, report);
        }
    }

    /// <summary>
    /// The premium check comes first, so a user without premium features is sent to the activation
    /// page even for a row that could not be allow-listed.
    /// </summary>
    private void OnAllowWebsiteCommand(object parameter)
    {
        if (_licenseService.HasPremiumFeatures == false)
        {
            var navigationParams = new NavigationParameters { { "isPremiumFeature", true }, { "navigationSource", _rootTelemetry } };
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ActivationPage, navigationParams);
            return;
        }

        // Only web protection rows can be allow-listed; other types and non-row parameters stop
        // here.
        if (parameter is not HistoryItemDataModel detection || detection.ParentReport.Type != _CCHistoryLogType.HISTORY_LOG_TYPE_WEB_PROTECTION)
        {
            return;
        }

        // With the password prompt asked for, a locked list that stays locked is reported to the
        // user from inside this call, so it just stops here.
        if (_tamperProtectionService.IsAllowListLocked(promptForPasswordIfLocked: true))
        {
            return;
        }

        // For a URL row (WEBSITE), Domain gets the URL and IP gets the site's IP; for an IP-only
        // row (WEBSITE_IP), IP gets the address and Domain gets the empty alternative location.
        var exclusion = new AllowWebsiteItem
        {
            Type = detection.PossibleExclusionType,
            Domain = detection.PossibleExclusionType == CommonExclusionType.WEBSITE ? detection.Location : detection.AlternativeLocation,
            IP = detection.PossibleExclusionType == CommonExclusionType.WEBSITE_IP ? detection.Location : detection.AlternativeLocation,
            CreationSource = "tabHistory"
        };

        // The settings page is opened on its allow list tab first, and the add-website modal is
        // then shown over it, prefilled with the exclusion.
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.SettingsPage, new NavigationParameters { { "tab", DetectionHistoryTab.AllowList } });

        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.AddWebsite, new NavigationParameters { { "exclusion", exclusion } });
    }

    /// <summary>
    /// A null report writes nothing. The save task is discarded, so this returns without waiting
    /// for the write to finish.
    /// </summary>
    private void SaveReportToFile(string filePath, HistoryReport<ReportDetails> reportEntry)
    {
        if (reportEntry is not null)
        {
            _ = _fileDialogService.SaveFileAsync(filePath, ReportUtils.GenerateReport(reportEntry));
        }
    }

    /// <summary>
    /// The direct cast lets null through to the check below; a null parameter returns without a
    /// dialog.
    /// </summary>
    private void OnDeleteItemCommand(object parameter)
    {
        var item = (HistoryItemDataModel)parameter;

        if (item is null)
        {
            return;
        }

        string title = TranslationService.GetValue("DeleteReportDialogTitle");
        string body = TranslationService.GetValue("DeleteReportDialogBody");

        // Deleting removes the whole report file, so for a scan report with several threats the
        // dialog warns about the other rows going too: with 4 threats the body is formatted with
        // 3.
        if (item.ParentReport.Type == _CCHistoryLogType.HISTORY_LOG_TYPE_SCAN && item.ParentReport.ReportContent.Threats.Length > 1)
        {
            title = TranslationService.GetValue("DeleteScanReportDialogTitle");
            body = string.Format(TranslationService.GetValue("DeleteScanReportDialogBody"), item.ParentReport.ReportContent.Threats.Length - 1);
        }

        DialogParameters parameters = new DialogParameters
        {
            { "header", title },
            { "title", title },
            { "body", body },
            { "buttonTextPrimary", TranslationService.GetValue("Delete") },
            { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
            { "buttonResultPrimary", ButtonResult.Yes },
            { "buttonResultSecondary", ButtonResult.No },
            { "height", 216 },
            { "width", 456 },
            { "automationID", "dialogDeleteOneReport" }
        };

        // On Yes the report file is deleted; the rows leave the list when the service raises
        // ReportRemoved, not here.
        _dialogService.ShowDialog("SimpleDialog", parameters, r =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                _historyService.DeleteReport(item.ParentReport.FilePath);
                _amplitudeService.AddEvent("Update DetectionHistoryList", new AmplitudeEventProperties { Action = "delete" });
            }
        });
    }

    /// <summary>
    /// Runs the list update on the captured context, as HistoryItems is bound to the view.
    /// </summary>
    private void AddOrUpdateReport(HistoryReport<ReportSummary> report)
    {
        _uiContext.Send(_ => { AddOrUpdateHistoryItems(report); }, null);
    }

    /// <summary>
    /// Iterates over a copy because removing from the collection while enumerating it directly
    /// would throw; every row with the removed report's file path goes, one per threat.
    /// </summary>
    private void OnReportRemoved(HistoryReport<ReportSummary> report)
    {
        _uiContext.Send(_ =>
        {
            foreach (var item in _historyItems.ToList())
            {
                if (item.ParentReport.FilePath == report.FilePath)
                {
                    _historyItems.Remove(item);
                }
            }
        }, null);
    }

    /// <summary>
    /// A null report is ignored. Each threat yields one row, keyed by report file path, threat id
    /// and location; a row with the same key is replaced, otherwise the new row is inserted by
    /// date.
    /// </summary>
    private void AddOrUpdateHistoryItems(HistoryReport<ReportSummary>? report)
    {
        if (report is null)
        {
            return;
        }

        foreach (var threat in report.ReportContent.Threats)
        {
            var id = threat.ThreatID;
            var date = report.ReportContent.DetectionLocalDateTime;
            var detectionName = threat.ThreatName;
            // The default result is the action taken on the main trace; web protection rows
            // replace it with "blockedRDP" or "blockedwebsite" depending on the block type.
            var result = threat.MainTrace.ActionTaken;
            if (report.Type == _CCHistoryLogType.HISTORY_LOG_TYPE_WEB_PROTECTION)
            {
                result = threat.MainTrace.WebsiteData.BlockType == MWACThreatCategory.MWAC_THREAT_CATEGORY_ABUSE_RDP ? "blockedRDP" : "blockedwebsite";
            }
            // Category defaults to the real-time label; only scan and restore reports override it,
            // so custom scans keep the default.
            var category = TranslationService.GetValue("RTPDetection");
            var location = string.Empty;
            var alternativeLocation = string.Empty;
            var possibleExclusionType = CommonExclusionType.UNKNOWN;

            // Report types not listed keep an empty location, the default category and an UNKNOWN
            // exclusion type.
            switch (report.Type)
            {
                case _CCHistoryLogType.HISTORY_LOG_TYPE_SCAN:
                    category = TranslationService.GetValue("ScanDetection");
                    location = threat.MainTrace.ObjectPath;
                    break;
                case _CCHistoryLogType.HISTORY_LOG_TYPE_REALTIME:
                    location = threat.MainTrace.ObjectPath;
                    break;
                case _CCHistoryLogType.HISTORY_LOG_TYPE_ANOMALY:
                    // Anomaly detections fall back to the blocked file name from the exploit data
                    // when the object path is empty.
                    location = string.IsNullOrEmpty(threat.MainTrace.ObjectPath) ? threat.MainTrace.ExploitData.BlockedFileName : threat.MainTrace.ObjectPath;
                    break;
                case _CCHistoryLogType.HISTORY_LOG_TYPE_CUSTOM_SCAN:
                    location = threat.MainTrace.ObjectPath;
                    break;
                case _CCHistoryLogType.HISTORY_LOG_TYPE_WEB_PROTECTION:
                    // Without a URL the IP becomes the location and the row can only be
                    // allow-listed by IP; with a URL, the IP is kept as the alternative location
                    // for the allow list entry.
                    if (string.IsNullOrEmpty(threat.MainTrace.WebsiteData.Url))
                    {
                        location = threat.MainTrace.WebsiteData.Ip;
                        possibleExclusionType = CommonExclusionType.WEBSITE_IP;
                    }
                    else
                    {
                        location = threat.MainTrace.WebsiteData.Url;
                        alternativeLocation = threat.MainTrace.WebsiteData.Ip;
                        possibleExclusionType = CommonExclusionType.WEBSITE;
                    }
                    // For web rows the shown detection name is the localized block category, not
                    // the threat name.
                    detectionName = GetMWACThreatCategory(threat.MainTrace.WebsiteData.BlockType);
                    break;
                case _CCHistoryLogType.HISTORY_LOG_TYPE_RESTORE:
                    location = threat.MainTrace.ObjectPath;
                    category = TranslationService.GetValue("Restore");
                    break;
            }

            var newHistoryItem = new HistoryItemDataModel(report, id, category, date, detectionName, result, location, alternativeLocation, possibleExclusionType);

            // A match on file path, threat id and location marks an update of a row already shown.
            var existingHistoryItem = HistoryItems.FirstOrDefault(x => x.ParentReport.FilePath == newHistoryItem.ParentReport.FilePath && x.Id == newHistoryItem.Id && x.Location == newHistoryItem.Location);

            if (existingHistoryItem is not null)
            {
                // The replacement takes the old row's index, so the row keeps its place even if
                // its date changed. A new row is placed after all rows with an equal or later
                // date: with dates 10:05, 10:00, 09:00 and a new 10:00 row, two rows are counted
                // and it goes in at index 2.
                var existingItemIndex = _historyItems.IndexOf(existingHistoryItem);
                _historyItems[existingItemIndex] = newHistoryItem;
            }
            else
            {
                // Newest first: a row goes after the rows as new as it, so a report's rows stay together.
                _historyItems.Insert(_historyItems.TakeWhile(item => item.Date >= newHistoryItem.Date).Count(), newHistoryItem);
            }
        }
    }

    /// <summary>
    /// Maps a web block category to its localized label; any value not listed maps to an empty
    /// string.
    /// </summary>
    public static string GetMWACThreatCategory(MWACThreatCategory type)
    {
        return type switch
        {
            MWACThreatCategory.MWAC_THREAT_CATEGORY_ADWARE => TranslationService.GetValue("adware"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_COMPROMISED => TranslationService.GetValue("compromised"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_EXPLOIT => TranslationService.GetValue("exploit"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_FRAUD => TranslationService.GetValue("fraud"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_HIJACK => TranslationService.GetValue("hijack"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_MALVERTISING => TranslationService.GetValue("malvertising"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_MALWARE => TranslationService.GetValue("malware"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_PUP => TranslationService.GetValue("PUP"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_PHARMA => TranslationService.GetValue("pharma"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_PHISHING => TranslationService.GetValue("phishing"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_RANSOMWARE => TranslationService.GetValue("ransomware"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_RISKWARE => TranslationService.GetValue("riskware"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_SPAM => TranslationService.GetValue("spam"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_SPYWARE => TranslationService.GetValue("spyware"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_TROJAN => TranslationService.GetValue("Trojan"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_WORM => TranslationService.GetValue("worm"),
            MWACThreatCategory.MWAC_THREAT_CATEGORY_ABUSE_RDP => TranslationService.GetValue("BruteForceAttack"),
            _ => "",
        };
    }
}
