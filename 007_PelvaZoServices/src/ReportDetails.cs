/*
 * Holds the full data of one detection report as a mutable record: version and environment
 * strings, a count for each detection category, nested source details and the threat list. Any
 * property can be set after construction, so counts that are never set stay zero and reference
 * members stay null.
 */
using System;
using System.Collections.Concurrent;
using System.Text.Json;

namespace PelvaZo.Services
{
    public record ReportDetails : IReportContent
    {
        public string? Id { get; set; }
        public DateTime DetectionDateTime { get; set; }
        /// <summary>
        /// Converted from DetectionDateTime on every read: a value of kind Local comes back
        /// unchanged, while a value of kind Unspecified is treated as UTC and converted.
        /// </summary>
        public DateTime DetectionLocalDateTime { get => DetectionDateTime.ToLocalTime(); }
        public string? ApplicationVersion { get; set; }
        public string? ComponentsUpdatePackageVersion { get; set; }
        public string? DbSDKUpdatePackageVersion { get; set; }
        public string? LicenseState { get; set; }
        public string? Os { get; set; }
        public string? Cpu { get; set; }
        public string? FileSystem { get; set; }
        public string? LoggedOnUserName { get; set; }
        public string? ClientType { get; set; }
        public int ProcessesDetected { get; set; }
        public int ModulesDetected { get; set; }
        public int RegistryKeysDetected { get; set; }
        public int RegistryValuesDetected { get; set; }
        public int RegistryDataDetected { get; set; }
        public int FoldersDetected { get; set; }
        public int FilesDetected { get; set; }
        public int PhysicalSectors { get; set; }
        public int Detections { get; set; }
        public int ObjectsQuarantined { get; set; }
        public int DetectionsIgnored { get; set; }
        public SourceDetails? SourceDetails { get; set; }
        public Threat[]? Threats { get; set; }
    }
}
