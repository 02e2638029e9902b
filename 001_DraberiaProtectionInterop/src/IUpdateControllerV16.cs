/*
 * Declares the managed view of a dual COM interface for an update controller, so .NET code can
 * call a native object through either its vtable or IDispatch. Every method and accessor carries a
 * DispId for late-bound calls, and the InternalCall marker leaves each body to the runtime's COM
 * stub, which marshals strings as BSTRs and raises a failing HRESULT as an exception. Members
 * marked new redeclare IUpdateControllerV15 members so their slots appear in this interface's own
 * layout, followed by the added members. Because the runtime maps declaration order to vtable
 * slots, reordering, inserting or removing any member shifts every later call onto the wrong
 * native function.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport plus the Guid make a cast to this interface a QueryInterface for that IID on the
    /// native object, and FDual with FDispatchable declares it derives from IDispatch while still
    /// exposing early-bound slots.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("AECF19A2-3EEE-40D9-910A-4B3448AEB407")]
    public interface IUpdateControllerV16 : IUpdateControllerV15
    {
        /// <summary>
        /// All eight arguments are inputs only: the three controllers go across as COM interface
        /// pointers and the five strings as BSTRs.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Start([In] [MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In] [MarshalAs(UnmanagedType.BStr)] string pDataPath, [In] [MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In] [MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In] [MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In] [MarshalAs(UnmanagedType.BStr)] string pProductCode, [In] [MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In] [MarshalAs(UnmanagedType.BStr)] string pProductBuild);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Stop();

        /// <summary>
        /// No PreserveSig is set, so the native HRESULT never reaches the caller as a value and a
        /// failure surfaces as an exception; pStatus is a separate out value that is only
        /// meaningful when the call returns normally.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);

        /// <summary>
        /// Only a getter is declared, so this property takes one vtable slot; adding a setter would
        /// add a slot and move every member declared after it.
        /// </summary>
        [DispId(4)]
        _UpdatePhase UpdatePhase
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        bool IsInstallerUpdatePending
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        bool IsSdkControllerUpdatePending
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// One call selects a package by updPkgType and fills all three outputs, so the caller gets
        /// the pending flag, path and version together.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetUpdateDetails([In] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void InstallUpdate([In] _UpdatePackageType updatePkgType);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void PrepareUpdate();

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void FinishUpdate();

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void UpdateComplete([In] _UpdatePackageType updatePkgType);

        /// <summary>
        /// The getter and setter occupy two consecutive slots but share DispId 12, which IDispatch
        /// tells apart by invoke kind (property get versus put).
        /// </summary>
        [DispId(12)]
        uint UpdateCheckInterval
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(13)]
        uint MaxIncrementalDBUpdates
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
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
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Strings cross as BSTRs both ways: the marshaler converts the returned BSTR to a managed
        /// string, and the setter passes its value in as a BSTR.
        /// </summary>
        [DispId(15)]
        string ProgramVersion
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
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
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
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

        [DispId(18)]
        string DBVersion
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// This getter returns a 64-bit integer, while the publication date is set through
        /// SetDBPublicationDate below, which takes a string instead.
        /// </summary>
        [DispId(19)]
        long DBPublicationDate
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(20)]
        bool AutoUpdateDbCls
        {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(21)]
        bool AutoUpdateSdkCtlr
        {
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(21)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Plain method rather than a property setter, so it has its own DispId and slot and is not
        /// paired with DBPublicationDate's getter.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDBPublicationDate([In] [MarshalAs(UnmanagedType.BStr)] string pubDate);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PowerSuspendNotification();

        /// <summary>
        /// bool parameters in this COM interface use the runtime's default COM marshalling for
        /// bool, which is VARIANT_BOOL.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);

        [DispId(26)]
        bool BetaChannelUpdates
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceUI([In] uint sessionId);

        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDORPending([In] bool vbDorIsPending);

        /// <summary>
        /// The native result is a SAFEARRAY of VT_I4 elements, which the marshaler turns into an
        /// int[]; its element type matches the int msgID accepted by GetMessageDetails.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)]
        int[] GetMessageIDList();

        /// <summary>
        /// A single call returns eleven out values for one msgID, mixing signed, unsigned, bool and
        /// BSTR fields.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMessageDetails([In] int msgID, out int target_id, [MarshalAs(UnmanagedType.BStr)] out string content_type, [MarshalAs(UnmanagedType.BStr)] out string download_url, out int cohort_id, [MarshalAs(UnmanagedType.BStr)] out string start_date, [MarshalAs(UnmanagedType.BStr)] out string end_date, out uint display_time, out uint frequency, out uint display_count, out bool allow_user_suppression);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMinimumSupportedComponentPackageVersion([In] [MarshalAs(UnmanagedType.BStr)] string pMinSupportedCUVersion);

        [DispId(32)]
        string LastDbUpdateTimeStamp
        {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// minAge is a signed 32-bit int, so negative values can be passed through unchanged.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPackageAging([In] _UpdatePackageType pkgType, [In] int minAge);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SideLoadDatabase([In] [MarshalAs(UnmanagedType.BStr)] string pDBPackageFilePath);

        /// <summary>
        /// Same package-type argument as UpdateComplete, plus two signed int codes passed alongside
        /// it.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateCompleteV2([In] _UpdatePackageType updatePkgType, [In] int resultCode, [In] int auxCode);

        /// <summary>
        /// EnableGameMode and DisableGameMode below take no arguments and return nothing, so only a
        /// failing HRESULT, raised as an exception, reports a problem.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnableGameMode();

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DisableGameMode();

        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIrisData();

        [DispId(39)]
        bool UseStaging
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(40)]
        string Channel
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScanStarted();

        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScanEnded();

        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DownloadIrisFile([In] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);

        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveIrisFile([In] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);

        /// <summary>
        /// The bool return value maps to the method's final out, retval parameter, because the
        /// signature is not preserved.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool DoesIrisFileExist([In] [MarshalAs(UnmanagedType.BStr)] string pIrisURL);

        [DispId(46)]
        bool BetaDbUpdates
        {
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(46)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(47)]
        bool LegacyDBMode
        {
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same shape as Update: three check flags, then a fourth bool, then pStatus as an out
        /// value; only the fourth flag's name differs.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckForUpdatesV2([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool bypassMetering, out uint pStatus);
    }
}
