/*
 * String keys for two kinds of conditional parameter: client flag and message.
 */
namespace PelvaZo.Services.Iris.Interpreter
{
    public static class ConditionalParameterNamespaces
    {
        public const string ClientFlag = "client_flag";
        public const string Message = "message";
    }
}
