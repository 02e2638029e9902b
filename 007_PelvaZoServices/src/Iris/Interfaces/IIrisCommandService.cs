/*
 * Executes a message's call to action; varId defaults to an empty string.
 */
using PelvaZo.Services.Iris.Models.ControlStatementChain;

namespace PelvaZo.Services.Iris.Interfaces
{
    public interface IIrisCommandService
    {
        void Execute(Message message, CallToAction callToAction, string varId = "");
    }
}
