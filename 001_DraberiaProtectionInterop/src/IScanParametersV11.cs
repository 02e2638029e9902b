/*
 * Declares a dual COM interface that lets managed code read and set scan options on a COM object
 * outside .NET: plain custom scan paths, path patterns, boolean switches, client metadata strings
 * and a thread count. Every member is marked InternalCall, so the runtime forwards each call to
 * the COM object instead of running managed code. Strings cross the boundary as BSTRs, and lists
 * come back as SAFEARRAYs of BSTR, which are converted to string[]. A cast to this interface fails
 * with an InvalidCastException if the object does not expose the GUID below.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats the interface as dual and lays
    /// out vtable slots after IDispatch's, in the order members are declared here. Members
    /// inherited from IScanParametersV10 are not placed into that layout, so every member used
    /// through this interface must be declared here in native slot order. Reordering, inserting or
    /// removing a member shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport]
    [Guid("748A86D4-7EDF-41EF-A1EF-9582643B1C9F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IScanParametersV11 : IScanParametersV10
    {
        /// <summary>
        /// The path is passed as a BSTR. How duplicates or invalid paths are handled is decided
        /// natively, and a failing HRESULT is thrown as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddCustomScanPath([In][MarshalAs(UnmanagedType.BStr)] string pPathToScan);

        /// <summary>
        /// The marshaler copies the returned SAFEARRAY into a new string[], so editing that array
        /// leaves the native list unchanged. Use the Add, Remove and Clear methods to change the
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetCustomScanPaths();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RemoveCustomScanPath([In][MarshalAs(UnmanagedType.BStr)] string pPathToScan);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ClearCustomScanPaths();

        /// <summary>
        /// Each property's getter and setter share one DispId, forming a dispatch get/put pair, and
        /// the setter's value travels in one direction only.
        /// </summary>
        [DispId(6)]
        bool AutoClean {[MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] set; }

        [DispId(7)]
        bool AutoRestart {[MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] set; }

        [DispId(8)]
        bool ScanArchives {[MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] set; }

        [DispId(9)]
        bool ScanExtra {[MethodImpl(MethodImplOptions.InternalCall)][DispId(9)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(9)] set; }

        [DispId(10)]
        bool ScanFileSystem {[MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] set; }

        [DispId(11)]
        bool ScanMemory {[MethodImpl(MethodImplOptions.InternalCall)][DispId(11)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)] set; }

        [DispId(12)]
        bool ScanRegistry {[MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] set; }

        [DispId(13)]
        bool ScanRootkit {[MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] set; }

        [DispId(14)]
        bool ScanStartup {[MethodImpl(MethodImplOptions.InternalCall)][DispId(14)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)] set; }

        /// <summary>
        /// Stores three strings on the object in one call. GetClientMetadata below returns them
        /// through separate out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void AddClientMetadata([In][MarshalAs(UnmanagedType.BStr)] string pScheduleID, [In][MarshalAs(UnmanagedType.BStr)] string pScheduleTag, [In][MarshalAs(UnmanagedType.BStr)] string pJobID);

        /// <summary>
        /// Each out BSTR is converted into a managed string by the marshaler, and a null BSTR comes
        /// back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void GetClientMetadata([MarshalAs(UnmanagedType.BStr)] [Out] out string ppScheduleID, [MarshalAs(UnmanagedType.BStr)] [Out] out string ppScheduleTag, [MarshalAs(UnmanagedType.BStr)] [Out] out string ppJobID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void ClearExternalDetections();

        [DispId(21)]
        bool CheckForUpdates {[MethodImpl(MethodImplOptions.InternalCall)][DispId(21)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)] set; }

        [DispId(22)]
        bool EnableShuriken {[MethodImpl(MethodImplOptions.InternalCall)][DispId(22)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(22)] set; }

        [DispId(23)]
        bool EnableShurikenAggressiveMode {[MethodImpl(MethodImplOptions.InternalCall)][DispId(23)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(23)] set; }

        [DispId(24)]
        bool DisableLinking {[MethodImpl(MethodImplOptions.InternalCall)][DispId(24)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)] set; }

        /// <summary>
        /// The Ex methods take a pattern rather than a plain path and use their own DispIds, 25 to
        /// 28. The plain path list under DispIds 2 to 5 is managed by different methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void AddCustomScanPathEx([In][MarshalAs(UnmanagedType.BStr)] string pPathPattern);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetCustomScanPathsEx();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void RemoveCustomScanPathEx([In][MarshalAs(UnmanagedType.BStr)] string pPathPattern);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void ClearCustomScanPathsEx();

        [DispId(29)]
        bool AllowNetworkPaths {[MethodImpl(MethodImplOptions.InternalCall)][DispId(29)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(29)] set; }

        [DispId(30)]
        bool UseMinimalWhitelisting {[MethodImpl(MethodImplOptions.InternalCall)][DispId(30)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(30)] set; }

        [DispId(31)]
        bool SendRawClassificationResults {[MethodImpl(MethodImplOptions.InternalCall)][DispId(31)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(31)] set; }

        [DispId(32)]
        bool DisableAggressiveModeTrigger {[MethodImpl(MethodImplOptions.InternalCall)][DispId(32)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(32)] set; }

        [DispId(33)]
        bool DisableWLCheck {[MethodImpl(MethodImplOptions.InternalCall)][DispId(33)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(33)] set; }

        [DispId(34)]
        bool EnableAME {[MethodImpl(MethodImplOptions.InternalCall)][DispId(34)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(34)] set; }

        [DispId(35)]
        bool EnableDDSIG {[MethodImpl(MethodImplOptions.InternalCall)][DispId(35)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(35)] set; }

        [DispId(36)]
        bool DisableIG {[MethodImpl(MethodImplOptions.InternalCall)][DispId(36)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(36)] set; }

        /// <summary>
        /// This is the only non-boolean property. It is marshaled as an unsigned 32-bit value, so
        /// negative counts cannot be expressed, and the object decides what zero means.
        /// </summary>
        [DispId(45)]
        uint ScanThreadCount {[MethodImpl(MethodImplOptions.InternalCall)][DispId(45)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(45)] set; }

        /// <summary>
        /// This is the last declared slot, so any new member must be added after it to keep earlier
        /// slots in place.
        /// </summary>
        [DispId(46)]
        bool DisableScanCompleteNotificationOnNoThreats {[MethodImpl(MethodImplOptions.InternalCall)][DispId(46)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)][DispId(46)] set; }
    }
}
