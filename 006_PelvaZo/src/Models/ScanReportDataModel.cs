/*
 * Wraps one history report entry for binding, exposing its path, type, detection count and
 * local-time date, each read from the entry when the property is read.
 */
using System;
using Prism.Mvvm;
using Draberia.Protection.Interop;
using PelvaZo.Services;

namespace PelvaZo.Models;

public class ScanReportDataModel : BindableBase
{
    private readonly HistoryReport<ReportSummary> _reportEntry;

    public ScanReportDataModel(HistoryReport<ReportSummary> reportEntry)
    {
        _reportEntry = reportEntry;
        RaisePropertyChanged(nameof(Date));
    }

    public string ReportPath => _reportEntry.FilePath;

    public _CCHistoryLogType ScanType => _reportEntry.Type;

    public bool HasDetections => _reportEntry.ReportContent.Detections > 0;

    /// <summary>
    /// Zero detections show the translated "None" text instead of "0"; three detections show "3".
    /// </summary>
    public string Detections => HasDetections ? _reportEntry.ReportContent.Detections.ToString() : TranslationService.GetValue("None");

    public DateTime Date => _reportEntry.ReportContent.DetectionDateTime.ToLocalTime();
}
