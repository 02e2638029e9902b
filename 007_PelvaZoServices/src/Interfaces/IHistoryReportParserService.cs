/*
 * Parses a report file, given by name, into either a summary or a full details form, each wrapped
 * in HistoryReport and each cancellable.
 */
using PelvaZo.Services.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace PelvaZo.Services.Interfaces
{
    public interface IHistoryReportParserService
    {
        Task<HistoryReport<ReportSummary>> ParseReportSummaryAsync(string fileName, CancellationToken cancellationToken = default);
        Task<HistoryReport<ReportDetails>> ParseReportDetailsAsync(string fileName, CancellationToken cancellationToken = default);
    }
}
