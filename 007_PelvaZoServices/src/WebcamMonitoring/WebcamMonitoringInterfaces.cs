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

    /// <summary>Media Foundation attribute store (declaration only: no member is called here).</summary>
    [ComImport, Guid(MediaFoundationConstants.IMFAttributesGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFAttributes
    {
    }

    /// <summary>Media Foundation sensor activity monitor (declaration only: no member is called here).</summary>
    [ComImport, Guid(MediaFoundationConstants.IMfSensorActivityMonitorGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFSensorActivityMonitor
    {
    }

    /// <summary>Callback of the sensor activity monitor (declaration only: no member is called here).</summary>
    [ComImport, Guid(MediaFoundationConstants.IMfSensorActivitiesReportCallbackGuid), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMFSensorActivitiesReportCallback
    {
    }
}
