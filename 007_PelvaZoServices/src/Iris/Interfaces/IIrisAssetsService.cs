/*
 * Caches a message's assets asynchronously, then looks up or removes one cached asset by id,
 * Try-style.
 */
using PelvaZo.Services.Iris.Models.ControlStatementChain;

namespace PelvaZo.Services.Iris.Interfaces
{
    public interface IIrisAssetsService
    {
        Task CacheAssetsForMessageAsync(Message message, CancellationToken cancellationToken = default);
        bool TryGetAsset(string id, out object asset);
        bool TryRemoveAsset(string id);
    }
}
