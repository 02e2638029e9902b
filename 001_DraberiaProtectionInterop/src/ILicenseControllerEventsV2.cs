/*
 * Imports a dual COM dispatch interface whose one callback passes an HTTP status code and a BSTR
 * response body into .NET.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop;

[ComImport]
[Guid("6696D5DD-4143-482C-ABF4-3B215CF3DBFC")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
public interface ILicenseControllerEventsV2
{
    /// <summary>
    /// COM callers invoke this member through IDispatch using dispatch ID 1, so the ID must match
    /// theirs.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void KeyDetailsResponse([In] int httpStatus, [In][MarshalAs(UnmanagedType.BStr)] string responseBody);
}
