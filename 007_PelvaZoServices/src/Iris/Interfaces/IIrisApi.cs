/*
 * Asynchronously fetches, per machine id, a control statement chain or a server control statement,
 * each as a string.
 */
namespace PelvaZo.Services.Iris.Interfaces
{
    public interface IIrisApi
    {
        Task<string> GetControlStatementChainAsync(string serverType, string controlPath, bool testingEnabled, string machineId);
        Task<string> GetServerControlStatementAsync(string refPath, string machineId);
    }
}
