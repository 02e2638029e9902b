/*
 * Shows one history report summary as read-only bindable values. Every property except
 * ScanOptionType reads through to the wrapped report each time it is read, so nothing is cached.
 */
using System;
using System.Globalization;

using PelvaZo.Services;

using Draberia.Protection.Interop;

using Prism.Mvvm;

namespace PelvaZo.Models
{
    public class ReportDataViewModel : BindableBase
    {
        private readonly HistoryReport<ReportSummary> _reportEntry;
        private readonly string _scanOptionType;

        public ReportDataViewModel(HistoryReport<ReportSummary> reportEntry, string scanOptionType = null)
        {
            _reportEntry = reportEntry;

            // The scan option type is kept only for scan log entries; for any other type, or a
            // null argument, ScanOptionType stays null.
            if (reportEntry.Type == _CCHistoryLogType.HISTORYLOG_TYPE_SCAN && scanOptionType != null)
            {
                _scanOptionType = scanOptionType;
            }

            RaisePropertyChanged("Date");
        }

        public string ReportPath => _reportEntry.FilePath;

        public _CCHistoryLogType ScanType => _reportEntry.Type;

        public bool HasDetections => _reportEntry.ReportContent.Detections > 0;

        public string Detections
        {
            // Zero detections shows the localized "None" instead of "0"; a count of 1234 shows as
            // "1,234" under an en-US UI culture.
            get => HasDetections ?
                _reportEntry.ReportContent.Detections.ToString("N0", CultureInfo.CurrentUICulture) :
                TranslationService.GetValue("None");
        }

        public DateTime Date => _reportEntry.ReportContent.DetectionDateTime.ToLocalTime();

        public string ScanOptionType => _scanOptionType;
    }
}
