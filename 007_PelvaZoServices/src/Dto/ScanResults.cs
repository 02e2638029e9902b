/*
 * Record pairing a count of detected threats with the scan's source details.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Dto
{
    public record ScanResults
    {
        public int ThreatsDetected { get; set; }
        
        public SourceDetails SourceDetails { get; set; }
    }
}
