/*
 * Immutable record of detection counts per category, set once through init accessors; Total is not
 * stored but summed from all nine counts on each read.
 */
namespace PelvaZo.Services
{
    public record DetectionOverviewData
    {
        public ulong MalwareCount { get; init; }
        public ulong WebCount { get; init; }
        public ulong RansomwareCount { get; init; }
        public ulong ExploitCount { get; init; }
        public ulong PUMCount { get; init; }
        public ulong PUPCount { get; init; }
        public ulong BGScamCount { get; init; }
        public ulong BGAdsCount { get; init; }
        public ulong BGTrackerCount { get; init; }

        /// <summary>
        /// Recomputed on every access, so it always matches the counts: for example 3 malware plus
        /// 2 web with the rest zero gives 5.
        /// </summary>
        public ulong Total { get => MalwareCount + WebCount + RansomwareCount + ExploitCount + PUMCount + PUPCount + BGScamCount + BGAdsCount + BGTrackerCount; }
    }
}
