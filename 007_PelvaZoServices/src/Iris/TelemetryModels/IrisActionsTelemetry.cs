/*
 * Groups one telemetry payload: a header plus arrays of control-statement, message and client-flag
 * events under fixed JSON keys.
 */
using PelvaZo.Services.Iris.Interfaces;

using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisActionsTelemetry
{
    [JsonPropertyName("header")]
    public IrisHeaderTelemetry HeaderObjects { get; set; }

    /// <summary>
    /// Typed as IIrisTelemetry so that conditional and control-statement entries can share one
    /// array.
    /// </summary>
    [JsonPropertyName("cond_param_ctlr_stmts")]
    public IIrisTelemetry[] ControlStatements { get; set; }

    [JsonPropertyName("msg_events")]
    public IrisMessageTelemetry[] Messages { get; set; }

    [JsonPropertyName("client_flag_events")]
    public IrisClientFlagTelemetry[] ClientFlags { get; set; }
}
