/*
 * Declares an earlier and smaller scan-parameter COM interface that covers a list of plain custom
 * scan paths, nine boolean scan switches, and client metadata. Its fifteen members have the same
 * order, DispIds and signatures as the first fifteen members of IScanParametersV11. Calls are
 * forwarded to the COM object in the same way, and strings and arrays are marshaled in the same
 * way.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// The GUID is the identity requested through QueryInterface, so an object may support this
    /// interface without supporting IScanParametersV11, or the reverse.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("1861D707-8D71-497D-8145-62D5CBF4222F")]
    public interface IScanParametersV2 : IScanParameters
    {
        /// <summary>
        /// This first declared member occupies the first vtable slot after IDispatch's. Members of
        /// IScanParameters are not part of this layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddCustomScanPath([In][MarshalAs(UnmanagedType.BStr)] string pPathToScan);

        /// <summary>
        /// The returned string[] is a managed copy of the native SAFEARRAY.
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
        /// Passes the three strings as BSTRs in the order schedule ID, schedule tag, job ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void AddClientMetadata([In][MarshalAs(UnmanagedType.BStr)] string pScheduleID, [In][MarshalAs(UnmanagedType.BStr)] string pScheduleTag, [In][MarshalAs(UnmanagedType.BStr)] string pJobID);

        /// <summary>
        /// The values come back in the same order through out parameters that the marshaler fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void GetClientMetadata([MarshalAs(UnmanagedType.BStr)] [Out] out string ppScheduleID, [MarshalAs(UnmanagedType.BStr)] [Out] out string ppScheduleTag, [MarshalAs(UnmanagedType.BStr)] [Out] out string ppJobID);
    }
}
