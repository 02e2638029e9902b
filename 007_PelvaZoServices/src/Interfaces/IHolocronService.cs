/*
 * Holds a default license subscription, refreshed asynchronously through
 * UpdateDefaultSubscriptionAsync, and provides a separate Configure call.
 */
using PelvaZo.Services.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace PelvaZo.Services.Interfaces
{
    public interface IHolocronService
    {
        void Configure();
        LicenseSubscription DefaultSubscription { get; }
        Task<LicenseSubscription> UpdateDefaultSubscriptionAsync(CancellationToken cancellationToken = default);
    }
}
