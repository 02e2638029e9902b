/*
 * Base class for a scan-result summary that holds ready-to-display strings for counts and
 * duration. The protected constructor fills every field with "-" placeholders. A derived class
 * then calls UpdateUI with a detailed history report to replace them with culture-formatted
 * numbers, or calls SetDefaultScanResult to restore the placeholders. UpdateUI sorts threats into
 * three buckets by name prefix and also leaves the combined count in _totalDetections for derived
 * classes.
 */
using System;
using System.Globalization;

using PelvaZo.Services;

using Prism.Mvvm;

namespace PelvaZo.Models
{
    public class ScanResultInfoModel : BindableBase
    {
        /// <summary>
        /// This is the sum of the three buckets from the last UpdateUI call. It stays 0 until then,
        /// and SetDefaultScanResult does not reset it.
        /// </summary>
        protected uint _totalDetections;
        private DateTime _scanSummaryDateTime;
        private string _scanTime;
        private string _itemsScanned;
        private string _threatsDetected;
        private string _pupsDetected;
        private string _pumsDetected;
        private string _detectionsIgnored;
        private string _detectionsQuarantined;

        public DateTime ScanSummaryDateTime
        {
            get => _scanSummaryDateTime;
            set => SetProperty(ref _scanSummaryDateTime, value);
        }

        public string ScanTime
        {
            get => _scanTime;
            set => SetProperty(ref _scanTime, value);
        }

        public string ItemsScanned
        {
            get => _itemsScanned;
            set => SetProperty(ref _itemsScanned, value);
        }

        public string ThreatsDetected
        {
            get => _threatsDetected;
            set => SetProperty(ref _threatsDetected, value);
        }

        public string PupsDetected
        {
            get => _pupsDetected;
            set => SetProperty(ref _pupsDetected, value);
        }

        public string PumsDetected
        {
            get => _pumsDetected;
            set => SetProperty(ref _pumsDetected, value);
        }

        public string DetectionsIgnored
        {
            get => _detectionsIgnored;
            set => SetProperty(ref _detectionsIgnored, value);
        }

        public string DetectionsQuarantined
        {
            get => _detectionsQuarantined;
            set => SetProperty(ref _detectionsQuarantined, value);
        }

        protected ScanResultInfoModel() => SetDefaultScanResult();

        /// <summary>
        /// "-" marks every count as not yet available, and DateTime.MinValue stands for "no scan
        /// date".
        /// </summary>
        protected void SetDefaultScanResult()
        {
            ThreatsDetected = "-";
            DetectionsIgnored = "-";
            PumsDetected = "-";
            PupsDetected = "-";
            DetectionsQuarantined = "-";
            ItemsScanned = "-";
            ScanTime = "-";
            ScanSummaryDateTime = DateTime.MinValue;
        }

        protected void UpdateUI(HistoryReport<ReportDetails> report)
        {
            // A null report leaves every displayed value unchanged.
            if (report == null) { return; }

            int threatsDetected = 0, pumsDetected = 0, pupsDetected = 0;
            // Each threat counts itself plus each of its linked traces. For example,
            // "PUP.Optional.X" with 2 linked traces adds 3 to the PUP bucket. The prefix checks
            // are case-sensitive, and any name not starting with "PUP." or "PUM." goes to the
            // threat bucket.
            foreach (var threat in report.ReportContent.Threats)
            {
                if (threat.ThreatName.StartsWith("PUP."))
                {
                    pupsDetected += (1 + threat.LinkedTraces.Length);
                }
                else if (threat.ThreatName.StartsWith("PUM."))
                {
                    pumsDetected += (1 + threat.LinkedTraces.Length);
                }
                else
                {
                    threatsDetected += (1 + threat.LinkedTraces.Length);
                }
            }

            // The int sum is converted to uint; Convert.ToUInt32 throws an OverflowException if
            // the value is negative.
            _totalDetections = Convert.ToUInt32(threatsDetected + pumsDetected + pupsDetected);

            ThreatsDetected = threatsDetected.ToString("N0", CultureInfo.CurrentUICulture);
            var detectionsIgnored = report.ReportContent.DetectionsIgnored;
            DetectionsIgnored = detectionsIgnored.ToString("N0", CultureInfo.CurrentUICulture);

            PumsDetected = pumsDetected.ToString("N0", CultureInfo.CurrentUICulture);
            PupsDetected = pupsDetected.ToString("N0", CultureInfo.CurrentUICulture);

            var detectionsQuarantined = report.ReportContent.ObjectsQuarantined;
            DetectionsQuarantined = detectionsQuarantined.ToString("N0", CultureInfo.CurrentUICulture);

            // The local detection time is used here, not a UTC value.
            ScanSummaryDateTime = report.ReportContent.DetectionLocalDateTime;

            var objectsScanned = report.ReportContent.SourceDetails.ObjectsScanned;
            ItemsScanned = objectsScanned.ToString("N0", CultureInfo.CurrentUICulture);

            // The duration is stored in seconds and turned into milliseconds as a long, so 90
            // seconds becomes 90000; the 1000L literal keeps the product in 64-bit arithmetic.
            ScanTime = UiUtils.FromMillisecondsToDHMSFormatStr(report.ReportContent.SourceDetails.ScanDurationSecs * 1000L);
        }
    }
}
