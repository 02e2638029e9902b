/*
 * Describes one telemetry record of a control statement evaluation: object type, statement id,
 * evaluator, the boolean result and an evaluation count. The attributes set the JSON key each
 * value carries when serialized as this interface, such as ctrl_stmt_id for ControlStatementID.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Iris.Interfaces
{
    public interface IIrisTelemetry
    {
        [JsonPropertyName("cpcs_objtype")]
        string ObjectType { get; set; }

        [JsonPropertyName("ctrl_stmt_id")]
        string ControlStatementID { get; set; }

        [JsonPropertyName("evaluator")]
        string Evaluator { get; set; }

        [JsonPropertyName("evaluation")]
        bool Evaluation { get; set; }

        [JsonPropertyName("control_statement_evaluation_count")]
        int EvaluationCount { get; set; }
    }
}
