using System;
using System.Linq;
using System.Threading.Tasks;

using Draberia.Protection.Interop;

using Microsoft.Extensions.Logging;

using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Models;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;
/// <summary>
/// ViewModel for ScanSelect.xaml view part of Scanner view.
/// </summary>
public class ScanSelectViewModel : ScanResultInfoModel, IAsyncNavigationAware
{
	private readonly IScanService _scanService;
	private readonly IHistoryService _historyService;
	private readonly IAmplitudeService _amplitudeService;
	private readonly IEventAggregator _eventAggregator;
	private readonly ILogger _logger;

	private DelegateCommand _normalScanCommand;
	private DelegateCommand _advancedScannerCommand;
	private DelegateCommand _viewReportCommand;

	private bool _hasLastScan;
	private string _lastReportPath;

	/// <summary>
	/// This is the prefix for telemetry sources. For example, it becomes
	/// "ScanSelectPage.buttonScan" in RunNormalScan and is passed as rootTelemetry to the report
	/// modal.
	/// </summary>
	private readonly string _rootTelemetry = "ScanSelectPage"; // .someAction

	public ScanSelectViewModel(IRegionManager regionManager, IScanService scanService,
		IHistoryService historyService, IAmplitudeService amplitudeService,
		IEventAggregator eventAggregator, ILoggerFactory loggerFactory)
	{
		_scanService = scanService;
		_historyService = historyService;
		_amplitudeService = amplitudeService;
		_eventAggregator = eventAggregator;
		_logger = loggerFactory.CreateLogger<ScanSelectViewModel>();
	}

	/// <summary>
	/// Commands are created on first access and the same instance is reused afterwards.
	/// </summary>
	public DelegateCommand NormalScanCommand =>
		_normalScanCommand ?? (_normalScanCommand = new DelegateCommand(RunNormalScan));

	public DelegateCommand AdvancedScannerCommand =>
		_advancedScannerCommand ?? (_advancedScannerCommand = new DelegateCommand(OnAdvancedScannerCommand));

	public DelegateCommand ViewReportCommand =>
		_viewReportCommand ?? (_viewReportCommand = new DelegateCommand(OnViewReportCommand));

	/// <summary>
	/// The value is read from the service on every get. OnScanStateChanged raises the change
	/// notification so that bindings read it again.
	/// </summary>
	public ScanState ScanState => _scanService.GetScanState();

	public bool HasLastScan
	{
		get => _hasLastScan;
		set => SetProperty(ref _hasLastScan, value);
	}

	public async Task OnNavigatedToAsync(NavigationContext navigationContext)
	{
		// Each handler added here is removed in OnNavigatedFromAsync. IsNavigationTarget always
		// returns true, so this instance is reused, and any unpaired subscription would fire once
		// more on every later visit.
		_historyService.ReportsLoaded += OnReportsLoadedAsync;
		_historyService.ReportRemoved += OnReportRemovedAsync;
		_historyService.ReportAdded += OnReportAddedOrUpdatedAsync;
		_historyService.ReportUpdated += OnReportAddedOrUpdatedAsync;
		_scanService.ScanStateChanged += OnScanStateChanged;

		_amplitudeService.AddEvent("Show ScanSelect");

		// If history is not loaded yet, the ReportsLoaded handler does the first load. A failure
		// here only clears the summary and does not stop navigation.
		if (_historyService.AreReportsLoaded)
		{
			await TryLoadLastScanReportAsync();
		}

		// This is needed when ScanSelect is already loaded, and we need to show e.g. scan report
		if ((navigationContext.Parameters.TryGetValue<bool>("showAdvancedScanSelect", out var bool1) && bool1))
		{
			ShowAdvancedScannerDialog();
		}
		else if ((navigationContext.Parameters.TryGetValue<bool>("showScanReport", out var bool2) && bool2))
		{
			ShowScanReport();
		}
	}

	public Task OnNavigatedFromAsync(NavigationContext navigationContext)
	{
		_historyService.ReportsLoaded -= OnReportsLoadedAsync;
		_historyService.ReportRemoved -= OnReportRemovedAsync;
		_historyService.ReportAdded -= OnReportAddedOrUpdatedAsync;
		_historyService.ReportUpdated -= OnReportAddedOrUpdatedAsync;
		_scanService.ScanStateChanged -= OnScanStateChanged;
		_amplitudeService.AddEvent("Close ScanSelect");

		return Task.CompletedTask;
	}

	public bool IsNavigationTarget(NavigationContext navigationContext)
	{
		return true;
	}

	private void OnViewReportCommand()
	{
		ShowScanReport();
	}

	private void ShowScanReport()
	{
		if (!HasLastScan)
		{
			return;
		}

		// The file path is the one chosen by the latest load or update, and it is never null here
		// because HasLastScan is checked above.
		var reportParameters = new NavigationParameters
		{
			{ "title", TranslationService.GetValue("ScanReport") },
			{ "filePath", _lastReportPath },
			{ "rootTelemetry", _rootTelemetry }
		};

		_eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
			.Publish(SecondaryModalType.ScanReport, reportParameters);
	}

