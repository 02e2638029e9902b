/*
 * Sends statistical and advisor reports, each returning success as bool, and fetches a trial
 * summary report by machine ID, which may come back null.
 */
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Services.Interfaces;

public interface IStatisticalTelemetryApi
{
    Task<bool> SendStatisticalReportAsync(StatisticalTelemetryReport report);
    Task<bool> SendAdvisorTelemetryReportAsync(AdvisorTelemetryReport report);
    Task<StatisticalTelemetryTrialReport?> GetStatisticalTrialSummaryReportAsync(string machineId);
}
