/*
 * Extends the update controller interface with one operation, SetDORPending, and repeats every
 * IUpdateControllerV4 member so that this interface's own vtable reproduces the complete native
 * layout. Casting an object to this type queries it for the GUID below. A native object that
 * implements only the older interface therefore fails the cast with InvalidCastException, although
 * it may still work through IUpdateControllerV4.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This GUID differs from IUpdateControllerV4's. Both interfaces declare the same dispatch IDs
    /// 1 through 0x1b for the same member names, so only vtable-bound callers depend on which of
    /// the two types they hold.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible), Guid("79CAE9D0-99AA-4FEB-B6B1-1AC1A2D8F874")]
    public interface IUpdateControllerV5 : IUpdateControllerV4
    {
        /// <summary>
        /// Start through ReplaceUI must match IUpdateControllerV4 in signature, marshalling
        /// attributes and order. Any difference compiles without error but changes how arguments
        /// are laid out for the native slot. For example, dropping MarshalAs(UnmanagedType.BStr)
        /// from a string parameter does this.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Start([In, MarshalAs(UnmanagedType.BStr)] string pImplDLLPath, [In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.Interface)] LogController pLogController, [In, MarshalAs(UnmanagedType.Interface)] PoliciesController pPoliciesController, [In, MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, [In, MarshalAs(UnmanagedType.BStr)] string pProductCode, [In, MarshalAs(UnmanagedType.BStr)] string pProductVersion, [In, MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void Stop();
        /// <summary>
        /// This redeclaration hides the base member. A call through an IUpdateControllerV5
        /// reference uses this interface's slot, while a call through an IUpdateControllerV4
        /// reference uses that interface's pointer and slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void Update([In] bool chkInstaller, [In] bool chkSdkCtlr, [In] bool chkDbClsEng, [In] bool autoApply, out uint pStatus);
        
        [DispId(4)]
        _UpdatePhase UpdatePhase { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; }
        [DispId(5)]
        bool IsInstallerUpdatePending { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        [DispId(6)]
        bool IsSdkControllerUpdatePending { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        
        /// <summary>
        /// If the native side returns a null BSTR for filePath or pNewVersion, the marshaler yields
        /// a null managed string, so callers should check before using either value.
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
        /// Setters carry [param: In], so the value only flows to the native object. The interface
        /// keeps no managed copy, so a later get reads whatever the native side now holds.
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
        [DispId(0x12)]
        string DBVersion { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x13)]
        long DBPublicationDate { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)] get; }
        [DispId(20)]
        bool AutoUpdateDbCls { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [param: In] set; }
        [DispId(0x15)]
        bool AutoUpdateSdkCtlr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)] [param: In] set; }
        
        /// <summary>
        /// pubDate crosses as a BSTR. Nothing in this declaration states which text format the
        /// native side accepts or how the value relates to the 64-bit DBPublicationDate getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        void SetDBPublicationDate([In, MarshalAs(UnmanagedType.BStr)] string pubDate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        void HasCheckedForDbUpdate(out bool pHasCheckedForDbUpdate);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        void PowerSuspendNotification();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        /// <summary>
        /// BetaChannelUpdates takes two slots, getter then setter, directly before ReplaceUI.
        /// Reordering its accessors swaps which native slot each one calls.
        /// </summary>
        [DispId(0x1a)]
        bool BetaChannelUpdates { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        void ReplaceUI([In] uint sessionId);
        /// <summary>
        /// SetDORPending is the only member that IUpdateControllerV4 does not declare. Its slot
        /// follows ReplaceUI's, and DispId 0x1c continues the dispatch numbering after 0x1b. The
        /// flag crosses as a VARIANT_BOOL like the other bool parameters. Any interface derived
        /// from this one would have to repeat this member in place and add its own members after
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        void SetDORPending([In] bool vbDorIsPending);
    }
}
