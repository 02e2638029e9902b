/*
 * Declares two COM interfaces through which managed code drives an unmanaged scan-parameters
 * object, by vtable or by IDispatch since both are marked dual. Casting a COM object to either
 * type makes the runtime ask it for that interface's GUID. Calls then marshal strings as BSTRs,
 * string lists as SAFEARRAYs of BSTR and bool values as VARIANT_BOOL. No member uses PreserveSig,
 * so a failing HRESULT from the object surfaces as a .NET exception, and the visible return value
 * is the callee's retval output.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the IID requested on cast and must match the server's. The four methods take
    /// vtable slots in declaration order after the IDispatch methods, so reordering them would
    /// route calls to the wrong native function.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("89AE2EF4-3346-47C7-9DCF-ED3264527FDE")]
    public interface IScanParameters
    {
        /// <summary>
        /// The path travels as a BSTR. What happens on a duplicate, unknown or empty path is
        /// decided by the unmanaged object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void AddCustomScanPath([In, MarshalAs(UnmanagedType.BStr)] string pPathToScan);
        /// <summary>
        /// Converts the object's SAFEARRAY of BSTR into a new managed string array on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetCustomScanPaths();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCustomScanPath([In, MarshalAs(UnmanagedType.BStr)] string pPathToScan);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void ClearCustomScanPaths();
    }

    /// <summary>
    /// Extends IScanParametersV9 under its own GUID. Managed COM interop lays out this interface's
    /// vtable only from the members declared here, so the path methods are redeclared. The full
    /// order, from AddCustomScanPath to DisableScanCompleteNotificationOnNoThreats, must mirror the
    /// native layout exactly.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("D51C573D-B305-4980-8DFF-076C1878CCFB")]
    public interface IScanParametersV10 : IScanParametersV9
    {
        /// <summary>
        /// These reuse DispIds 2 to 5 from IScanParameters, and late-bound callers address members
        /// by these ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void AddCustomScanPath([In, MarshalAs(UnmanagedType.BStr)] string pPathToScan);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetCustomScanPaths();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void RemoveCustomScanPath([In, MarshalAs(UnmanagedType.BStr)] string pPathToScan);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearCustomScanPaths();
        /// <summary>
        /// Each property has one DispId shared by getter and setter. IDispatch tells them apart by
        /// the property-get or property-put flag, while the vtable gives each accessor its own
        /// slot, getter first.
        /// </summary>
        [DispId(6)]
        bool AutoClean { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        [DispId(7)]
        bool AutoRestart { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(8)]
        bool ScanArchives { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
        [DispId(9)]
        bool ScanExtra { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
        [DispId(10)]
        bool ScanFileSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        [DispId(11)]
        bool ScanMemory { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        [DispId(12)]
        bool ScanRegistry { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }
        [DispId(13)]
        bool ScanRootkit { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }
        [DispId(14)]
        bool ScanStartup { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [param: In] set; }
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void AddClientMetadata([In, MarshalAs(UnmanagedType.BStr)] string pScheduleID, [In, MarshalAs(UnmanagedType.BStr)] string pScheduleTag, [In, MarshalAs(UnmanagedType.BStr)] string pJobID);
        /// <summary>
        /// DispId 0x12 is 18, right after AddClientMetadata's 17. The object allocates the three
        /// out BSTRs, and the marshaler copies each into a managed string and frees the native one,
        /// so a null BSTR arrives as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        void GetClientMetadata([MarshalAs(UnmanagedType.BStr)] out string ppScheduleID, [MarshalAs(UnmanagedType.BStr)] out string ppScheduleTag, [MarshalAs(UnmanagedType.BStr)] out string ppJobID);
        /// <summary>
        /// DispId 20 follows 18, and 0x25 to 0x2c are not declared, so each id must be kept as
        /// written rather than renumbered by position.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearExternalDetections();
        [DispId(0x15)]
        bool CheckForUpdates { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [param: In] set; }
        [DispId(0x16)]
        bool EnableShuriken { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In] set; }
        [DispId(0x17)]
        bool EnableShurikenAggressiveMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }
        [DispId(0x18)]
        bool DisableLinking { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [param: In] set; }
        /// <summary>
        /// The Ex methods sit at DispIds 0x19 to 0x1c (25 to 28) and take a pattern string. Their
        /// entries are read back through GetCustomScanPathsEx, not GetCustomScanPaths.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        void AddCustomScanPathEx([In, MarshalAs(UnmanagedType.BStr)] string pPathPattern);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)]
        string[] GetCustomScanPathsEx();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void RemoveCustomScanPathEx([In, MarshalAs(UnmanagedType.BStr)] string pPathPattern);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        void ClearCustomScanPathsEx();
        [DispId(0x1d)]
        bool AllowNetworkPaths { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] [param: In] set; }
        /// <summary>
        /// 30 is written in decimal and equals 0x1e, so it falls in sequence between 0x1d (29) and
        /// 0x1f (31).
        /// </summary>
        [DispId(30)]
        bool UseMinimalWhitelisting { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In] set; }
        [DispId(0x1f)]
        bool SendRawClassificationResults { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] [param: In] set; }
        [DispId(0x20)]
        bool DisableAggressiveModeTrigger { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] [param: In] set; }
        [DispId(0x21)]
        bool DisableWLCheck { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] [param: In] set; }
        [DispId(0x22)]
        bool EnableAME { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] [param: In] set; }
        [DispId(0x23)]
        bool EnableDDSIG { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] [param: In] set; }
        [DispId(0x24)]
        bool DisableIG { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] [param: In] set; }
        /// <summary>
        /// Marshals as an unsigned 32-bit integer, so callers can pass 0 to 4294967295. Any limit
        /// on the count is enforced by the object, not here.
        /// </summary>
        [DispId(0x2d)]
        uint ScanThreadCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] [param: In] set; }
        /// <summary>
        /// As the last member it holds this interface's final two vtable slots. New members go
        /// after it so earlier slots keep their positions.
        /// </summary>
        [DispId(0x2e)]
        bool DisableScanCompleteNotificationOnNoThreats { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] [param: In] set; }
    }
}
