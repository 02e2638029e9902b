/*
 * Forwards log entries to a log controller that the constructor does not supply. The constructor
 * subscribes to new service contexts and takes the controller from the policies context. Until
 * that happens, LogToController still converts each entry but drops it, because the controller is
 * called through a null-conditional. The level, the time and known properties are mapped to the
 * arguments of AddEntry2, and any exception the controller throws is swallowed.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using DryIoc;
using Serilog.Events;
using System;

namespace PelvaZo.Services
{
    public class LogService : ILogService
    {
        private ILogControllerX _logController;

        public LogService(IValreTec valreTec)
        {
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
        }

        public void LogToController(LogEventDetails logEvent)
        {
            // Verbose, and any level not listed below, stays LOGLEVEL_UNKNOWN; Information is
            // folded into debug.
            _LogLevel logLevel = _LogLevel.LOGLEVEL_UNKNOWN;

            switch (logEvent.Level)
            {
                case LogEventLevel.Debug:
                case LogEventLevel.Information:
                    logLevel = _LogLevel.LOGLEVEL_DEBUG;
                    break;
                case LogEventLevel.Warning:
                    logLevel = _LogLevel.LOGLEVEL_WARNING;
                    break;
                case LogEventLevel.Error:
                case LogEventLevel.Fatal:
                    logLevel = _LogLevel.LOGLEVEL_ERROR;
                    break;
            }

            // When a property is missing, these defaults are sent: empty strings and zero ids.
            string functionName = "";
            int threadId = 0;
            int processId = 0;
            string fileName = "";
            int lineNumber = 0;
            string module = AppDomain.CurrentDomain.FriendlyName;
            string message = logEvent.Message;
            // DateTimeOffset.UtcDateTime applies the offset, so this is UTC for any timestamp.
            // Ticks below carry the same UTC time.
            DateTime utcTime = logEvent.Timestamp.UtcDateTime;
            // The offset is a whole number of minutes, so this millisecond part matches the UTC
            // time; for example, 12:00:00.250+02:00 gives 250.
            Int16 milliseconds = (Int16)logEvent.Timestamp.Millisecond;
            Int64 timestamp = logEvent.Timestamp.UtcTicks;

            // Convert.ToInt32 throws on non-numeric text, and these conversions sit outside the
            // try, so a malformed ThreadId, ProcessId or LineNumber reaches the caller as an
            // exception.
            if (logEvent.Properties.TryGetValue("ThreadId", out var threadIdStr))
            {
                threadId = Convert.ToInt32(threadIdStr.ToString());
            }
            if (logEvent.Properties.TryGetValue("ProcessId", out var processIdStr))
            {
                processId = Convert.ToInt32(processIdStr.ToString());
            }
            if (logEvent.Properties.TryGetValue("SourceContext", out var sourceContextStr))
            {
                functionName = sourceContextStr.ToString();
            }
            // The Method property fills the fileName argument, and SourceContext above fills
            // functionName.
            if (logEvent.Properties.TryGetValue("Method", out var methodStr))
            {
                fileName = methodStr.ToString();
            }
            if (logEvent.Properties.TryGetValue("LineNumber", out var lineNumberStr))
            {
                lineNumber = Convert.ToInt32(lineNumberStr.ToString());
            }

            try
            {
                // Entries logged before the policies context has supplied a controller are dropped
                // without notice.
                _logController?.AddEntry2(utcTime,
                                        milliseconds,
                                        timestamp,
                                        processId,
                                        threadId,
                                        fileName,
                                        functionName,
                                        lineNumber,
                                        logLevel,
                                        module,
                                        message);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// This runs for every new context; each policies context replaces the controller, so the
        /// most recent one is used.
        /// </summary>
        private void OnNewServiceContextCreated(IResolverContext resolverContext, _ControllerId controllerId)
        {
            // The log controller is registered in every context; the policies context, which comes first, supplies it.
            if (controllerId != _ControllerId.CID_Policies)
            {
                return;
            }

            // If resolving fails, _logController keeps its previous value, which is null before
            // the first success.
            try
            {
                _logController = resolverContext.Resolve<ILogControllerX>();
            }
            catch (Exception)
            {
                return;
            }
        }
    }

}
