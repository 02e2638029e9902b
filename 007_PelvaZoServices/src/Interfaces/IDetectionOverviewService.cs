using PelvaZo.Enums;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Interfaces;

public interface IDetectionOverviewService
{
    // This event is fired when LOCAL detection events have changed
    event Action<DetectionOverviewData> LocalDetectionsChanged;

    /// <summary>
    /// Returns detections from this device.
    /// </summary>
    DetectionOverviewData GetLocalData();
    /// <summary>
    /// Global data is fetched asynchronously.
    /// </summary>
    Task<DetectionOverviewData> GetGlobalDataAsync();
    IEnumerable<HistoryReport<ReportSummary>> GetReportsForDetectionType(DetectionOverviewType type);
}