	private void OnAdvancedScannerCommand()
	{
		ShowAdvancedScannerDialog();
	}

	private void ShowAdvancedScannerDialog()
	{
		_eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
			.Publish(SecondaryModalType.AdvancedScanner);
	}

	/// <summary>
	/// Ask service to start scan with normal scan preferences. _scanService.StartScan() method navigates to scan page.
	/// </summary>
	private void RunNormalScan()
	{
		_amplitudeService.AddEvent("Start Scan", new AmplitudeEventProperties
		{
			Source = _rootTelemetry + ".buttonScan",
			ScanTrigger = "manual",
			ScanType = "threat"
		});

		// StartScan also navigates to the scan page, so nothing after this call should depend on
		// staying on this page.
		var scanParameters = _scanService.GetScanParameters(_ScanType.ScanType_NORMAL);
		_scanService.StartScan(scanParameters);
	}

	private async void OnReportsLoadedAsync()
	{
		await TryLoadLastScanReportAsync();
	}

	/// <summary>
	/// Event that records history changes that have no impact on last scan info presented on scan select page.
	/// We are only interested in scan logs, and that are saved for threats.
	/// </summary>
	/// <param name="newReport">The added report.</param>
	private async void OnReportAddedOrUpdatedAsync(HistoryReport<ReportSummary> newReport)
	{
		try
		{
			if (newReport is not null && newReport.Type == _CCHistoryLogType.OnDemandScanlog)
			{
				HistoryReport<ReportDetails> reportDetails;
				// We don't have last scan in history
				if (!_hasLastScan)
				{
					HasLastScan = true;
					_lastReportPath = newReport.FilePath;
					reportDetails = await _historyService.GetReportDetailsAsync(_lastReportPath);
					UpdateUI(reportDetails);
				}
				else // We do have a scan in history, but it is outdated
				{
					var lastScanSummary = await _historyService.GetReportSummaryAsync(_lastReportPath);
					// A report replaces the shown one only if its DetectionDateTime is later. An equal
					// time, or a stored summary that comes back null, leaves the current report in
					// place.
					if (lastScanSummary is not null
						&& newReport.ReportContent.DetectionDateTime > lastScanSummary.ReportContent.DetectionDateTime)
					{
						_lastReportPath = newReport.FilePath;
						reportDetails = await _historyService.GetReportDetailsAsync(_lastReportPath);
						UpdateUI(reportDetails);
					}
				}
			}
		}
		catch (Exception ex)
		{
			_logger.LogWarning(ex, "Error during loading last scan report");
			HasLastScan = false;
		}
	}

	private void OnScanStateChanged(ScanState _)
	{
		RaisePropertyChanged(nameof(ScanState));
	}

	/// <summary>
	/// Method used when there is no last scan in history, or the last scan path is invalidated by some actions.
	/// </summary>
	/// <param name="report">The report which shouldn't be in the history</param>
	private async void OnReportRemovedAsync(HistoryReport<ReportSummary> report)
	{
		// Only removing the report that is currently shown triggers a reload. The reload picks the
		// next newest scan log, or falls back to the default result if none is left.
		if (report.FilePath == _lastReportPath)
		{
			await TryLoadLastScanReportAsync();
			if (!_hasLastScan)
			{
				SetDefaultScanResult();
			}
		}
	}

	/// <summary>
	/// Loads the last scan report; a failure only clears the summary, so it never leaves an async void handler.
	/// </summary>
	private async Task TryLoadLastScanReportAsync()
	{
		try
		{
			await LoadLastScanReportAsync();
		}
		catch (Exception ex)
		{
			_logger.LogWarning(ex, "Error during loading last scan report");
			HasLastScan = false;
		}
	}

	/// <summary>
	/// Event that loads the last scan report from history.
	/// </summary>
	private async Task LoadLastScanReportAsync()
	{
		// With an empty history, the path is cleared together with the flag, so a later
		// ShowScanReport cannot open a stale file.
		if (!_historyService.Reports.Any())
		{
			this.HasLastScan = false;
			_lastReportPath = null;
			SetDefaultScanResult();
			return;
		}

		// Get the last scan report from history
		var lastScanReport = _historyService.Reports
			.Where(x => x.Type == _CCHistoryLogType.OnDemandScanlog)
			.OrderByDescending(x => x.ReportContent.DetectionDateTime)
			.FirstOrDefault();
		// The history holds reports, but none of them are on-demand scan logs.
		if (lastScanReport is null)
		{
			this.HasLastScan = false;
			_lastReportPath = null;
			SetDefaultScanResult();
			return;
		}
		HasLastScan = true;
		_lastReportPath = lastScanReport.FilePath;
		var reportDetails = await _historyService.GetReportDetailsAsync(_lastReportPath);
		UpdateUI(reportDetails);
	}
}
