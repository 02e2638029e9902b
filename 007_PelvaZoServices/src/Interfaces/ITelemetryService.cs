/*
 * Sends telemetry: trace actions in four forms, raw records by stream ID, and records for control
 * statements, conditional parameters and client flags. AllowDataCollection is a settable switch
 * with its own change event.
 */
using PelvaZo.Services.Dto;
using PelvaZo.Services.Iris.Interfaces;
using PelvaZo.Services.Iris.TelemetryModels;

namespace PelvaZo.Services.Interfaces;

public interface ITelemetryService
{
    event Action<uint> DomainComputersCountResponse;
    event Action<bool> AllowDataCollectionChanged;

    bool AllowDataCollection { get; set; }
    string InstallerUuid { get; }

    /// <summary>
    /// Both string overloads take an optional timestamp that defaults to null; the longer one adds
    /// an action type and an object ID.
    /// </summary>
    void SendTraceAction(string objectName, string objectType, string action, DateTime? timestamp = null);
    void SendTraceAction(string actionType, string objectName, string objectType, string objectId, string action, DateTime? timestamp = null);
    void SendTraceAction(TraceAction traceAction);
    void SendTraceActionIrisReImagined(string objectName, string objectId, string action, string messageId, string experimentId);
    /// <summary>
    /// streamId is an int of the same kind TelemetryStreamIdIris returns.
    /// </summary>
    void SendTelemetryRecord(int streamId, string telemetryRecord);
    void SendIrisReImaginedAction(IIrisTelemetry controlStatements, IrisMessageTelemetry irisMessages, IrisClientFlagTelemetry clientFlags);
    void SendIrisControlStatement(int controlStatementID, bool evaluation, string evaluator, int evaluationCount);
    void SendIrisConditionalParameter(int controlStatementID, bool evaluation, string evaluator, string parameterName, int evaluationCount, string operatorName, string value);
    void SendIrisClientFlag(string clientFlagName, string operation, string value, DateOnly expirationDate);
    int TelemetryStreamIdIris();
    /// <summary>
    /// The method returns void despite its Async name, so a caller can only get the count through
    /// the DomainComputersCountResponse event.
    /// </summary>
    void RequestDomainComputersCountAsync(int maxDomainCount);

    void SetClientFlagsForTelemetry(Dictionary<string, SettingClientFlag> clientFlags);
}
