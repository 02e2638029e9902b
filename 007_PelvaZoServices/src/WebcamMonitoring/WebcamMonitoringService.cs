/*
 * Starts and stops Media Foundation's sensor activity monitor as the application settings'
 * WebcamMonitoring flag changes, and turns the monitor's reports into webcam access records.
 * Configure subscribes to settings changes and applies the flag, and ApplySetting creates, starts
 * and stops the monitor. The monitor calls the nested callback, which walks every sensor and
 * process in a report. For each streaming process whose executable path can be read, it hands
 * OnProcessStreaming a record. That method looks up or adds the app by its path, stores an access
 * event, and raises WebcamAccessAppDetected.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Models;
using PelvaZo.Core.Repositories;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.WebcamMonitoring;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.WebcamMonitoring
{
    /// <summary>
    /// While webcam monitoring is on in the application settings, watches the sensors through Media
    /// Foundation's sensor activity monitor; each application that starts streaming is recorded with
    /// its access in the webcam apps repository and reported. A newly seen application is alerted on.
    /// Where Media Foundation can't be loaded nothing is watched.
    /// </summary>
    public class WebcamMonitoringService : IWebcamMonitoringService
    {
        private readonly ILogger _logger;
        private readonly ICymeTro _cymeTro;
        private readonly IWebcamAccessAppsRepository _webcamAccessAppsRepository;
        /// <summary>
        /// Built once in the constructor and passed to every monitor this service creates, so each
        /// monitor reports to the same object.
        /// </summary>
        private readonly ActivitiesReportCallback _callback;
        /// <summary>
        /// Null while nothing is watched. It is set only after the monitor has started, and
        /// ApplySetting tests it to decide whether to start or stop.
        /// </summary>
        private IMFSensorActivityMonitor? _monitor;

        public WebcamMonitoringService(ILoggerFactory loggerFactory, ICymeTro cymeTro, IWebcamAccessAppsRepository webcamAccessAppsRepository)
        {
            _logger = loggerFactory.CreateLogger<WebcamMonitoringService>();
            _cymeTro = cymeTro;
            _webcamAccessAppsRepository = webcamAccessAppsRepository;
            _callback = new ActivitiesReportCallback(this);
        }

        public event Action<WebcamAccessApp>? WebcamAccessAppDetected;

        /// <summary>
        /// Read from the settings model on every access, so ApplySetting always sees the current
        /// value rather than a cached one.
        /// </summary>
        public bool WebcamMonitoring => _cymeTro.GetModel<ApplicationSettings>().WebcamMonitoring;

        /// <summary>Starts or stops watching as the setting says, now and whenever it changes.</summary>
        public void Configure()
        {
            _cymeTro.SettingsChanged += (model, _) =>
            {
                if (model is ApplicationSettings)
                {
                    ApplySetting();
                }
            };
            // Applied once here so the current setting takes effect without waiting for the first
            // change event.
            ApplySetting();
        }

        /// <summary>
        /// Acts only on a mismatch between the setting and the monitor state, so repeated settings
        /// events with an unchanged flag neither restart nor stop the monitor.
        /// </summary>
        private void ApplySetting()
        {
            if (WebcamMonitoring && _monitor is null)
            {
                // The three steps short-circuit in order: the export lookup, then creation, then
                // Start. Any failure logs a warning and leaves _monitor null, so a later settings
                // change tries again.
                if (!MediaFoundationService.TryGetExport(MediaFoundationConstants.SensorGroupDll, MediaFoundationConstants.CreateSensorActivityMonitor,
                        out MediaFoundationConstants.MfCreateSensorActivityMonitor createMonitor)
                    || createMonitor(_callback, out var monitor) != MediaFoundationConstants.S_OK
                    || monitor.Start() != MediaFoundationConstants.S_OK)
                {
                    _logger.LogWarning("The webcam can't be watched: Media Foundation's sensor activity monitor is not available.");
                    return;
                }

                _monitor = monitor;
            }
            else if (!WebcamMonitoring && _monitor is not null)
            {
                // Stopped before the reference is dropped, so the monitor ends its reports before
                // the next ApplySetting may create a new one.
                _monitor.Stop();
                _monitor = null;
            }
        }

        /// <summary>Records an application that streams from the webcam and reports it.</summary>
        internal void OnProcessStreaming(MfReportProcessData process)
        {
            // Apps are keyed by executable path, so several processes of the same executable share
            // one record and only the first is treated as new.
            var app = _webcamAccessAppsRepository.GetByInstallLocation(process.ProcessImageFilePath);
            if (app is null)
            {
                // A newly seen app is stored with Alert set to true. If the repository refuses it,
                // no event is stored and nothing is reported.
                app = new WebcamAccessApp { App = process.ProcessFriendlyName, InstallLocation = process.ProcessImageFilePath, Alert = true };
                if (!_webcamAccessAppsRepository.Add(app))
                {
                    return;
                }
            }

            _webcamAccessAppsRepository.AddEvent(app.Id, process.Timestamp);
            // Set on the returned object after the event is stored, so subscribers receive the app
            // with this access as its latest.
            app.LastAccess = process.Timestamp;
            WebcamAccessAppDetected?.Invoke(app);
        }

        /// <summary>Reads the processes that stream from each sensor out of a report of the monitor.</summary>
        [ComVisible(true)]
        private sealed class ActivitiesReportCallback(WebcamMonitoringService service) : IMFSensorActivitiesReportCallback
        {
            /// <summary>
            /// A COMException anywhere in the walk skips the rest of the report after logging. S_OK
            /// is returned either way.
            /// </summary>
            public int OnActivitiesReport(IMFSensorActivitiesReport sensorActivitiesReport)
            {
                try
                {
                    sensorActivitiesReport.GetCount(out uint sensors);
                    for (uint sensor = 0; sensor < sensors; sensor++)
                    {
                        sensorActivitiesReport.GetActivityReport(sensor, out var activityReport);
                        activityReport.GetProcessCount(out uint processes);
                        for (uint index = 0; index < processes; index++)
                        {
                            activityReport.GetProcessActivity(index, out var processActivity);
                            processActivity.GetProcessId(out uint processId);
                            processActivity.GetStreamingState(out bool streaming);
                            // Only streaming processes whose image path can be read are reported.
                            // A process that has exited or can't be opened is skipped.
                            if (streaming && ProcessPath(processId) is { } path)
                            {
                                service.OnProcessStreaming(new MfReportProcessData
                                {
                                    ProcessId = processId,
                                    IsStreaming = true,
                                    ProcessImageFilePath = path,
                                    ProcessFriendlyName = FileVersionInfo.GetVersionInfo(path).FileDescription is { Length: > 0 } description
                                        ? description : Path.GetFileNameWithoutExtension(path),
                                });
                            }
                        }
                    }
                }
                catch (COMException ex)
                {
                    service._logger.LogWarning(ex, "Could not read a webcam activity report.");
                }

                return (int)MediaFoundationConstants.S_OK;
            }

            /// <summary>
            /// GetProcessById throws ArgumentException for a process that is no longer running.
            /// MainModule throws Win32Exception when access is denied and InvalidOperationException
            /// once the process has exited. Each of these gives null.
            /// </summary>
            private static string? ProcessPath(uint processId)
            {
                try
                {
                    return Process.GetProcessById((int)processId).MainModule?.FileName;
                }
                catch (Exception ex) when (ex is ArgumentException or InvalidOperationException or System.ComponentModel.Win32Exception)
                {
                    return null;
                }
            }
        }
    }
}
