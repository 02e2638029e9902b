/*
 * Runs a single asynchronous operation and returns its outcome as a bool.
 */
using System.Threading.Tasks;

namespace PelvaZo.Services.Interfaces
{
    public interface IIrisService
    {
        Task<bool> ExecuteAsync();
    }
}
