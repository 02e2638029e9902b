/*
 * Runs a control statement chain for a machine with a service start time, returning a bool
 * asynchronously; it also accepts a Serilog logger.
 */
using PelvaZo.Services.Iris.Models.ControlStatementChain;
using Serilog;

namespace PelvaZo.Services.Iris.Interfaces
{
    public interface IIrisInterpreter
    {
        void SetLogger(ILogger logger);
        Task<bool> Run(ControlStatementChain controlStatementChain, string machineId, DateTime serviceStartTime);
    }
}
