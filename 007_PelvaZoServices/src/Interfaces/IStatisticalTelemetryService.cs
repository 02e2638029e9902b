/*
 * Offers setup, an async hook named for loaded reports, and a fetch of the trial summary report
 * that may return null.
 */
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Services.Interfaces;

public interface IStatisticalTelemetryService
{
    void Configure();
    Task OnReportsLoadedAsync();
    Task<StatisticalTelemetryTrialReport?> FetchTrialSummaryReportDataAsync();
}
