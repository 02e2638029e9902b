/*
 * Declares a COM dual interface for the .NET runtime that extends IScanControllerV15. The runtime
 * supplies every member body and forwards each call through a runtime-callable wrapper to the COM
 * object, so no state is kept on the managed side and each property read or write is a round trip.
 * Early-bound calls go through the vtable, so the order in which members are declared here fixes
 * their slot numbers. Late-bound callers use IDispatch and find each member by its DispId. The
 * members carry start-up arguments, schedule and exclusion identifiers, an update timeout, and
 * boolean or 64-bit counter property values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// ComImport with this Guid turns a cast to the interface into a QueryInterface for that IID.
    /// FDual means the object answers both through IDispatch and through a vtable whose first slots
    /// are the IUnknown and IDispatch methods.
    /// </summary>
    [ComImport, Guid("56898B37-6187-4F81-B9C6-8DA97D31F396"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IScanControllerV16 : Draberia.Protection.Interop.IScanControllerV15
    {
        /// <summary>
        /// COM interop does not place a base interface's methods into a derived ComImport
        /// interface's vtable, so IScanControllerV15 members are declared again here with new, in
        /// the slot order the COM object expects. Moving, adding or removing a declaration shifts
        /// every later slot and sends early-bound calls to the wrong method. Each BStr argument is
        /// passed as a BSTR allocated for the call, and each controller argument is passed as a COM
        /// interface pointer.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Start([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, 
            [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, 
            [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, 
            [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, 
            [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, 
            [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, 
            [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, 
            [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        
        /// <summary>
        /// With a void return and default signature handling, the runtime checks the returned
        /// HRESULT, and a failure code surfaces as an exception rather than a return value.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void Stop();
        
        /// <summary>
        /// The SAFEARRAY of VT_UNKNOWN comes back as an object array whose elements wrap the
        /// returned IUnknown pointers, and those wrappers hold references on the COM objects until
        /// they are released or collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        new void GetActiveScanners([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UNKNOWN)] out object[] ppScanners);
        
        /// <summary>
        /// This method addresses a scheduled scan by a 32-bit position, while RemoveScheduledScanEx
        /// takes a string id instead. Any range check on index happens in the COM object, and a
        /// failing HRESULT is thrown as an exception.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void RemoveScheduledScan([In] int index);
        
        /// <summary>
        /// The count arrives through an out parameter rather than a return value, and a failed call
        /// throws before pNumScheduledScans can be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        new void GetNumScheduledScans(out int pNumScheduledScans);
        
        /// <summary>
        /// The exclusion is identified by a BSTR id rather than by a position.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void RemoveScanExclusion([In][MarshalAs(UnmanagedType.BStr)] string pid);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetNumScanExclusions(out int pNumScanExclusions);
        
        /// <summary>
        /// The COM method's final [out, retval] SAFEARRAY of BSTR is presented as the C# return
        /// value and converted into a managed string array.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        new string[] GetScanExclusionIDs();
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void ClearScanExclusions();
        
        /// <summary>
        /// Each property maps to a propget and a propput under one DispId, so it takes two vtable
        /// slots, get then set, in the order written. A bool crosses the boundary as a
        /// VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [DispId(22)]
        new bool AutoClean
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(23)]
        new bool ScanArchives
        {
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(23)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(24)]
        new bool ScanExtra
        {
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(24)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(25)]
        new bool ScanRootkit
        {
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(25)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// The counters are 64-bit unsigned on both sides. Because they have setters as well as
        /// getters, a caller can write a value into the COM object, not only read it.
        /// </summary>
        [DispId(28)]
        new ulong TotalScannedItems
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(29)]
        new ulong TotalThreatsDetected
        {
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// timeoutMs is passed unchanged as a signed 32-bit value, so what zero or a negative
        /// number means is decided by the COM object.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void PrepareUpdate([In] int timeoutMs);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(31)]
        new void FinishUpdate();
        
        /// <summary>
        /// The bool return stands for the COM [out, retval] VARIANT_BOOL. The HRESULT is still
        /// checked, so a failure throws instead of yielding false.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new bool IsRebootNeededForInit();
        
        /// <summary>
        /// Both DateTime outs are marshaled from the OLE Automation DATE type, so their precision
        /// and range follow that type rather than DateTime ticks. Both outs are filled by one call.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetLastScanTime(out DateTime pScanTime, out bool pScanRunBefore);
        
        /// <summary>
        /// The flag here is named for the negative case, pNoScanScheduled, while
        /// GetNextScheduledScanTimeEx names its flag for the positive case. Check which sense the
        /// COM object uses before swapping one call for the other.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void GetNextScheduledScanTime(out DateTime pNextScheduleTime, out bool pNoScanScheduled);
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void RemoveScheduledScanEx([In][MarshalAs(UnmanagedType.BStr)] string pid);
        
        /// <summary>
        /// This variant adds a third out flag, pOnReboot, to the outputs of
        /// GetNextScheduledScanTime, and its slot comes after RemoveScheduledScanEx.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(41)]
        new void GetNextScheduledScanTimeEx(out DateTime pNextScheduleTime, out bool pOnReboot, out bool pScanScheduled);
        
        [DispId(42)]
        new bool EnableShuriken
        {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// StartV2 takes the same arguments as Start plus a CloudController before the version
        /// string. The differing attribute order on some parameters ([MarshalAs, In] versus
        /// [In][MarshalAs]) has no effect on marshaling.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new void StartV2([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, 
            [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, 
            [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, 
            [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, 
            [MarshalAs(UnmanagedType.Interface), In] TelemetryController pTelemetryController, 
            [MarshalAs(UnmanagedType.Interface), In] UpdateController pUpdateController, 
            [MarshalAs(UnmanagedType.Interface), In] LicenseController pLicenseController, 
            [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, 
            [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion);
        
        /// <summary>
        /// PowerSuspendNotification, PowerResumeNotification and StartV3 are declared without new,
        /// so they hide no IScanControllerV15 member and take the slots that follow the redeclared
        /// ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(45)]
        void PowerSuspendNotification();
        
        /// <summary>
        /// wasPowerSuspendCalled reaches the COM object as a VARIANT_BOOL.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PowerResumeNotification([In] bool wasPowerSuspendCalled);
        
        /// <summary>
        /// StartV3 extends StartV2's list with product code and product build strings on either
        /// side of the version string, giving eleven parameters, all marshaled as in Start.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartV3([In][MarshalAs(UnmanagedType.BStr)] string pImplFolderPath, 
            [In][MarshalAs(UnmanagedType.BStr)] string pDataPath, 
            [In][MarshalAs(UnmanagedType.Interface)] LogController pLogController, 
            [In][MarshalAs(UnmanagedType.Interface)] CleanController pCleanController, 
            [In][MarshalAs(UnmanagedType.Interface)] TelemetryController pTelemetryController, 
            [In][MarshalAs(UnmanagedType.Interface)] UpdateController pUpdateController, 
            [In][MarshalAs(UnmanagedType.Interface)] LicenseController pLicenseController, 
            [In][MarshalAs(UnmanagedType.Interface)] CloudController pCloudController, 
            [In][MarshalAs(UnmanagedType.BStr)] string pProductCode, 
            [In][MarshalAs(UnmanagedType.BStr)] string pProductVersion, 
            [In][MarshalAs(UnmanagedType.BStr)] string pProductBuild);
        
        /// <summary>
        /// TotalPUPsDetected and TotalPUMsDetected are further 64-bit unsigned counters, each with
        /// the same get-then-set slot pair as TotalScannedItems.
        /// </summary>
        [DispId(49)]
        ulong TotalPUPsDetected
        {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(50)]
        ulong TotalPUMsDetected
        {
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(50)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// This is a VARIANT_BOOL switch whose getter and setter share DispId 51 and fill two
        /// consecutive vtable slots.
        /// </summary>
        [DispId(51)]
        bool CheckForUpdatesBeforeScans
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// GameModeEntered and GameModeExited take no arguments and report only through their
        /// HRESULT, so a failure shows up as an exception.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GameModeEntered();
        
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GameModeExited();
        
        /// <summary>
        /// From here the boolean switches repeat one pattern: a DispId shared by get and set, a
        /// VARIANT_BOOL value, and two vtable slots in declaration order.
        /// </summary>
        [DispId(54)]
        bool EnableShurikenAggressiveMode
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(55)]
        bool DisableLinking
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(56)]
        bool AllowNetworkPaths
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(57)]
        bool UseMinimalWhitelisting
        {
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(58)]
        bool EnableAME
        {
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(59)]
        bool EnableDDSIG
        {
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(60)]
        bool DisableIG
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// This member is redeclared with new but sits between properties that are not, so its slot
        /// falls exactly at this point in the vtable. Moving it next to the other new members would
        /// shift it and every following slot. The returned SAFEARRAY of BSTR becomes a managed
        /// string array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)]
        new string[] GetScheduledScanIDsV4();
        
        /// <summary>
        /// The MethodImpl and DispId attributes on these accessors are listed in a different order
        /// from earlier ones, which changes neither marshaling nor slot placement.
        /// </summary>
        [DispId(65)]
        bool EnableLASCache
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(65)]
            [param: In]
            set;
        }
        
        [DispId(66)]
        bool EnableDDSIGMalformedDetections
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(66)]
            get;
            [DispId(66)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(67)]
        bool EnableDDSIGAggressiveMode
        {
            [DispId(67)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(67)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        [DispId(68)]
        bool EnableDDSGoodwareClassifications
        {
            [DispId(68)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(68)]
            [param: In]
            set;
        }
        
        [DispId(69)]
        bool EnableIGFiltersOverride
        {
            [DispId(69)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(69)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// EnhanceShurikenAnomalyDetection is the last declaration and therefore the last slot
        /// pair. A member that the COM interface adds after it belongs below it, not between
        /// existing declarations.
        /// </summary>
        [DispId(70)]
        bool EnhanceShurikenAnomalyDetection
        {
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }
}
