/*
 * String keys for the experiment and journey conditional targets.
 */
namespace PelvaZo.Services.Iris.Interpreter
{
    public static class ConditionalParameterTargets
    {
        public const string Experiment = "experiment";
        public const string Journey = "journey";

    }
}
