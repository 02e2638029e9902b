/*
 * Init-only record for one item restored in a mass unquarantine, with its client, detection result
 * and two error codes.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services
{
    public record MassUnquarantineItemRestoredDetails
    {
        public _ClientType ClientType { get; init; }

        public string? ClientID { get; init; }
        public _CCErrorCode ErrorCode { get; init; }
        public int WinErrorCode { get; init; }
        public string? DetectionResultsID { get; init; }
    }
}
