/*
 * Backs a details view that lists the history reports for one detection category. On navigation it
 * reads the "overviewItem" parameter, stores that item's category (which also refreshes Title) and
 * fills Items from the overview service. While the instance lives it listens for new history
 * reports and puts each one matching the current category at the top of the list, running the
 * insert on the synchronization context captured at construction. Close only publishes the event
 * that dismisses the secondary modal.
 */
using Draberia.Protection.Interop;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace PelvaZo.ViewModels.DetectionHistory
{
    public class DetectionOverviewDetailsViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHistoryService _historyService;
        private const int REPORT_DAYS_COUNT = 30;
        private DelegateCommand<string> _closeCommand;
        private ObservableCollection<DetectionOverviewDetailsItemViewModel> _items;

        public DetectionOverviewDetailsViewModel(
            ITelemetryService telemetryService,
            IEventAggregator eventAggregator,
            IHistoryService historyService,
            IDetectionOverviewService detectionOverviewService,
            IPoliciesService policiesService)
        {
            _eventAggregator = eventAggregator;
            _historyService = historyService;
            _detectionOverviewService = detectionOverviewService;

            // Before the first navigation the category holds the enum default and Items is null,
            // so any matching report is dropped by the null-conditional insert.
            _historyService.ReportAdded += OnReportAdded;
            // Only Title depends on the display language; it looks up its translation each time it
            // is read, so raising the change notification is enough.
            policiesService.DisplayLanguageChanged += _ => RaisePropertyChanged(nameof(Title));
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // If the parameter is missing or null, the previous category and Items are left as
            // they were.
            if (!navigationContext.Parameters.TryGetValue("overviewItem", out DetectionOverviewItemViewModel overviewItem)
                || overviewItem == null) return;

            DetectionOverviewType = overviewItem.DetectionsType;

            // The Select is lazy and runs once, when the ObservableCollection constructor copies
            // it.
            var tempItems = _detectionOverviewService.GetReportsForDetectionType(DetectionOverviewType)
                .Select(x => new DetectionOverviewDetailsItemViewModel(x));

            // The whole collection is replaced rather than cleared, so SetProperty tells bindings
            // to pick up the new list.
            Items = new ObservableCollection<DetectionOverviewDetailsItemViewModel>(tempItems);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance, so OnNavigatedTo reloads the list on
            // every visit.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private DetectionOverviewType _detectionOverviewType;
        private readonly IDetectionOverviewService _detectionOverviewService;

        public DetectionOverviewType DetectionOverviewType
        {
            get => _detectionOverviewType;
            set
            {
                SetProperty(ref _detectionOverviewType, value);
                // SetProperty notifies only when the value changes, but Title is raised every
                // time, including when the same category is set again.
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Any enum value not listed here gives an empty title.
        /// </summary>
        public string Title => _detectionOverviewType switch
        {
            DetectionOverviewType.MaliciousSitesBlocked => TranslationService.GetValue("MaliciousSitesBlocked"),
            DetectionOverviewType.MalwareBlocked => TranslationService.GetValue("MalwareBlocked"),
            DetectionOverviewType.PUPsBlocked => TranslationService.GetValue("PUPsBlocked"),
            DetectionOverviewType.PUMsBlocked => TranslationService.GetValue("PUMsBlocked"),
            DetectionOverviewType.RansomwareBlocked => TranslationService.GetValue("RansomwareBlocked"),
            DetectionOverviewType.ExploitsBlocked => TranslationService.GetValue("ExploitsBlocked"),
            _ => string.Empty
        };

        public ObservableCollection<DetectionOverviewDetailsItemViewModel> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        public DelegateCommand<string> CloseCommand =>
            _closeCommand ??= new DelegateCommand<string>(Close);

        private void Close(string automationId)
        {
            // The automation id is not used; the command only publishes the close event.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        /// <summary>
        /// Captured when the instance is built, so it must be created on the UI thread; if Current
        /// were null here, the Send in OnReportAdded would throw.
        /// </summary>
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        private void OnReportAdded(HistoryReport<ReportSummary> report)
        {
            // The filter compares mapped categories. For example, MalwareBlocked, PUPsBlocked and
            // PUMsBlocked all map to Detection, so a Detection report is added to each of those
            // views.
            if (MapDetectionType(_detectionOverviewType) != report.Type)
                return;

            // Reports are matched by file path, so a report that is already listed is not added
            // again.
            var existingReport = Items?.FirstOrDefault(x => x.ReportPath == report.FilePath);
            if (existingReport != null)
                return;

            // Send runs the insert on the captured context and waits for it to finish before
            // returning.
            _uiContext.Send(_ =>
            {
                Items?.Insert(0, new DetectionOverviewDetailsItemViewModel(report));
            }, null);
        }

        /// <summary>
        /// Only ransomware, exploit and malicious-site categories have their own log types; every
        /// other category falls back to Detection.
        /// </summary>
        private static _CCHistoryLogType MapDetectionType(DetectionOverviewType detectionOverviewType)
        {
            return detectionOverviewType switch
            {
                DetectionOverviewType.RansomwareBlocked => _CCHistoryLogType.CCHistoryLogType_RansomwareThreat,
                DetectionOverviewType.ExploitsBlocked => _CCHistoryLogType.CCHistoryLogType_Exploit,
                DetectionOverviewType.MaliciousSitesBlocked => _CCHistoryLogType.CCHistoryLogType_MaliciousSitesThreat,
                _ => _CCHistoryLogType.CCHistoryLogType_Detection,
            };
        }
    }
}
