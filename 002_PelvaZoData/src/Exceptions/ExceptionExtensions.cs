using System;
using System.Threading;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Data.Exceptions;

/// <summary>
/// https://connect.microsoft.com/VisualStudio/feedback/details/1578597/7-1-6-or-newer-entire-datasource-becomes-unavailable-on-sql-server-outage
/// https://msdn.microsoft.com/en-us/library/system.data.entity.infrastructure.dbupdateexception(v=vs.113).aspx
/// </summary>
public static class ExceptionExtensions
{
        /// <summary>
        /// Cached on first use; the process and session ids cannot change once the process has
        /// started, so one lookup serves every later log call.
        /// </summary>
        static int? s_sessionId;
        static int? s_processId;

        /// <summary>
        /// This extension method logs an warning <paramref name="exception"/> including data in data layer that needs to be logged.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="exception">DB exception to be logged.</param>
        /// <param name="message">Additional message about the exception.</param>
        public static void WarningDbException(this ILogger logger, Exception exception, string message ="")
        {
            // Collecting this information never throws: a failure here is logged and yields an
            // empty string.
            string systemInformation = GetSystemInformation(logger);
            string sqliteException = GetSqliteExceptionInformation(exception);
            // Remove any extra whitespace from the message
            string errorMessage = $"{message} {sqliteException} {systemInformation}".Trim();
            // The message is passed as the log template, so any braces in it are read as
            // placeholders.
            logger.LogWarning(exception, errorMessage);
        }

        /// <summary>
        /// This extension methods logs an error <paramref name="exception"/> including data in data layer that needs to be logged.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="exception">DB exception to be logged.</param>
        /// <param name="message">Additional message about the exception.</param>
        public static void ErrorDbException(this ILogger logger, Exception exception, string message = "")
        {
            string systemInformation = GetSystemInformation(logger);
            string sqliteException = GetSqliteExceptionInformation(exception);
            // Remove any extra whitespace from the message
            string errorMessage = $"{message} {sqliteException} {systemInformation}".Trim();
            logger.LogError(exception, errorMessage);
        }

        /// <summary>
        /// This method gets the current process and sesssion ids.
        /// It also retrieves the current thread Id.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <returns>A <see cref="string"/> that represents the data containing SessionId, ProcessId and ThreadId.</returns>
        static string GetSystemInformation(ILogger logger)
        {
            // Logging a DB exception must not fail because process information cannot be read.
            try
            {
                // Process Id and Session Ids won't change after process starts off.
                if (!s_processId.HasValue || !s_sessionId.HasValue)
                {
                    // Two threads may both get here and write the same values, which is harmless.
                    var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                    s_processId = currentProcess.Id;
                    s_sessionId = currentProcess.SessionId;
                }

                string threadId = Thread.CurrentThread.ManagedThreadId.ToString();

                // Example: "SessionId=[1] ProcessId=[4242] ThreadId=[7]".
                return "SessionId=[" + s_sessionId + "] ProcessId=[" + s_processId + "] ThreadId=[" + threadId + "]";
            }
            catch (Exception ex)
            {
                logger.Warning(ex, "Failed to retrieve system information for extended DB exception");
                return string.Empty; // Should never get here. Unless the environment doesn't allow to get process id.
            }
        }

        /// <summary>
        /// This method provides sqlite information if the exception is a sqlite exception.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>A <see cref="string"/> that represents the data containing the sqlite error code and the extended error code.</returns>
        static string GetSqliteExceptionInformation(Exception ex)
        {
            // Only the outer exception and its direct inner exception are checked, which covers an
            // EF Core update exception wrapping a SqliteException; deeper nesting yields no SQLite
            // details.
            var sqliteException = ex as SqliteException
                                  ?? ex?.InnerException as SqliteException;

            if (sqliteException is not null)
            {
                // The error code is printed as eight hex digits, so 5 becomes "0x00000005".
                return $"SQLite error code [0x{sqliteException.ErrorCode:x8}] Extended error code [{sqliteException.SqliteExtendedErrorCode}]";
            }

            // For a null or non-SQLite exception the empty result is dropped by the Trim in the
            // callers.
            return string.Empty;
        }
}
