/*
 * Keeps a newest-first list of scan-type history reports and keeps it in step with the history
 * service while the page is shown. On navigation to the page, it subscribes to the service's added
 * and removed events and streams the existing summaries. Each summary, from either source, goes
 * through AddReport, which first fetches the report details to read the scan type. It then inserts
 * the row on the captured UI context, and a path set stops the same report being shown twice.
 * Commands confirm and delete one or all reports, save a generated report through a save dialog,
 * or publish an event to open it. Navigating away unhooks the events and cancels detail fetches
 * still in flight.
 */
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Events;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using static PelvaZo.Enums.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using DialogResult = System.Windows.Forms.DialogResult;

namespace PelvaZo.ViewModels;

public class ScanReportsViewModel : BindableBase, IAsyncNavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHistoryService _historyService;
    private readonly IDialogService _dialogService;
    private readonly IFileDialogService _fileDialogService;
    private readonly IPoliciesService _policiesService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IDetectionReportSaver _detectionReportSaver;
    private readonly ILogger<ScanReportsViewModel> _logger;
    /// <summary>
    /// Captured on the thread that constructs the view model; every change to _scanReports and
    /// _displayedReports goes through Send on this context, so it runs synchronously on that
    /// thread.
    /// </summary>
    private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;
    private readonly ObservableCollection<ReportDataViewModel> _scanReports;
    /// <summary>
    /// File paths of the rows currently in _scanReports, used as the membership check; every add or
    /// remove touches both collections together.
    /// </summary>
    private readonly HashSet<string> _displayedReports;
    /// <summary>
    /// Passed as the rootTelemetry navigation parameter when a report is opened.
    /// </summary>
    private readonly string _rootTelemetry = "ScanReportPage";
    /// <summary>
    /// Replaced on every navigation to the page; GetScanOptionType reads its token for detail
    /// fetches.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSource;

    private bool _hideReports;

    public ScanReportsViewModel(IEventAggregator eventAggregator, IHistoryService historyService, IDialogService dialogService, IFileDialogService fileDialogService,
        IPoliciesService policiesService, IAmplitudeService amplitudeService, IDetectionReportSaver detectionReportSaver, ILoggerFactory loggerFactory)
    {
        _eventAggregator = eventAggregator;
        _historyService = historyService;
        _dialogService = dialogService;
        _fileDialogService = fileDialogService;
        _policiesService = policiesService;
        _amplitudeService = amplitudeService;
        _detectionReportSaver = detectionReportSaver;
        _logger = loggerFactory.CreateLogger<ScanReportsViewModel>();
        _scanReports = [];
        _displayedReports = [];
    }

    public bool KeepAlive => false;

    public IPoliciesService PoliciesService => _policiesService;

    public ObservableCollection<ReportDataViewModel> ScanReports => _scanReports;

    public bool HideReports
    {
        get => _hideReports;
        set => SetProperty(ref _hideReports, value);
    }

    private DelegateCommand<object>? _deleteCommand;
    /// <summary>
    /// Commands are created lazily on first access, and each parameter is cast to
    /// ReportDataViewModel by its handler.
    /// </summary>
    public DelegateCommand<object> DeleteCommand => _deleteCommand ??= new DelegateCommand<object>(OnDeleteCommand);

    private DelegateCommand<object>? _saveCommand;
    /// <summary>
    /// DelegateCommand does not await this lambda, so Execute returns before the save dialog and
    /// file write have finished.
    /// </summary>
    public DelegateCommand<object> SaveCommand => _saveCommand ??= new DelegateCommand<object>(async parameter => await OnSaveCommandAsync(parameter));

    private DelegateCommand<object>? _viewReportCommand;
    public DelegateCommand<object> ViewReportCommand => _viewReportCommand ??= new DelegateCommand<object>(OnViewReport);

    private DelegateCommand? _deleteAllCommand;
    public DelegateCommand DeleteAllCommand => _deleteAllCommand ??= new DelegateCommand(OnDeleteAllCommand);

    public async Task OnNavigatedToAsync(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Show ScanReports");
        // Hook event
        _historyService.ReportAdded += AddReport;
        _historyService.ReportRemoved += OnReportRemoved;

        // A fresh source for each visit, because leaving the page cancels and disposes the
        // previous one.
        _cancellationTokenSource = new CancellationTokenSource();
        // The handlers are hooked before the existing summaries are enumerated, so a report added
        // during loading is not missed. If it also appears in the stream, the path set drops the
        // second copy.
        await foreach (var report in _historyService.GetReportSummariesAsync())
        {
            // AddReport is async void, so this loop does not wait for each detail fetch, and rows
            // can finish in any order.
            AddReport(report);
        }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public Task OnNavigatedFromAsync(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Close ScanReports");
        // Unhook events to prevent leaking memory.
        _historyService.ReportAdded -= AddReport;
        _historyService.ReportRemoved -= OnReportRemoved;

        // Cancel any in-progress loading and dispose.
        _cancellationTokenSource?.Cancel();
        _cancellationTokenSource?.Dispose();

        return Task.CompletedTask;
    }

    private void OnDeleteAllCommand()
    {
        DialogParameters parameters = new();
        parameters.Add("header", TranslationService.GetValue("DeleteAllReportsDialogTitle"));
        parameters.Add("body", TranslationService.GetValue("DeleteAllReportsDialogBody"));
        parameters.Add("title", TranslationService.GetValue("DeleteAllReportsDialogTitle"));
        parameters.Add("buttonTextPrimary", TranslationService.GetValue("Delete"));
        parameters.Add("buttonTextSecondary", TranslationService.GetValue("Cancel"));
        parameters.Add("buttonResultPrimary", ButtonResult.Yes);
        parameters.Add("buttonResultSecondary", ButtonResult.No);
        parameters.Add("height", 216);
        parameters.Add("width", 456);
        parameters.Add("automationID", "dialogDeleteAllReports");
        _dialogService.ShowDialog("SimpleDialog", parameters, r =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                // Copied before the set is cleared below. Only displayed scan reports are deleted,
                // and any later ReportRemoved events for these paths find nothing to remove.
                var reports = _displayedReports.ToList();
                _uiContext.Send(x =>
                {
                    _scanReports.Clear();
                    _displayedReports.Clear();
                }, null);
                foreach (var reportPath in reports)
                {
                    _historyService.DeleteReport(reportPath);
                }
            }
        });
    }

    private void OnViewReport(object parameter)
    {
        // A non-null argument of another type throws InvalidCastException here, while null passes
        // the cast and returns.
        var report = (ReportDataViewModel)parameter;
        if (report == null)
            return;
        NavigationParameters navParameters = new();
        navParameters.Add("title", TranslationService.GetValue("ScanReport"));
        navParameters.Add("filePath", report.ReportPath);
        navParameters.Add("rootTelemetry", _rootTelemetry);
        // Opening the report is left to whoever handles this event; only the path and labels are
        // sent.
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScanReport, navParameters);
    }

    private async Task OnSaveCommandAsync(object parameter)
    {
        var report = (ReportDataViewModel)parameter;

        if (report is not null)
        {
            // Loads the full details without a cancellation token, so this fetch is not cancelled
            // by leaving the page.
            var reportEntry = await _historyService.GetReportDetailsAsync(report.ReportPath);

            // Generate report and show the save dialog
            var result = _detectionReportSaver.ShowSaveDialog(reportEntry);
            // Any dialog result other than OK writes nothing.
            if (result.DialogResult == DialogResult.OK)
            {
                SaveReportToFile(result.FileName, reportEntry);
            }
        }
    }

    private void SaveReportToFile(string filePath,
                                               HistoryReport<ReportDetails>? reportEntry)
    {
        // Missing details mean no report is generated and no file is written.
        if (reportEntry == null)
        {
            return;
        }

        // Generate and write report
        _fileDialogService.SaveFileAsync(filePath, ReportUtils.GenerateReport(reportEntry));
    }

    private void OnDeleteCommand(object parameter)
    {
        var report = (ReportDataViewModel)parameter;
        if (report == null)
            return;
        ShowDeletionDialog(report);
    }

    private void ShowDeletionDialog(ReportDataViewModel dataToDelete)
    {
        DialogParameters parameters = new();
        parameters.Add("header", TranslationService.GetValue("DeleteReportDialogTitle"));
        parameters.Add("body", TranslationService.GetValue("DeleteReportDialogBody"));
        parameters.Add("title", TranslationService.GetValue("DeleteReportDialogTitle"));
        parameters.Add("buttonTextPrimary", TranslationService.GetValue("Delete"));
        parameters.Add("buttonTextSecondary", TranslationService.GetValue("Cancel"));
        parameters.Add("buttonResultPrimary", ButtonResult.Yes);
        parameters.Add("buttonResultSecondary", ButtonResult.No);
        parameters.Add("height", 216);
        parameters.Add("width", 456);
        parameters.Add("automationID", "dialogDeleteOneReport");
        _dialogService.ShowDialog("SimpleDialog", parameters, r =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                // This only asks the service to delete the report; the row disappears when the
                // service raises ReportRemoved and OnReportRemoved runs.
                _historyService.DeleteReport(dataToDelete.ReportPath);
            }
        });
    }

    /// <summary>
    /// An async void event handler: the caller regains control at the first await, and rows are
    /// added later on the UI context.
    /// </summary>
    private async void AddReport(HistoryReport<ReportSummary> reportEntry)
    {
        //add the report to _scanReports
        if (reportEntry == null)
            return;
        // Only scan log entries become rows; all other history types are ignored.
        if (reportEntry.Type != _CCHistoryLogType.CC_HISTORY_LOG_SCAN)
            return;
        // Fetched off the UI context. Cancellation or an error gives null, and the row is still
        // added, just without a scan type.
        var scanOptionType = await GetScanOptionType(reportEntry.FilePath);
        _uiContext.Send(x =>
        {
            // The duplicate check runs inside Send, so the initial stream and a ReportAdded event
            // carrying the same path cannot both insert it.
            if (!_displayedReports.Contains(reportEntry.FilePath))
            {
                ReportDataViewModel model = new(reportEntry, scanOptionType);
                // Newest first; the reports' details arrive in any order.
                _scanReports.Insert(_scanReports.TakeWhile(report => report.Date >= model.Date).Count(), model);
                _displayedReports.Add(reportEntry.FilePath);
            }
        }, null);
    }

    private void OnReportRemoved(HistoryReport<ReportSummary> report)
    {
        // Paths not displayed are ignored, such as other log types or rows already cleared by
        // delete-all.
        if (_displayedReports.Contains(report.FilePath))
        {
            _uiContext.Send(x =>
            {
                // The row is found by path; the list and the set are updated in the same UI call.
                _scanReports.Remove(_scanReports.First(data => data.ReportPath == report.FilePath));
                _displayedReports.Remove(report.FilePath);
            }, null);
        }
    }

    /// <summary>
    /// Returns the scan type recorded in the details of the given report.
    /// </summary>
    /// <returns>type as string, or null if don't find any</returns>
    private async Task<string?> GetScanOptionType(string filePath)
    {
        try
        {
            // Capture the token at the time of the call so a concurrent OnNavigatedFromAsync
            // cancellation is still honoured for this in-flight call.
            var ct = _cancellationTokenSource?.Token ?? CancellationToken.None;
            // The token lets a navigation away abort the fetch, which surfaces as
            // OperationCanceledException.
            var report = await _historyService.GetReportDetailsAsync(filePath, ct);
            // The null-conditional chain yields null if the report or any nested section is
            // absent.
            var scanType = report?.ReportContent?.SourceDetails?.ScanOptions?.ScanType;
            return scanType;
        }
        catch (OperationCanceledException)
        {
            // Cancellation is expected when leaving the page, so it is logged at info level and
            // produces no scan type.
            _logger.Info($"GetReportDetailsAsync cancelled by user navigating away");
            return null;
        }
        catch (Exception ex)
        {
            // Other failures are logged with only the file name, not the full path, and the method
            // then falls through to return null.
            _logger.Warning(ex, $"Error retrieving report details related to {Path.GetFileName(filePath)}: {ex.Message}");
        }
        return null;
    }
}
