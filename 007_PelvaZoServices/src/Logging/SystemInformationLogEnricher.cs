/*
 * Adds the process architecture, process id, session id and managed thread id to every Serilog
 * event that passes through it. The first three are built once per enricher instance and reused,
 * while the thread id is cached separately for each thread.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using Serilog.Core;
using Serilog.Events;

namespace PelvaZo.Services.Logging;

public static class LoggingExtensions
{
    /// <summary>
    /// Registers the enricher with Serilog's enrichment configuration. With&lt;T&gt; creates the
    /// instance itself, and a null configuration yields null instead of throwing.
    /// </summary>
    public static Serilog.LoggerConfiguration? WithSystemInformation(this Serilog.Configuration.LoggerEnrichmentConfiguration configuration)
    {
        return configuration?.With<SystemInformationLogEnricher>();
    }
}

internal class SystemInformationLogEnricher : ILogEventEnricher
{
    // Args for logger
    private const string ARCHITECTURE_PROPERTY_NAME = "Architecture";
    private const string THREAD_ID_PROPERTY_NAME = "ThreadId";
    private const string PROCESS_ID_PROPERTY_NAME = "ProcessId";
    private const string SESSION_ID_PROPERTY_NAME = "SessionId";

    private LogEventProperty? _architectureProperty;
    private readonly ThreadLocal<LogEventProperty?> _threadProperty = new();
    private LogEventProperty? _processIdProperty;
    private LogEventProperty? _sessionIdProperty;

    public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
    {
        _architectureProperty ??= propertyFactory.CreateProperty(ARCHITECTURE_PROPERTY_NAME, RuntimeInformation.ProcessArchitecture);

        // Process id and session id are read together from one Process lookup whenever either
        // cached property is still missing.
        if (_processIdProperty == null || _sessionIdProperty == null)
        {
            var process = Process.GetCurrentProcess();
            _processIdProperty = propertyFactory.CreateProperty(PROCESS_ID_PROPERTY_NAME, process.Id);
            _sessionIdProperty = propertyFactory.CreateProperty(SESSION_ID_PROPERTY_NAME, process.SessionId);
        }

        LogEventProperty threadId;

        try
        {
            threadId = _threadProperty.Value ?? propertyFactory.CreateProperty(THREAD_ID_PROPERTY_NAME, Environment.CurrentManagedThreadId);
            _threadProperty.Value = threadId;
        }
        catch
        {
            // If using the thread-local cache throws, the property is built afresh for this event
            // and is not cached.
            threadId = propertyFactory.CreateProperty(THREAD_ID_PROPERTY_NAME, Environment.CurrentManagedThreadId);
        }

        // AddPropertyIfAbsent keeps any property of the same name already on the event, so values
        // set by the caller win.
        logEvent.AddPropertyIfAbsent(_architectureProperty);
        logEvent.AddPropertyIfAbsent(_processIdProperty);
        logEvent.AddPropertyIfAbsent(_sessionIdProperty);
        logEvent.AddPropertyIfAbsent(threadId);
    }
}
