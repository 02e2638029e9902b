/*
 * Shows a detection count on a card and routes two card commands. While the view is navigated to,
 * it subscribes to the history service's `DetectionCountChanged` event and unsubscribes on
 * leaving, so `DetectionMessage` is re-read whenever the count changes. The message comes from a
 * translated singular or plural format, or is null when there are no detections. One command
 * publishes an event that opens the detection history modal. The other requests navigation to the
 * scan-and-detections settings page unless tamper protection reports it locked.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class DetectionHistoryCardViewModel : BindableBase, INavigationAware
    {
        readonly IEventAggregator _eventAggregator;
        readonly IHistoryService _historyService;
        readonly ITamperProtectionService _tamperProtectionService;
        DelegateCommand<string> _detectionHistoryCommand;
        DelegateCommand<string> _scanAndDetectionsCommand;

        public DetectionHistoryCardViewModel(IEventAggregator eventAggregator, IHistoryService historyService, ITamperProtectionService tamperProtectionService)
        {
            _eventAggregator = eventAggregator;
            _historyService = historyService;
            _tamperProtectionService = tamperProtectionService;
        }

        /// <summary>
        /// INavigationAware
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // This is paired with the `-=` in `OnNavigatedFrom`, so a card that is no longer shown
            // stops reacting. The change is raised at once so the card shows the current count on
            // arrival, even before any event fires.
            _historyService.DetectionCountChanged += OnDetectionCountChanged;
            RaisePropertyChanged(nameof(DetectionMessage));
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _historyService.DetectionCountChanged -= OnDetectionCountChanged;
        }

        /// <summary>
        /// Commands
        /// </summary>
        public DelegateCommand<string> DetectionHistoryCommand => _detectionHistoryCommand ?? (_detectionHistoryCommand = new DelegateCommand<string>(ShowDetectionHistory));
        public DelegateCommand<string> ScanAndDetectionsCommand => _scanAndDetectionsCommand ?? (_scanAndDetectionsCommand = new DelegateCommand<string>(ShowScanAndDetections));

        public string DetectionMessage => GetDetectionMessage();

        string GetDetectionMessage()
        {
            int count = _historyService.DetectionsCount;
            // A count of zero or below yields null rather than a "0 detections" text.
            if (count < 1) return null;

            // A count of 1 picks the "DetectionCount" key. A count of 3 picks "DetectionsCount",
            // and 3 is formatted into that string.
            return string.Format(TranslationService.GetValue(count > 1 ? "DetectionsCount" : "DetectionCount"), count);
        }

        /// <summary>
        /// `currentCount` is ignored. The getter re-reads `DetectionsCount` from the service
        /// instead.
        /// </summary>
        public void OnDetectionCountChanged(long currentCount)
        {
            RaisePropertyChanged(nameof(DetectionMessage));
        }

        void ShowDetectionHistory(string automationID)
        {
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.DetectionHistoryPanel, null);
        }

        void ShowScanAndDetections(string automationID)
        {
            // When the page is locked nothing happens here. The argument passed is `false`.
            if (!_tamperProtectionService.IsScanAndDetectionsLocked(false))
            {
                _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Settings(Core.Enums.SettingsPage.ScanAndDetections, null));
            }
        }
    }
}
