/*
 * Declares the dual COM interface through which managed code drives a native update controller:
 * Start hands it two paths, three controller objects and product identifiers, Update runs a check,
 * and the remaining methods query, install and finish packages. Each method carries a fixed
 * dispatch id for late-bound calls, while the declaration order sets the vtable slots used by
 * early-bound calls.
 */
namespace Draberia.Protection.Interop;
using System.Runtime.InteropServices;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("E4EA13DC-F9D2-4DB9-A19F-2B462FFC81F3")]
public interface IUpdateController
{
    [DispId(1)]
    void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
    [DispId(2)]
    void Stop();
    /// <summary>
    /// Each bool crosses as a COM VARIANT_BOOL by default, and the result comes back only through
    /// the out uint pStatus.
    /// </summary>
    [DispId(3)]
    void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);
    [DispId(7)]
    void GetUpdateDetails([In] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
    [DispId(8)]
    void InstallUpdate([In] _UpdatePackageType updatePkgType);
    [DispId(9)]
    void PrepareUpdate();
    [DispId(10)]
    void FinishUpdate();
    [DispId(11)]
    void UpdateComplete([In] _UpdatePackageType updatePkgType);
    [DispId(22)]
    void SetDBPublicationDate([In, MarshalAs(UnmanagedType.BStr)] string pubDate);
}
