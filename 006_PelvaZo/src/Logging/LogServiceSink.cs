/*
 * Forwards each Serilog event to the log service, flattening it into a LogEventDetails that
 * carries level, unrendered template text, timestamp and properties as strings.
 */
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Serilog.Core;
using Serilog.Events;
using System.Collections.Generic;

namespace PelvaZo.Logging;

/// <summary>
/// A Serilog sink that sends the log event to the LogService.
/// </summary>
public class LogServiceSink : ILogEventSink
{
    private readonly ILogService _logService;

    public LogServiceSink(ILogService logService)
    {
        _logService = logService;
    }

    public void Emit(LogEvent logEvent)
    {
        Dictionary<string, string> properties = new Dictionary<string, string>();
        foreach (var property in logEvent.Properties)
        {
            // Keys come from the event's property dictionary, so Add never meets a duplicate.
            properties.Add(property.Key, property.Value.ToString());
        }

        // Message keeps placeholders unfilled; their values travel only in Properties.
        var logEventDetails = new LogEventDetails()
        {
            Level = logEvent.Level,
            Message = logEvent.MessageTemplate.Text,
            Timestamp = logEvent.Timestamp,
            Properties = properties
        };

        _logService.LogToController(logEventDetails);
    }
}
