/*
 * Declares the next dual COM interface in the same chain, identical to IUpdateControllerV6 except
 * for one new member, SetPackageAging, placed after all the others. Managed code reaches the COM
 * object through this type the same way, with the runtime forwarding each call to a vtable slot
 * and late-bound clients using DispIds. Since only members declared here shape the vtable, the
 * inherited members are listed again in the same order as in IUpdateControllerV6; inserting or
 * moving any of them would shift the slot of every later method, including the new one. Attribute
 * order on a member does not matter, only member order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// A separate interface identifier from IUpdateControllerV6, so a cast to this type succeeds
    /// only on COM objects that answer QueryInterface for this GUID.
    /// </summary>
    [Guid("FA484BC6-E101-4A87-AAF3-B468B3F2C6BB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IUpdateControllerV7 : IUpdateControllerV6
    {
        /// <summary>
        /// Same signature as in IUpdateControllerV6; the controller objects go across as interface
        /// pointers and the strings as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop();

        /// <summary>
        /// Status is delivered through the out uint because the return value is the HRESULT, which
        /// the runtime turns into an exception on failure.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);

        [DispId(4)]
        _UpdatePhase UpdatePhase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        bool IsInstallerUpdatePending
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        bool IsSdkControllerUpdatePending
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// Pending state, file path and version come back together in one call; the BSTRs are
        /// copied into managed strings and freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void GetUpdateDetails([In] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void InstallUpdate([In] _UpdatePackageType updatePkgType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void PrepareUpdate();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FinishUpdate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void UpdateComplete([In] _UpdatePackageType updatePkgType);

        /// <summary>
        /// The getter and setter keep one DispId but take two consecutive vtable slots, getter
        /// first, as in IUpdateControllerV6.
        /// </summary>
        [DispId(12)]
        uint UpdateCheckInterval
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        [DispId(13)]
        uint MaxIncrementalDBUpdates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [DispId(13)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(14)]
        bool ForceFullDBUpdate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(14)]
            set;
        }

        [DispId(15)]
        string ProgramVersion
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(15)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16)]
        string ControllersVersion
        {
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(16)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(17)]
        string DBClsPkgVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(17)]
            get;
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Getter only; no setter slot is reserved.
        /// </summary>
        [DispId(18)]
        string DBVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(18)]
            get;
        }

        /// <summary>
        /// Returned as a raw 64-bit integer; SetDBPublicationDate takes the date as a string
        /// instead.
        /// </summary>
        [DispId(19)]
        long DBPublicationDate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
        }

        [DispId(20)]
        bool AutoUpdateDbCls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }

        [DispId(21)]
        bool AutoUpdateSdkCtlr
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(21)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void SetDBPublicationDate([In][MarshalAs(UnmanagedType.BStr)] string pubDate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void PowerSuspendNotification();

        /// <summary>
        /// The bool argument crosses as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        [DispId(26)]
        bool BetaChannelUpdates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceUI([In] uint sessionId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void SetDORPending([In] bool vbDorIsPending);

        /// <summary>
        /// The SAFEARRAY of VT_I4 arrives as a managed int[], whose elements have the same type as
        /// GetMessageDetails' msgID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] GetMessageIDList();

        /// <summary>
        /// All eleven outputs are written by position; the strings arrive as BSTRs that the
        /// marshaler converts and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void GetMessageDetails([In] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);

        /// <summary>
        /// Still in the slot it holds in IUpdateControllerV6, so clients built against either
        /// interface find it at the same vtable offset.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMinimumSupportedComponentPackageVersion([In][MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);

        /// <summary>
        /// The only member not declared in IUpdateControllerV6; it must stay last so every earlier
        /// slot keeps its position, and both arguments are passed by value, the enum as its
        /// underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void SetPackageAging([In] _UpdatePackageType pkgType, [In] int minAge);
    }
}
