/*
 * Initializes the Sentry SDK for the process and enriches each event the SDK passes to it. The
 * same instance is registered as both event processor and exception processor: it stamps a machine
 * ID and controller version on events, runs callbacks registered per exception type, and on a
 * random half of hinted events attaches a zip of log files plus a listing of application files
 * with their versions and SHA-256 hashes. Configure must run to start the SDK, and Dispose tears
 * it down. Handler registrations share one dictionary guarded by _lock. The file, hash, zip and
 * service-status helpers catch their own errors and return empty results, so a failed attachment
 * never stops the event.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using PelvaZo.Core.Models;
using PelvaZo.Core.Utils;
using PelvaZo.Services.Interfaces;
using Sentry;
using Sentry.Extensibility;

namespace PelvaZo.Services;

/// <summary>
/// Implements the SDK processor interfaces so SetupSentrySdk can pass this one instance to both
/// AddEventProcessor and AddExceptionProcessor.
/// </summary>
public class SentryService : ISentryService, IDisposable, ISentryEventExceptionProcessor,
    ISentryEventProcessorWithHint, ISentryEventProcessor
{
    private const string SENTRY_DSN =
        "";
    /// <summary>
    /// Default event sample rate; BETA_SAMPLE_RATE replaces it when the versions data reports
    /// BetaOptIn.
    /// </summary>
    private const float LIMIT_SAMPLE_RATE = 0.05f;
    private const float BETA_SAMPLE_RATE = 0.5f;
    private const string SERVICE_LOG_NAME = "ValreTec.log";
    private const string PELVAZO_LOG_NAME = "PELVAZO.log";
    private const string UPDATER_LOG_NAME = "MBupdatr.log";
    private const string VERSIONS_FILE_NAME = "Versions.txt";
    /// <summary>
    /// Relative to CommonApplicationData; GetLogFileBytes and GetLatestUiLogFileName both join it
    /// onto that folder.
    /// </summary>
    private const string LOGS_PATH = @"Draberia\ValreTec\LOGS";
    // Sentry attachments are limited to 100 attachments per envelope and 4MB each
    // sending all four logs with compression will usually put us around 200KB
    // Send ~50% of that as attachments are not critical to receive for every sentry error
    // NOTE: this is in addition to the sample rate
    private const double ATTACHMENT_SAMPLE_RATE = 0.5;
    private readonly object _lock = new();
    private readonly IMbCutService _mbCutService = new MbCutService();
    /// <summary>
    /// Keyed by the exact exception type, with each handler wrapped to accept a base Exception so
    /// differently typed handlers fit one dictionary.
    /// </summary>
    private readonly Dictionary<Type, Action<Exception, SentryEvent>> _exceptionEventHandlers = new();

    /// <summary>
    /// Handle returned by SentrySdk.Init; null before Configure and after Dispose.
    /// </summary>
    private IDisposable? _sentrySdk;

    public void Configure()
    {
        SetupSentrySdk();
    }

    /// <summary>
    /// Registering replaces any handler for the same type, since Dictionary.Add would throw on a
    /// duplicate key; the nested lock in RemoveExceptionEventHandler is fine because C# locks are
    /// reentrant.
    /// </summary>
    public void AddExceptionEventHandler<TException>(Action<TException, SentryEvent> handler)
        where TException : Exception
    {
        ArgumentNullException.ThrowIfNull(handler);

        lock (_lock)
        {
            RemoveExceptionEventHandler<TException>();
            Type t = typeof(TException);
            // The cast cannot yield null here, because the lookup only hands over exceptions
            // assignable to TException.
            _exceptionEventHandlers.Add(t, (ex, ev) => handler(ex as TException, ev));
        }
    }

    public void RemoveExceptionEventHandler<TException>() where TException : Exception
    {
        lock (_lock)
        {
            Type t = typeof(TException);
            _exceptionEventHandlers.Remove(t);
        }
    }

    /// <summary>
    /// Returns true only when a handler ran. Example: with just an IOException handler, a
    /// FileNotFoundException misses the exact-type lookup and resolves to the IOException handler
    /// through IsAssignableFrom.
    /// </summary>
    public bool HandleExceptionEvent(Exception exception, SentryEvent sentryEvent)
    {
        if (exception == null || sentryEvent == null)
            return false;

        Type exceptionType = exception.GetType();
        Action<Exception, SentryEvent>? rule;
        lock (_lock)
        {
            // Try to find the first handler for this kind of exception type.
            // Subclasses are not resolved in this dictionary but using `IsAssignableFrom`
            if (!_exceptionEventHandlers.TryGetValue(exceptionType, out rule))
                rule = _exceptionEventHandlers
                    .FirstOrDefault(kvp => kvp.Key.IsAssignableFrom(exceptionType))
                    .Value;
        }

        if (rule == null)
            return false;

        // Invoked outside the lock so a slow handler does not block registration or other events.
        rule(exception, sentryEvent);
        return true;
    }

    /// <summary>
    /// Exception-processor entry point; whether a handler matched is discarded.
    /// </summary>
    public void Process(Exception exception, SentryEvent sentryEvent)
    {
        HandleExceptionEvent(exception, sentryEvent);
    }

    /// <summary>
    /// Hinted event path: optionally adds the zip to the hint, then applies the same enrichment as
    /// the unhinted overload. Dictionary keys become zip entry names, so the UI log is stored under
    /// its base name even when read from a newer matching file.
    /// </summary>
    public SentryEvent? Process(SentryEvent sentryEvent, SentryHint hint)
    {
        // Sample attachments to avoid hitting envelope limit
        if (ShouldAddAttachments)
        {
            var logData = new Dictionary<string, byte[]>
            {
                { SERVICE_LOG_NAME, GetLogFileBytes(SERVICE_LOG_NAME) },
                { PELVAZO_LOG_NAME, GetLogFileBytes(GetLatestUiLogFileName(PELVAZO_LOG_NAME)) },
                { UPDATER_LOG_NAME, GetLogFileBytes(UPDATER_LOG_NAME) },
                { VERSIONS_FILE_NAME, GetVersionsFileBytes() }
            };

            var archiveContent = new ByteAttachmentContent(CreateZipArchive(logData));
            var attachment = new SentryAttachment(AttachmentType.Default, archiveContent, "logs.zip", "application/zip");
            hint.Attachments.Add(attachment);
        }

        return Process(sentryEvent);
    }

    public SentryEvent Process(SentryEvent sentryEvent)
    {
        // Replaces any user already set on the event with the machine ID.
        sentryEvent.User = new SentryUser { Id = _mbCutService.GetMachineID() };

        // The controllers version extra is added only when versions data can be read.
        VersionsData? versionData = AppVersionUtils.GetVersionsData();
        if (versionData != null)
        {
            sentryEvent.SetExtra("ControllersVersion", versionData.ControllersVersion);
        }

        return sentryEvent;
    }

    public void Dispose()
    {
        _sentrySdk?.Dispose();
        // Clearing the field makes a second Dispose a no-op.
        _sentrySdk = null;
    }

    /// <summary>
    /// Draws a fresh random number on every read, so each event is sampled independently.
    /// </summary>
    private static bool ShouldAddAttachments => System.Random.Shared.NextDouble() < ATTACHMENT_SAMPLE_RATE;

    private void SetupSentrySdk()
    {
        // Calling Configure again disposes the previous SDK instance before initializing a new
        // one.
        _sentrySdk?.Dispose();

        _sentrySdk = SentrySdk.Init(config =>
        {
            config.Dsn = Encoding.UTF8.GetString(Convert.FromBase64String(SENTRY_DSN));
            config.DiagnosticLevel = SentryLevel.Error;

            config.AutoSessionTracking = true;
            config.IsGlobalModeEnabled =
                true; // Enable global mode to configure Dispose to uninitialize the SDK and flush events
            config.TracesSampleRate = 0f; // disable performance tracing
            config.SampleRate = LIMIT_SAMPLE_RATE; // Send Draberia Limit Error Events, 5% at a time

            config.AddEventProcessor(this);
            config.AddExceptionProcessor(this);

            // Release and distribution are set only when versions data is available; beta opt-in
            // then overrides the environment and raises the sample rate.
            VersionsData? versionData = AppVersionUtils.GetVersionsData();
            if (versionData != null)
            {
                string? sentryRelease = AppVersionUtils.GetSentryReleaseSemver(versionData);
                config.Release = sentryRelease;
                config.Distribution = versionData.ProductVersion;

                // Change the sample rate for beta to aggregate more logs up-front when they come in
                if (versionData.BetaOptIn)
                {
                    config.Environment = "beta";
                    config.SampleRate = BETA_SAMPLE_RATE;
                }
            }
        });
    }

    /// <summary>
    /// Returns an empty array for an empty name or on any error, such as a missing file.
    /// FileShare.ReadWrite lets the read succeed while a logger still holds the file open for
    /// writing.
    /// </summary>
    private static byte[] GetLogFileBytes(string fileName)
    {
        try
        {
            if (string.IsNullOrEmpty(fileName))
                return Array.Empty<byte>();
            string logPath = Path.Join(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                LOGS_PATH, fileName);
            string content = string.Empty;
            using (FileStream fileStream = new(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Since the logs are getting truncated read chars to byte arrays
                using (StreamReader streamReader = new(fileStream, Encoding.UTF8))
                {
                    content = streamReader.ReadToEnd();
                }
            }

            return Encoding.UTF8.GetBytes(content);
        }
        catch
        {
            return Array.Empty<byte>();
        }
    }

    /// <summary>
    /// Writes the service status first, then one line per file in the running executable's
    /// directory. An unreadable version shows "unknown", and an unreadable hash shows as empty.
    /// </summary>
    private static byte[] GetVersionsFileBytes()
    {
        try
        {
            StringBuilder sb = new();

            // Check the status of the service
            sb.AppendLine(GetServiceStatus());

            // Gather all of the application files
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule!
                .FileName)!))
            {
                string? fileVersion = null;
                try
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(file);
                    fileVersion = versionInfo.FileVersion;
                }
                catch
                {
                }

                sb.AppendLine(
                    $"File: {Path.GetFileName(file)} - Version: {fileVersion ?? "unknown"} - Hash: {ComputeFileHash(file)}"
                );
            }

            string contents = sb.ToString();
            return Encoding.UTF8.GetBytes(contents);
        }
        catch
        {
            return Array.Empty<byte>();
        }
    }

    /// <summary>
    /// Example: "PELVAZO.log" gives the prefix "PELVAZO", so any top-level .log file whose name
    /// starts with it matches, and the newest by last write time wins. Only the file name is
    /// returned because GetLogFileBytes rejoins it with the logs directory. On error it returns an
    /// empty string, which GetLogFileBytes turns into empty bytes.
    /// </summary>
    private static string GetLatestUiLogFileName(string fileName)
    {
        try
        {
            string logsDirectory = Path.Join(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LOGS_PATH);
            string logfileNamePrefix = fileName.Replace(".log", string.Empty);
            string? logFilename = Directory.EnumerateFiles(logsDirectory, "*.log", SearchOption.TopDirectoryOnly)
                .Where(file => Path.GetFileName(file).StartsWith(logfileNamePrefix, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(File.GetLastWriteTime)
                .Select(file => Path.GetFileName(file))
                .FirstOrDefault();

            return logFilename;
        }
        catch
        {
            return string.Empty;
        }
    }

    private static string ComputeFileHash(string filePath)
    {
        try
        {
            using FileStream stream = File.OpenRead(filePath);
            using SHA256 sha = SHA256.Create();

            byte[] hashBytes = sha.ComputeHash(stream);
            // Produces 64 lowercase hex characters for the 32-byte SHA-256 digest.
            string hashString = BitConverter.ToString(hashBytes).Replace("-", "").ToLower();

            return hashString;
        }
        catch
        {
            return string.Empty;
        }
    }

    private static byte[] CreateZipArchive(IDictionary<string, byte[]> files)
    {
        try
        {
            using MemoryStream ms = new();
            // leaveOpen keeps ms usable after the archive is disposed, and the archive must be
            // disposed before ToArray so the zip's central directory is written.
            using (ZipArchive archive = new(ms, ZipArchiveMode.Create, true))
            {
                foreach (KeyValuePair<string, byte[]> entry in files)
                {
                    // An empty byte array still yields a zero-length entry, so every expected file
                    // name appears in the zip.
                    ZipArchiveEntry archiveEntry = archive.CreateEntry(entry.Key, CompressionLevel.SmallestSize);
                    using Stream entryStream = archiveEntry.Open();
                    using MemoryStream dataStream = new(entry.Value);

                    dataStream.CopyTo(entryStream);
                }
            }

            return ms.ToArray();
        }
        catch
        {
            // Any failure yields an empty byte array, which is still attached as logs.zip.
            return Array.Empty<byte>();
        }
    }

    /// <summary>
    /// Reports the startup type and status of the Windows service named ValreTec, falling back to
    /// Unknown when the service is absent or the query fails.
    /// </summary>
    private static string GetServiceStatus()
    {
        try
        {
            using ServiceController sc = new ServiceController("ValreTec");
            return $"ValreTec - Startup Type: {sc.StartType.ToString()} - Status: {sc.Status.ToString()}";
        }
        catch
        {
            return $"ValreTec - Startup Type: Unknown - Status: Unknown.";
        }
    }
}
