/*
 * Keeps a collection of history reports in memory. It raises events when reports are loaded,
 * added, removed or updated, and when the detection count changes. AreReportsLoaded, together with
 * the ReportsLoaded event, lets a caller tell whether LoadReportsAsync has finished before it
 * reads Reports or DetectionsCount. Report lookups and deletion all use the report's file name as
 * the key.
 */
using PelvaZo.Services.Dto;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PelvaZo.Services.Interfaces
{
    public interface IHistoryService
    {
        /// <summary>
        /// The event passes a long, while DetectionsCount is an int, so a handler receives a wider
        /// value than the property returns.
        /// </summary>
        event Action<long> DetectionCountChanged;
        event Action ReportsLoaded;
        event Action<HistoryReport<ReportSummary>> ReportAdded;
        event Action<HistoryReport<ReportSummary>> ReportRemoved;
        event Action<HistoryReport<ReportSummary>> ReportUpdated;

        Task LoadReportsAsync(CancellationToken cancellationToken = default);
        IAsyncEnumerable<HistoryReport<ReportSummary>> GetReportSummariesAsync(CancellationToken cancellationToken = default);
        Task<HistoryReport<ReportSummary>> GetReportSummaryAsync(string fileName, CancellationToken cancellationToken = default);
        Task<HistoryReport<ReportDetails>> GetReportDetailsAsync(string fileName, CancellationToken cancellationToken = default);
        void DeleteReport(string fileName);
        IEnumerable<HistoryReport<ReportSummary>> Reports { get; }
        bool AreReportsLoaded { get; }
        public int DetectionsCount { get; }
    }
}
