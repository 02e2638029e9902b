/*
 * Shows six rows, one for each detection type with its count, built from the overview service's
 * local data. Navigating to the tab logs a telemetry event, subscribes to the service's change
 * event and fills the rows at once. Navigating away logs the close and unsubscribes, so updates
 * reach the rows only while the tab is shown. Choosing a row publishes a request for the details
 * modal, with that row as the "overviewItem" parameter.
 */
using System.Collections.ObjectModel;
using PelvaZo.Core;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels.DetectionHistory;

/// <summary>
/// The detection history's overview tab: how many detections of each type this device had in the
/// last 30 days, kept current as the history changes; an entry opens the details of its type.
/// </summary>
public class DetectionOverviewViewModel : BindableBase, INavigationAware
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IDetectionOverviewService _detectionOverviewService;
    private readonly IAmplitudeService _amplitudeService;
    /// <summary>
    /// Captured when the instance is constructed, so it is the context of the constructing thread;
    /// change notifications are sent back through it.
    /// </summary>
    private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;
    private DelegateCommand<DetectionOverviewItemViewModel>? _showDetailsCommand;

    public DetectionOverviewViewModel(IEventAggregator eventAggregator, IDetectionOverviewService detectionOverviewService, IAmplitudeService amplitudeService)
    {
        _eventAggregator = eventAggregator;
        _detectionOverviewService = detectionOverviewService;
        _amplitudeService = amplitudeService;
    }

    public string? Title => TranslationService.GetValue("DetectionOverview");

    public ObservableCollection<DetectionOverviewItemViewModel> Items { get; } = [];

    public DelegateCommand<DetectionOverviewItemViewModel> ShowDetailsCommand => _showDetailsCommand ??= new DelegateCommand<DetectionOverviewItemViewModel>(item =>
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.DetectionOverviewDetails, new NavigationParameters { { "overviewItem", item } }));

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent(AmplitudeEventNames.ShowDetectionOverview);
        _detectionOverviewService.LocalDetectionsChanged += OnLocalDetectionsChanged;
        // The handler is attached before the initial load, so a change raised between the two
        // calls is not missed; at worst Show runs twice.
        Show(_detectionOverviewService.GetLocalData());
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent(AmplitudeEventNames.CloseDetectionOverview);
        _detectionOverviewService.LocalDetectionsChanged -= OnLocalDetectionsChanged;
    }

    /// <summary>
    /// Send blocks the raising thread until Show has finished on the captured context, so Items is
    /// only changed there.
    /// </summary>
    private void OnLocalDetectionsChanged(DetectionOverviewData data) => _uiContext.Send(_ => Show(data), null);

    /// <summary>One entry for each type the details screen lists.</summary>
    private void Show(DetectionOverviewData data)
    {
        // Every row is rebuilt on each update rather than updated in place. The order of the array
        // below sets the display order, and a zero count still produces a row.
        Items.Clear();
        foreach (var (type, count) in new[]
                 {
                     (DetectionOverviewType.Malware, data.MalwareCount),
                     (DetectionOverviewType.Pups, data.PUPCount),
                     (DetectionOverviewType.Pum, data.PUMCount),
                     (DetectionOverviewType.WebProtection, data.WebCount),
                     (DetectionOverviewType.Ransomware, data.RansomwareCount),
                     (DetectionOverviewType.Exploits, data.ExploitCount),
                 })
        {
            Items.Add(new DetectionOverviewItemViewModel { DetectionsType = type, DetectionsCount = count });
        }
    }
}
