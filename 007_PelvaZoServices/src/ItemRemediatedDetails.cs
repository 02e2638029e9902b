/*
 * Record of public mutable fields naming the client, detection results and trace for a remediated
 * item.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services
{
    public record ItemRemediatedDetails
    {
        public _ClientType ClientType;

        public string? ClientID;
        public string? DetectionResultsPath;
        public string? DetectionResultsID;
        public string? TraceID;
    }
}
