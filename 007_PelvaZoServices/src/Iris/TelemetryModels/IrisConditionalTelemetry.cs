/*
 * Reports one conditional's evaluation inside a control statement: the parameter, operator and
 * matching value, the evaluator, the boolean result and an evaluation count. It shares the
 * cpcs_objtype, ctrl_stmt_id, evaluator, evaluation and count keys with
 * IrisControlStatementTelemetry, so both types can sit in the same array.
 */
using PelvaZo.Services.Iris.Interfaces;

using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.TelemetryModels;

public class IrisConditionalTelemetry : IIrisTelemetry
{
    [JsonPropertyName("cpcs_objtype")]
    public string ObjectType { get; set; }

    [JsonPropertyName("cond_param")]
    public string ConditionalParameterName { get; set; }

    [JsonPropertyName("evaluator")]
    public string Evaluator { get; set; }

    [JsonPropertyName("evaluation")]
    public bool Evaluation { get; set; }

    [JsonPropertyName("ctrl_stmt_id")]
    public string ControlStatementID { get; set; }

    [JsonPropertyName("matching_oper")]
    public string MatchingOperator { get; set; }

    [JsonPropertyName("matching_value")]
    public string MatchingValue { get; set; }

    [JsonPropertyName("control_statement_evaluation_count")]
    public int EvaluationCount { get; set; }
}
