/*
 * Record of global detection totals; two properties bind to JSON keys named in attributes, the
 * rest to their own names.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services
{
    public record GlobalOverviewData
    {
        [JsonPropertyName("Malicous_sites")]
        public ulong MaliciousSites { get; init; }
        [JsonPropertyName("Malware_and_pups")]
        public ulong MalwareAndPups { get; init; }
        public ulong Ransomware { get; init; }
        public ulong Exploits { get; init; }
        /// <summary>
        /// Taken as given rather than summed from the other fields.
        /// </summary>
        public ulong Total { get; init; }
    }
}
