/*
 * Immutable snapshot of one process's streaming state, stamped by default with its UTC
 * construction time.
 */
namespace PelvaZo.Services.Dto.WebcamMonitoring
{
    public record MfReportProcessData
    {
        public uint ProcessId { get; init; }
        public bool IsStreaming { get; init; }
        public DateTime Timestamp { get; init; }
        public string ProcessImageFilePath { get; init; }
        public string ProcessFriendlyName { get; init; }

        /// <summary>
        /// Unset paths and names read as empty rather than null; an initializer can still override
        /// Timestamp.
        /// </summary>
        public MfReportProcessData()
        {
            Timestamp = DateTime.UtcNow;
            ProcessImageFilePath = String.Empty;
            ProcessFriendlyName = String.Empty;
        }
    }
}
