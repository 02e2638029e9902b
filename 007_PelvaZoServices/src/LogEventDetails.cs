/*
 * A log entry as passed to LogService: its message, Serilog level, string properties and a
 * timestamp with offset.
 */
using Serilog.Events;
using System;
using System.Collections.Generic;

namespace PelvaZo.Services
{
    public record LogEventDetails
    {
        public string Message;
        public LogEventLevel Level;
        public Dictionary<string, string> Properties;
        public DateTimeOffset Timestamp;
    }
}
