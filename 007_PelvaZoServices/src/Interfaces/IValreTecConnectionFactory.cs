/*
 * StartConnecting returns nothing, while ConnectAsync is cancellable and returns a controller that
 * may be null.
 */
using PelvaZo.Services.Interfaces.Controllers;
using System.Threading;
using System.Threading.Tasks;

namespace PelvaZo.Services.Interfaces
{
    public interface IValreTecConnectionFactory
    {
        void StartConnecting();
        Task<IValreTecControllerX?> ConnectAsync(bool isReconnecting = false, CancellationToken cancellationToken = default);
    }
}
