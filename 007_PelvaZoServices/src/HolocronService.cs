/*
 * Holds the default subscription both in memory and in the settings model kept through _cymeTro.
 * Configure loads the saved value. UpdateDefaultSubscriptionAsync asks the account back end for
 * the user's keys through IHolocronApi, picks one, maps it to a LicenseSubscription and writes it
 * back to both places.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Holocron;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services
{
    /// <summary>
    /// Keeps the account's default subscription: read from the settings at start, refreshed from
    /// the account back end's keys and saved again.
    /// </summary>
    public class HolocronService : IHolocronService
    {
        /// <summary>
        /// The query asks only for the fields mapped below, so a field added to the mapping must be
        /// added here too or it stays empty.
        /// </summary>
        private const string KeystoneKeysQuery =
            "query { viewer { keystoneKeys { additionalSeatsLink friendlyProductName default " +
            "indicators { expiresOn expiresSoon } " +
            "modules { premium { volume { purchased used available } } privacy { volume { purchased used available } } } } } }";

        private readonly IHolocronApi _holocronApi;
        private readonly ICymeTro _cymeTro;
        private readonly ILogger _logger;

        public HolocronService(IHolocronApi holocronApi, ICymeTro cymeTro, ILoggerFactory loggerFactory)
        {
            _holocronApi = holocronApi;
            _cymeTro = cymeTro;
            _logger = loggerFactory.CreateLogger<HolocronService>();
        }

        public LicenseSubscription DefaultSubscription { get; private set; }

        public void Configure()
        {
            // A missing settings model leaves the subscription null.
            DefaultSubscription = _cymeTro.GetModel<HolocronServiceSettings>()?.DefaultSubscription;
        }

        /// <summary>
        /// The key marked default, else the first; when the back end gives no answer the known
        /// subscription stays and is returned.
        /// </summary>
        public async Task<LicenseSubscription> UpdateDefaultSubscriptionAsync(CancellationToken cancellationToken = default)
        {
            var response = await _holocronApi.DoRequestAsync<ViewerResponse, Variables>(KeystoneKeysQuery, cancellationToken: cancellationToken);
            // A null response and a parsed one with Succeeded false both count as no answer.
            if (response is not { Succeeded: true })
            {
                _logger.Warning("The default subscription could not be read from the account.");
                return DefaultSubscription;
            }

            // An answer with no keys yields null, which then replaces the known subscription and
            // is saved.
            var keys = response.Data?.Viewer?.KeystoneKeys?.ToList() ?? [];
            // Default is compared with true, so a null flag counts as not default.
            var key = keys.FirstOrDefault(k => k.Default == true) ?? keys.FirstOrDefault();
            // A key without a module still gets a module with an empty Volume, so callers can read
            // the volume without null checks.
            var subscription = key == null ? null : new LicenseSubscription
            {
                AdditionalSeatsLink = key.AdditionalSeatsLink,
                FriendlyProductName = key.FriendlyProductName,
                ExpiresOn = key.Indicators?.ExpiresOn,
                PremiumModule = new LicenseModule { Volume = key.Modules?.Premium?.Volume ?? new Volume() },
                PrivacyModule = new LicenseModule { Volume = key.Modules?.Privacy?.Volume ?? new Volume() }
            };

            DefaultSubscription = subscription;
            // Written through the settings update callback, so the next Configure restores this
            // value.
            _cymeTro.AddOrUpdate<HolocronServiceSettings>(settings => settings.DefaultSubscription = subscription);
            return subscription;
        }
    }
}
