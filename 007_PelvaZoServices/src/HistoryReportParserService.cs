using System.Runtime.InteropServices;
using System.Text.Json;
using DryIoc;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;

namespace PelvaZo.Services;

/// <summary>
/// Reads a report of the clean controller's history log, as a summary or in detail: its contents
/// come from the controller, its type from the controller's entry for that file.
/// </summary>
public class HistoryReportParserService : IHistoryReportParserService
{
    /// <summary>The version of the report layout that ReportSummary and ReportDetails read.</summary>
    private const int ReportSchemaVersion = 1;

    private readonly ILogger _logger;
    private ICleanControllerX? _cleanController;

    public HistoryReportParserService(IValreTec valreTec, ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<HistoryReportParserService>();
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
    }

    public Task<HistoryReport<ReportSummary>> ParseReportSummaryAsync(string fileName, CancellationToken cancellationToken = default) =>
        ParseAsync<ReportSummary>(fileName, cancellationToken);

    public Task<HistoryReport<ReportDetails>> ParseReportDetailsAsync(string fileName, CancellationToken cancellationToken = default) =>
        ParseAsync<ReportDetails>(fileName, cancellationToken);

    /// <summary>Null when the file is no report of the history or can't be read.</summary>
    private Task<HistoryReport<T>> ParseAsync<T>(string fileName, CancellationToken cancellationToken) => Task.Run(() =>
    {
        var cleanController = _cleanController;
        if (cleanController is null)
        {
            return null;
        }

        try
        {
            var entry = cleanController.GetHistoryEntries().FirstOrDefault(logged => logged.FilePath == fileName);
            if (entry.FilePath is null)
            {
                return null;
            }

            string contents = cleanController.GetHistoryLogContents(fileName, ReportSchemaVersion);
            return new HistoryReport<T>
            {
                FilePath = fileName,
                Type = entry.LogType,
                ReportContent = JsonSerializer.Deserialize<T>(contents),
            };
        }
        catch (Exception ex) when (ex is COMException or ArgumentException or JsonException)
        {
            _logger.LogWarning(ex, "Could not read the history report {FileName}.", fileName);
            return null;
        }
    }, cancellationToken);

    private void OnNewServiceContextCreated(IResolverContext? resolverContext, _ControllerId controllerId)
    {
        if (controllerId == _ControllerId.CID_Remediation && resolverContext is not null)
        {
            _cleanController = resolverContext.Resolve<ICleanControllerX>();
        }
    }
}
