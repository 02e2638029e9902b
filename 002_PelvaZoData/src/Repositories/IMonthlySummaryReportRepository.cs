/*
 * Reads and saves monthly summary reports by year and month, and prunes reports that fall outside
 * a retention window of months.
 */
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Data.Repositories;

public interface IMonthlySummaryReportRepository
{
    MonthlySummaryReport? GetReport(int year, int month);
    bool SaveReport(MonthlySummaryReport report);
    bool RemoveReportsOlderThan(int currentYear, int currentMonth, int maxRetainedMonths);
}
