// Stand-in for the maker's activation library (not served): the class ids of the services it connects to.
using Draberia.ProtectionService;

namespace Draberia.Interop.Activation;

public static class KnownGuid
{
    public static readonly Guid ValreTec = ProtectionServiceHost.ValreTecClassId;
}
