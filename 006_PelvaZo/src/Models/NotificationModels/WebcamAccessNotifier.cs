/*
 * Listens for webcam access events from the monitoring service and adds a notification when one is
 * allowed. The subscription is made in the constructor. Each event first checks the user's
 * notification setting and then the app's Alert flag. The app's install path goes into the
 * notification, along with a telemetry key derived from that path.
 */
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Models;
using PelvaZo.Core.Utils;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using PelvaZo.Services.WebcamMonitoring;
using System.IO;

namespace PelvaZo.Models.NotificationModels;

public class WebcamAccessNotifier
{
    private readonly string _rootTelemetry = "WebcamAccessNotification";
    private readonly ILogger _logger;
    private readonly ICymeTro _cymeTro;
    private readonly INotificationsManager _notificationsManager;
    private readonly IWebcamMonitoringService _webcamMonitoringService;

    public WebcamAccessNotifier(
        ILoggerFactory loggerFactory,
        ICymeTro cymeTro,
        INotificationsManager notificationsManager,
        IWebcamMonitoringService webcamMonitoringService)
    {
        _logger = loggerFactory.CreateLogger<WebcamAccessNotifier>();
        _cymeTro = cymeTro;
        _notificationsManager = notificationsManager;
        _webcamMonitoringService = webcamMonitoringService;
        // Handlers run only for events raised after this subscription, so earlier detections are
        // not seen.
        _webcamMonitoringService.WebcamAccessAppDetected += OnAccessDetected;
    }

    private void OnAccessDetected(WebcamAccessApp app)
    {
        // The settings check runs on every event, so changing the setting takes effect on the next
        // detection.
        if (CanShowNotification(app))
        {
            DisplayNotification(app.InstallLocation);
        }
    }
    private void DisplayNotification(string processPath)
    {
        // The telemetry value is computed from the same path that is shown in the notification.
        var notification = new WebcamAccessNotification(_rootTelemetry, processPath) { Value = ComputeTelemetryValue(processPath) };
        _notificationsManager.Add(notification);
    }

    private bool CanShowNotification(WebcamAccessApp app)
    {
        // When the setting is off, a log line is written and the Alert flag is not read.
        var settings = _cymeTro.GetModel<NotificationsSettings>();

        if (!settings.ShowWebcamAccessDetectedNotification)
        {
            _logger.Info("Webcam Access notification setting is disabled, not showing notification.");
            return false;
        }
        return app.Alert;
    }
    private string ComputeTelemetryValue(string processPath)
    {
        // A null, empty or whitespace path gives an empty telemetry value and skips the native
        // call.
        if (string.IsNullOrWhiteSpace(processPath))
        {
            return string.Empty;
        }

        // The default key is just the file name. For example, "C:\Tools\app.exe" gives "app.exe".
        var processNameKey = Path.GetFileName(processPath);
        try
        {
            // The buffer capacity is one less than the path length. The same capacity is passed to
            // the native call as the buffer size.
            var stringBuilder = new System.Text.StringBuilder(processPath.Length - 1);

            // Only on a true return is the buffer text appended after "///". For example, the key
            // becomes "app.exe///" followed by the buffer contents. On a false return, or any
            // exception, the key stays the plain file name.
            if (NativeUtils.PathUnExpandEnvStrings(processPath, stringBuilder, (uint)stringBuilder.Capacity))
            {
                const string separator = "///";
                processNameKey = string.Join(separator, processNameKey, stringBuilder.ToString());
            }
        } 
        catch
        {
            // If it fails, we are fine using the default process name
        }

        return processNameKey;
    }
}
