/*
 * Declares a dual dispatch interface of callbacks about update activity: configuration changes,
 * progress per package and phase, controller state, and the outcome of availability checks,
 * downloads and installs. Its dispatch ids run 1 to 6 in declaration order.
 */
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop;

[ComImport]
[Guid("C0D8223D-D594-4147-BAD8-1E2B54ED1990")]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface IUpdateControllerEvents
{
    [DispId(1)]
    void ConfigurationChanged([In] _UpdateConfigOptions option, [MarshalAs(UnmanagedType.Struct), In] object value);
    [DispId(2)]
    void UpdateProgress([In] _UpdatePackageType updPkgType, [In] _UpdatePhase phase, [In] int stage, [In] int stageCount, [In] int errorCode);
    [DispId(3)]
    void ControllerState([In] _UpdateControllerState state);
    [DispId(4)]
    void UpdateAvailable([In] _UpdatePackageType updPkgType, [In] bool pUpdateAvailable, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion);
    [DispId(5)]
    void UpdateDownloaded([In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] _UpdatePackageType updPkgType, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion, [In] bool downloadSuccessful);
    [DispId(6)]
    void UpdateApplied([In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] _UpdatePackageType updPkgType, [In, MarshalAs(UnmanagedType.BStr)] string pNewVersion, [In] bool successful);
}
