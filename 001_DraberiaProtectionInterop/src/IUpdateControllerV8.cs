/*
 * Declares a .NET view of a native COM object so managed code can call it through either its
 * vtable or IDispatch, with no managed body for any member. The runtime builds the call proxy from
 * the attributes alone. The Guid is the interface id requested from the native object. Each
 * member's position fixes its vtable slot, and each DispId names it for late-bound calls. Strings
 * cross as BSTRs, and object parameters cross as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport means the type is only a contract: casting a COM object to it triggers
    /// QueryInterface with the Guid below. FDual exposes both vtable and IDispatch binding, so
    /// changing the Guid or the declaration order breaks every existing caller.
    /// </summary>
    [ComImport]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable))]
    [Guid("3A34647B-D9A8-40D9-B563-F9461E98030E")]
    public interface IUpdateControllerV8 : IUpdateControllerV7
    {
        /// <summary>
        /// Without PreserveSig the native HRESULT is hidden behind the void return, and a failure
        /// code surfaces as a thrown exception. The three controller arguments must be COM-callable
        /// objects implementing those interfaces, since they are passed as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop();

        /// <summary>
        /// In COM interop a bool defaults to VARIANT_BOOL, so these four flags cross as 2-byte
        /// values. pStatus is written by native code and is meaningful only when the call returns
        /// without throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);

        /// <summary>
        /// A get-only property occupies one propget slot; the DispId is repeated on the accessor so
        /// the vtable and IDispatch views agree.
        /// </summary>
        [DispId(4)]
        _UpdatePhase UpdatePhase { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        bool IsInstallerUpdatePending { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)]
        bool IsSdkControllerUpdatePending { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The marshaler turns each returned BSTR into a managed string and frees the native copy;
        /// a null BSTR arrives as null.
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

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void FinishUpdate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void UpdateComplete([In] _UpdatePackageType updatePkgType);

        /// <summary>
        /// A get/set property takes two consecutive vtable slots, getter first, both sharing DispId
        /// 12 as propget and propput.
        /// </summary>
        [DispId(12)]
        uint UpdateCheckInterval { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(13)]
        uint MaxIncrementalDBUpdates { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(14)]
        bool ForceFullDBUpdate { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(15)]
        string ProgramVersion { [return: MarshalAs(UnmanagedType.BStr)] [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(16)]
        string ControllersVersion { [return: MarshalAs(UnmanagedType.BStr)] [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(17)]
        string DBClsPkgVersion { [return: MarshalAs(UnmanagedType.BStr)] [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(18)]
        string DBVersion { [return: MarshalAs(UnmanagedType.BStr)] [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The getter yields a 64-bit integer, while the matching setter at DispId 22 is a method
        /// taking a string, so reads and writes use different representations.
        /// </summary>
        [DispId(19)]
        long DBPublicationDate { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(20)]
        bool AutoUpdateDbCls { [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(21)]
        bool AutoUpdateSdkCtlr { [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void SetDBPublicationDate([In][MarshalAs(UnmanagedType.BStr)] string pubDate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void PowerSuspendNotification();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        [DispId(26)]
        bool BetaChannelUpdates { [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void ReplaceUI([In] uint sessionId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void SetDORPending([In] bool vbDorIsPending);

        /// <summary>
        /// The SAFEARRAY of VT_I4 elements becomes an int[]; an empty SAFEARRAY gives a zero-length
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] GetMessageIDList();

        /// <summary>
        /// msgID has the same int type as the elements returned by GetMessageIDList. All ten out
        /// values are filled by native code and converted on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void GetMessageDetails([In] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void SetMinimumSupportedComponentPackageVersion([In][MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);

        [DispId(32)]
        string LastDbUpdateTimeStamp { [return: MarshalAs(UnmanagedType.BStr)] [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void SetPackageAging([In] _UpdatePackageType pkgType, [In] int minAge);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void SideLoadDatabase([In][MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);

        /// <summary>
        /// As the last member it holds the final vtable slot, so new members must follow it to
        /// leave every earlier slot unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void UpdateCompleteV2([In] _UpdatePackageType updatePkgType, [In] int resultCode, [In] int auxCode);
    }
}
