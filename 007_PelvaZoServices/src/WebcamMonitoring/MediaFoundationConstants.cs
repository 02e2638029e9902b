/*
 * Collects what is needed to call Media Foundation without static imports: DLL and export names,
 * COM interface identifiers, attribute GUIDs for choosing video capture sources, and StdCall
 * delegate types that match the exported functions. In Media Foundation the startup export is
 * called before the other functions and is balanced by shutdown.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace PelvaZo.Services.WebcamMonitoring;

internal class MediaFoundationConstants
{
    /// <summary>
    /// Mfplat.dll exports startup, shutdown and attribute creation, Mf.dll exports device
    /// enumeration, and Mfsensorgroup.dll exports the sensor activity monitor.
    /// </summary>
    public const string PlatDll = "Mfplat.dll";
    public const string SensorGroupDll = "Mfsensorgroup.dll";
    public const string MfDll = "Mf.dll";

    /// <summary>
    /// Export names must match the native symbols exactly, including case, because lookup by name
    /// is case-sensitive.
    /// </summary>
    public const string Startup = "MFStartup";
    public const string Shutdown = "MFShutdown";
    public const string CreateAttributes = "MFCreateAttributes";
    public const string EnumDeviceSources = "MFEnumDeviceSources";
    public const string CreateSensorActivityMonitor = "MFCreateSensorActivityMonitor";

    /// <summary>
    /// Kept as const strings rather than Guid values, so they can appear as attribute arguments
    /// such as GuidAttribute, which accept only compile-time constants.
    /// </summary>
    public const string IMfSensorActivitiesReportCallbackGuid = "DE5072EE-DBE3-46DC-8A87-B6F631194751";
    public const string IMfSensorActivitiesReportGuid = "683F7A5E-4A19-43CD-B1A9-DBF4AB3F7777";
    public const string IMfSensorActivityReportGuid = "3E8C4BE1-A8C2-4528-90DE-2851BDE5FEAD";
    public const string IMfSensorProcessActivityGuid = "39DC7F4A-B141-4719-813C-A7F46162A2B8";
    public const string IMfSensorActivityMonitorGuid = "D0CEF145-B3F4-4340-A2E5-7A5080CA05CB";
    public const string IMFAttributesGuid = "2CD2D921-C447-44A7-A13C-4ADABFC247E3";
    public const string IMFActivateGuid = "7FEE9E9A-4A89-47A6-899C-B6A53A70FB67";


    /// <summary>
    /// S_OK is the zero HRESULT the delegates return on success; any other return value means the
    /// call failed.
    /// </summary>
    public const uint MfStartupNoSocket = 0x1;
    public const uint MfVersion = 0x00020070;
    public const uint S_OK = 0x0;

    /// <summary>
    /// The first Guid is the attribute key; the two that follow are values stored under it to
    /// restrict enumeration to video capture sources.
    /// </summary>
    public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE = new Guid("C60AC5FE-252A-478F-A0EF-BC8FA5F7CAD3");
    public static readonly Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID = new Guid("8AC3587A-4AE7-42D8-99E0-0A6013EEF90F");
    public static Guid MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_HW_SOURCE = new Guid("DE7046BA-54D6-4487-A2A4-EC7C0D1BD163");

    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int MfStartup(UInt32 version, UInt32 flags);

    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int MfShutdown();

    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int MfCreateAttributes([Out] out IMFAttributes ppMFAttributes, UInt32 cInitialSize);

    /// <summary>
    /// The activate array comes back as a raw nint, with its length in the last parameter, so the
    /// caller has to walk the unmanaged pointer array itself.
    /// </summary>
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate int MfEnumDeviceSources([In] IMFAttributes pAttributes, out nint pppSourceActivate,
        out UInt32 pcSourceActivate);

    /// <summary>
    /// The callback object is handed to native code, which delivers activity reports to it through
    /// the monitor that is created.
    /// </summary>
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate Int32 MfCreateSensorActivityMonitor([In] IMFSensorActivitiesReportCallback pCallback,
        out IMFSensorActivityMonitor ppActivityMonitor);
}
