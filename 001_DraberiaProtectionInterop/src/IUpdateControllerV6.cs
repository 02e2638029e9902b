/*
 * Declares the managed view of a dual COM interface so .NET code can call an update controller
 * that is implemented outside the runtime. No member has a managed body; the runtime forwards each
 * call to the COM object through its vtable, and late-bound clients reach the same members through
 * IDispatch by the DispId numbers. Strings cross as BSTRs, the message list as a SAFEARRAY, and a
 * failing HRESULT comes back to the caller as an exception instead of a return value. The
 * interface extends IUpdateControllerV5, yet lists its full member set, because a ComImport
 * interface's vtable is built only from the members it declares itself, in declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The runtime passes this GUID to QueryInterface when a COM object is cast to this type, so a
    /// wrong value makes the cast throw InvalidCastException; the flags mark the interface as dual
    /// and dispatchable with a fixed member set.
    /// </summary>
    [Guid("17A7CC72-3288-442A-ABE8-F8E049B3BE83")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IUpdateControllerV6 : IUpdateControllerV5
    {
        /// <summary>
        /// The first slot after the IDispatch methods; the three controller arguments go across as
        /// COM interface pointers and the five strings as BSTRs, so argument order and types must
        /// match the native signature exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In][MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Stop();

        /// <summary>
        /// The HRESULT return is used by the runtime for error reporting, so the status comes back
        /// through the out pStatus; the four flags are marshaled as VARIANT_BOOL, the default for
        /// bool on COM interfaces.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);

        /// <summary>
        /// Read-only from managed code: only a getter occupies a vtable slot, and the enum value
        /// crosses as its underlying integer.
        /// </summary>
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
        /// All three results are out parameters; each returned BSTR is copied into a managed string
        /// and the native buffer is freed by the marshaler.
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

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateComplete([In] _UpdatePackageType updatePkgType);

        /// <summary>
        /// Get and set share DispId 12, which IDispatch tells apart by invoke flags, but in the
        /// vtable they are two slots, getter first, so swapping the accessors shifts every later
        /// member.
        /// </summary>
        [DispId(12)]
        uint UpdateCheckInterval
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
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
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(14)]
        bool ForceFullDBUpdate
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        [DispId(15)]
        string ProgramVersion
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16)]
        string ControllersVersion
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(17)]
        string DBClsPkgVersion
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter only, so a new value cannot be written through this property.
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
        /// A 64-bit integer with no conversion on the managed side; whatever encoding the COM
        /// object uses reaches the caller unchanged.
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
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The date is sent as BSTR text, while DBPublicationDate reads back a 64-bit integer, so
        /// any translation between the two forms happens on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void SetDBPublicationDate([In][MarshalAs(UnmanagedType.BStr)] string pubDate);

        /// <summary>
        /// The flag is returned through an out parameter rather than as a return value, matching
        /// the native signature.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void PowerSuspendNotification();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        [DispId(26)]
        bool BetaChannelUpdates
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void ReplaceUI([In] uint sessionId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void SetDORPending([In] bool vbDorIsPending);

        /// <summary>
        /// The SAFEARRAY of VT_I4 is converted to a new int[]; its element type matches the msgID
        /// argument of GetMessageDetails.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] GetMessageIDList();

        /// <summary>
        /// Eleven out values are filled by position, so reordering or retyping any of them misreads
        /// the data the COM object writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void GetMessageDetails([In] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);

        /// <summary>
        /// The last slot of this interface; IUpdateControllerV7 repeats all of these members in
        /// this order before adding its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        void SetMinimumSupportedComponentPackageVersion([In][MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);
    }
}
