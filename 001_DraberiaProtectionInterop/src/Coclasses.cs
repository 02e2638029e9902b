namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;

    // Coclass interfaces of the service's type library: each names the default interface of its
    // class and the event interfaces of its connection points. Nothing creates them here; the
    // service hands them out through its controller properties.

    [ComImport, Guid("D7E996E4-8D43-41A1-B9DF-633CE3AC3BDD")]
    public interface CleanController : ICleanControllerV18, _ICleanControllerEvents_Event, _ICleanControllerEventsV2_Event, _ICleanControllerEventsV3_Event, _ICleanControllerEventsV4_Event, _ICleanControllerEventsV5_Event, _ICleanControllerEventsV6_Event, _ICleanControllerEventsV7_Event, _ICleanControllerEventsV8_Event, _ICleanControllerEventsV9_Event
    {
    }

    public interface CloudController : _ICloudControllerEvents_Event
    {
    }

    [ComImport, Guid("FFB9BE53-8FE4-4B61-9C25-18E5B4B202E8")]
    public interface LicenseController : ILicenseControllerV20, _ILicenseControllerEvents_Event, _ILicenseControllerEventsV2_Event
    {
    }

    [ComImport, Guid("8C842243-BDAD-4A93-B282-93E3FCBC1CA4"), CoClass(typeof(LogControllerClass))]
    public interface LogController : ILogController, _ILogControllerEvents_Event
    {
    }

    [ComImport, Guid("C367B540-CEF4-4271-8395-0C28F0FDADDA")]
    public interface PoliciesController : IPoliciesControllerV9, _IPoliciesControllerEvents_Event, _IPoliciesControllerEventsV2_Event, _IPoliciesControllerEventsV3_Event
    {
    }

    public interface TelemetryController : _ITelemetryControllerEvents_Event, _ITelemetryControllerEventsV2_Event, _ITelemetryControllerEventsV3_Event
    {
    }

    [ComImport, Guid("E4EA13DC-F9D2-4DB9-A19F-2B462FFC81F3"), CoClass(typeof(UpdateControllerClass))]
    public interface UpdateController : IUpdateController, _IUpdateControllerEvents_Event, _IUpdateControllerEventsV2_Event
    {
    }

    [ComImport, Guid("748A86D4-7EDF-41EF-A1EF-9582643B1C9F")]
    public interface ScanParameters : IScanParametersV11
    {
    }

    [ComImport, Guid("A5091804-600E-4226-BF28-80ABFDF4AFAB")]
    public interface scanner : IScanner, _IScannerEvents_Event, _IScannerEventsV2_Event, _IScannerEventsV3_Event
    {
        // Members the services call on a scanner that IScanner does not declare.
        void StartScan(ScanParameters scanParameters, string clientId, _ClientType clientType);
        void GetScanState(out _ScanState scanState);
        void GetScanDetails(out _ScanPhase scanPhase, out int objectsScanned, out int threatsDetected, out long elapsedScanTimeMs);
        void GetThreatDetails(uint index, out uint threatId, out string threatName, out uint ruleId, out _ScanObjectType objectType,
            out string objectName, out string traceId, out string parentTraceId);
        ScanParameters GetActiveScanParams();
    }

    // The root controller's class; the program reaches the service through the activation
    // library and names this class only in its diagnostics.
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ValreTecControllerClass
    {
    }
}
