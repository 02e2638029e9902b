/*
 * Shows a save dialog for a detailed history report and exposes a file name and save location.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Interfaces
{
    public interface IDetectionReportSaver
    {
        FileDialogResult ShowSaveDialog(HistoryReport<ReportDetails> reportEntry);
        string FileName { get; }
        string ReportSaveLocation { get; }
    }
}
