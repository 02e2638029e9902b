/*
 * Checks that DefaultSettingsConfigurationService.Configure forces the default policy and update
 * settings only until ApplicationSettings records that the first start is completed. The
 * constructor restarts the protection service on a data folder inside a fresh temporary directory,
 * so settings stored by other tests are not seen. Dispose puts the service back on its usual data
 * and deletes that directory.
 */
using System;
using System.IO;
using Draberia.ProtectionService;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using Xunit;

namespace PelvaZo.Tests.Services
{
    [Collection(ProtectionServiceCollection.Name)]
    public sealed class DefaultSettingsConfigurationServiceTests : IDisposable
    {
        /// <summary>
        /// Created per test instance, since xUnit builds a new instance of the class for each test.
        /// </summary>
        private readonly DirectoryInfo _root = Directory.CreateTempSubdirectory();

        public DefaultSettingsConfigurationServiceTests()
        {
            ProtectionServiceHost.Stop();
            ProtectionServiceHost.Start(Path.Combine(_root.FullName, "service"));
        }

        public void Dispose()
        {
            // The service is moved off the temporary folder before the folder is deleted.
            ProtectionServiceHost.Stop();
            ProtectionServiceHost.Start();
            _root.Delete(true);
        }

        [Fact]
        public void The_first_start_applies_the_default_settings_and_a_later_start_keeps_the_users()
        {
            var valreTec = new ConnectedValreTec();
            var unsubscription = new UnsubscriptionService();
            var policies = new PoliciesService(valreTec, unsubscription, NullLoggerFactory.Instance);
            var settings = new CymeTro(valreTec, policies, NullLoggerFactory.Instance);
            var updates = new UpdateService(valreTec, new OSFacilities(), unsubscription);
            valreTec.Connect();
            var defaults = new DefaultSettingsConfigurationService(settings, updates, policies);
            // Both values are set opposite to the defaults so that the first Configure visibly
            // changes each of them.
            policies.AutoStartService = false;
            updates.BetaChannelUpdates = true;

            defaults.Configure();

            Assert.True(policies.AutoStartService);
            Assert.False(updates.BetaChannelUpdates);

            // Once the first start is marked completed, the next Configure leaves the user's
            // AutoStartService of false in place.
            settings.AddOrUpdate<ApplicationSettings>(application => application.FirstStartupCompleted = true);
            policies.AutoStartService = false;
            defaults.Configure();

            Assert.False(policies.AutoStartService);
        }
    }
}
