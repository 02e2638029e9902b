/*
 * Holds the short form of a report: its identifier, detection time, detection count and threats.
 */
using System;

namespace PelvaZo.Services
{
    public record ReportSummary : IReportContent
    {
        public string? Id { get; set; }
        public DateTime DetectionDateTime { get; set; }
        public DateTime DetectionLocalDateTime { get => DetectionDateTime.ToLocalTime(); }
        public int Detections { get; set; }
        public Threat[]? Threats { get; set; }
    }
}
