/*
 * Describes the source of a detailed report's scan: type, result, objects scanned, duration in
 * seconds, and nested metadata and options.
 */
using System;

namespace PelvaZo.Services
{
    public record SourceDetails
    {
        public string? Type { get; set; }
        public string? ScanResult { get; set; }
        public int ObjectsScanned { get; set; }
        public long ScanDurationSecs { get; set; }
        public ClientMetadata? ClientMetadata { get; set; }
        public ScanOptions? ScanOptions { get; set; }
    }
}
