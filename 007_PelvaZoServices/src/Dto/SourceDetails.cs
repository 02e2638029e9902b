/*
 * Record of how many objects were scanned, plus scan start and end times kept as strings.
 */
namespace PelvaZo.Services.Dto
{
    public record SourceDetails
    {
        public int ObjectsScanned { get; set; }

        public string ScanStartTime { get; set; }

        public string ScanEndTime { get; set; }
    }
}
