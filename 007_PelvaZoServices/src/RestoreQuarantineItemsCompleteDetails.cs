/*
 * Record of public fields for a finished quarantine restore, with the client, both error codes and
 * the number of items restored.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services
{
    public record RestoreQuarantineItemsCompleteDetails
    {
        public _ClientType ClientType;
        public string? ClientID;
        public _CCErrorCode ErrorCode;
        public int WinErrorCode;
        public int ItemsRestoredCount;
    }
}
