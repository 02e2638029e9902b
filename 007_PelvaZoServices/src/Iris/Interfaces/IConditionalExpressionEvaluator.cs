/*
 * Declares boolean checks that compare a client condition, a client flag or a message against an
 * operator and a string value. It also takes a Serilog logger and a separate configuration call.
 * indentLevel defaults to 0.
 */
using Serilog;

namespace PelvaZo.Services.Iris.Interfaces
{
    public interface IConditionalExpressionEvaluator
    {
        bool EvaluateClientCondition(string clientCondition, string comparisonOperator, string conditionalValue, int indentLevel = 0);
        bool EvaluateClientFlag(string clientFlagName, string comparisonOperator, string conditionalValue, int indentLevel = 0);
        bool EvaluateMessageConditional(string messageId, string comparisonType, string comparisonOperator, string conditionalValue, int indentLevel = 0);
        void SetLogger(ILogger logger);
        void Configure();
    }
}
