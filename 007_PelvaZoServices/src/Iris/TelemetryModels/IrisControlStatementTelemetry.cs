/*
 * Reports a whole control statement's evaluation: its ID, evaluator, boolean result and evaluation
 * count, with the object type under cpcs_objtype.
 */
using PelvaZo.Services.Iris.Interfaces;

using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisControlStatementTelemetry : IIrisTelemetry
{
    [JsonPropertyName("cpcs_objtype")]
    public string ObjectType { get; set; }

    [JsonPropertyName("ctrl_stmt_id")]
    public string ControlStatementID { get; set; }

    [JsonPropertyName("evaluator")]
    public string Evaluator { get; set; }

    [JsonPropertyName("evaluation")]
    public bool Evaluation { get; set; }

    [JsonPropertyName("control_statement_evaluation_count")]
    public int EvaluationCount { get; set; }
}
