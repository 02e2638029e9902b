/*
 * Lets .NET code call an unmanaged update controller through a COM dual interface, either by
 * vtable slot or by dispatch ID. The runtime supplies every method body and marshals strings as
 * BSTRs and controller objects as interface pointers. Deriving from IUpdateControllerV3 lets a
 * reference be used where that type is expected. The runtime still builds this interface's slots
 * only from the members declared here, which is why they are listed in full and in a fixed order.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The runtime passes this GUID to QueryInterface when an object is cast to this type, so it
    /// must match the native definition exactly. FDual makes every member callable through its
    /// vtable slot after IDispatch's and through IDispatch::Invoke using the DispId values.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), Guid("A2D4A69C-14CA-4825-9376-5B4215AF5C5E")]
    public interface IUpdateControllerV4 : IUpdateControllerV3
    {
        /// <summary>
        /// Declaration order sets the vtable slot. Moving, inserting or removing any member, even
        /// one repeated from a base interface, shifts every later slot, and calls then land on the
        /// wrong native method. InternalCall with MethodCodeType.Runtime means the runtime
        /// generates the call, so there is no managed body. For the call's duration the five
        /// strings travel as marshaler-allocated BSTRs and the three controllers as interface
        /// pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop();
        /// <summary>
        /// Each bool is passed as a VARIANT_BOOL, the COM interop default for bool. The native side
        /// writes pStatus as a raw unsigned value, and no managed mapping is applied to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);
        
        /// <summary>
        /// A read-only property takes one slot. A property with both accessors, such as
        /// UpdateCheckInterval, takes two consecutive slots in the order written here, getter
        /// first.
        /// </summary>
        [DispId(4)]
        _UpdatePhase UpdatePhase { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }
        [DispId(5)]
        bool IsInstallerUpdatePending { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        [DispId(6)]
        bool IsSdkControllerUpdatePending { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        
        /// <summary>
        /// The native call fills all three out values. The marshaler turns each returned BSTR into
        /// a managed string and frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void GetUpdateDetails([In] _UpdatePackageType updPkgType, out bool pUpdatePending, [MarshalAs(UnmanagedType.BStr)] out string filePath, [MarshalAs(UnmanagedType.BStr)] out string pNewVersion);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        void InstallUpdate([In] _UpdatePackageType updatePkgType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void PrepareUpdate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void FinishUpdate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void UpdateComplete([In] _UpdatePackageType updatePkgType);
        
        /// <summary>
        /// The getter and setter share DispId 12 because dispatch tells them apart by the
        /// property-get and property-put invoke flags, not by ID.
        /// </summary>
        [DispId(12)]
        uint UpdateCheckInterval { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)] [param: In] set; }
        [DispId(13)]
        uint MaxIncrementalDBUpdates { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)] [param: In] set; }
        [DispId(14)]
        bool ForceFullDBUpdate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)] [param: In] set; }
        [DispId(15)]
        string ProgramVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x10)]
        string ControllersVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        [DispId(0x11)]
        string DBClsPkgVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
        /// <summary>
        /// DBVersion and DBPublicationDate have no setter. The date is read back as a 64-bit
        /// integer even though SetDBPublicationDate takes a string, and this declaration does not
        /// define how either is encoded.
        /// </summary>
        [DispId(0x12)]
        string DBVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x13)]
        long DBPublicationDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] get; }
        /// <summary>
        /// DispId(20) equals 0x14 and continues the sequence after 0x13, so mixing decimal and hex
        /// has no effect on dispatch.
        /// </summary>
        [DispId(20)]
        bool AutoUpdateDbCls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [param: In] set; }
        [DispId(0x15)]
        bool AutoUpdateSdkCtlr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [param: In] set; }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void SetDBPublicationDate([In, MarshalAs(UnmanagedType.BStr)] string pubDate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        void PowerSuspendNotification();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        [DispId(0x1a)]
        bool BetaChannelUpdates { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] [param: In] set; }
        /// <summary>
        /// ReplaceUI fills the last slot of this interface. IUpdateControllerV5 repeats every
        /// member above in this order and appends after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        void ReplaceUI([In] uint sessionId);
    }
}
