/*
 * Checks that a settings group saved as an empty JSON array is replaced by its defaults when
 * CymeTro starts again. The first PoliciesService writes the empty array, and a second
 * ConnectedValreTec with its own CymeTro plays the next start.
 */
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using Xunit;

namespace PelvaZo.Tests.Services
{
    /// <summary>The settings groups the program keeps in the protection service's client data.</summary>
    [Collection(ProtectionServiceCollection.Name)]
    public sealed class CymeTroTests : ProtectionServiceTest
    {
        [Fact]
        public void A_settings_group_stored_as_an_empty_array_is_read_as_its_defaults_at_the_next_start()
        {
            var policies = new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance);
            _ = new CymeTro(_valreTec, policies, NullLoggerFactory.Instance);
            _valreTec.Connect();
            policies.SaveClientData("UI_ScanSettings", "[]");

            // The new connection's CymeTro reads the empty array and writes defaults back, which
            // the final assertion sees through the first PoliciesService.
            var valreTec = new ConnectedValreTec();
            var settings = new CymeTro(valreTec, new PoliciesService(valreTec, _unsubscription, NullLoggerFactory.Instance), NullLoggerFactory.Instance);
            valreTec.Connect();

            Assert.NotNull(settings.GetModel<ScanSettings>());
            Assert.NotEqual("[]", policies.LoadClientData("UI_ScanSettings"));
        }
    }
}
