/*
 * Declares a two-method dual dispatch interface for closing the UI or restarting it in a given
 * session id.
 */
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("D2D1C2BC-3427-478E-A903-ADFBCF5711CD")]
public interface IUpdateControllerEventsV2
{
    [DispId(1)]
    void ShutdownUI();
    [DispId(2)]
    void RestartUI([In] uint sessionId);
}
