using System;
using System.Runtime.InteropServices;
using PelvaZo.Core.Models;

namespace PelvaZo.Services.WebcamMonitoring
{
    /// <summary>
    /// Watches which applications open the webcam.
    /// </summary>
    public interface IWebcamMonitoringService
    {
        event Action<WebcamAccessApp> WebcamAccessAppDetected;
        bool WebcamMonitoring { get; }
        void Configure();
    }

    /// <summary>
    /// Queries the video capture devices through Media Foundation.
    /// </summary>
    public interface IMediaFoundationService
    {
        int GetCamerasCount();
    }

    /// <summary>Media Foundation attribute store: only SetGUID is called; the slots before it are skipped.</summary>
    [ComImport, Guid(MediaFoundationConstants.IMFAttributesGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFAttributes
    {
        void _VtblGap1_21();

        [PreserveSig]
        int SetGUID([In] ref Guid guidKey, [In] ref Guid guidValue);
    }

    /// <summary>Media Foundation sensor activity monitor.</summary>
    [ComImport, Guid(MediaFoundationConstants.IMfSensorActivityMonitorGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFSensorActivityMonitor
    {
        [PreserveSig]
        int Start();

        [PreserveSig]
        int Stop();
    }

    /// <summary>Callback of the sensor activity monitor.</summary>
    [ComImport, Guid(MediaFoundationConstants.IMfSensorActivitiesReportCallbackGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFSensorActivitiesReportCallback
    {
        [PreserveSig]
        int OnActivitiesReport([In, MarshalAs(UnmanagedType.Interface)] IMFSensorActivitiesReport sensorActivitiesReport);
    }

    /// <summary>The sensors' activity, one report a sensor.</summary>
    [ComImport, Guid(MediaFoundationConstants.IMfSensorActivitiesReportGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFSensorActivitiesReport
    {
        void GetCount(out uint count);

        void GetActivityReport(uint index, [MarshalAs(UnmanagedType.Interface)] out IMFSensorActivityReport sensorActivityReport);
    }

    /// <summary>One sensor's activity: the processes using it.</summary>
    [ComImport, Guid(MediaFoundationConstants.IMfSensorActivityReportGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFSensorActivityReport
    {
        void _VtblGap1_2();

        void GetProcessCount(out uint count);

        void GetProcessActivity(uint index, [MarshalAs(UnmanagedType.Interface)] out IMFSensorProcessActivity processActivity);
    }

    /// <summary>One process's use of a sensor.</summary>
    [ComImport, Guid(MediaFoundationConstants.IMfSensorProcessActivityGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFSensorProcessActivity
    {
        void GetProcessId(out uint processId);

        void GetStreamingState([MarshalAs(UnmanagedType.Bool)] out bool streaming);
    }
}
