/*
 * Checks that ValreTecConnectionFactory.ConnectAsync reaches the protection service hosted in this
 * process and returns a root controller with every listed controller loaded. The tests share
 * ProtectionServiceHost, which is one per process, so each test starts or stops it itself. The
 * collection at the end keeps them from running in parallel. A test that stops the service must
 * start it again, or later tests in the collection find no service. The retry test brings the
 * service up late to show that a reconnecting connect waits for it, and the last test keeps it
 * down to show the not-responding failure.
 */
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;
using Draberia.ProtectionService;
using PelvaZo.Services.Exceptions;
using PelvaZo.Services.Interfaces.Controllers;
using PelvaZo.Services.Services;
using Xunit;

namespace PelvaZo.Tests.Services
{
    /// <summary>
    /// The connection the program starts with, to the protection service's stand-in. The service
    /// is one per process, so these tests run one at a time.
    /// </summary>
    [Collection(ProtectionServiceCollection.Name)]
    public class ConnectionTests
    {
        /// <summary>
        /// Every controller id the first test requires IsControllerLoaded to report; adding an id
        /// here makes the test demand that controller too.
        /// </summary>
        private static readonly _ControllerId[] s_controllers =
        [
            _ControllerId.CID_Policies, _ControllerId.CID_License, _ControllerId.CID_Scan, _ControllerId.CID_Remediation,
            _ControllerId.CID_Update, _ControllerId.CID_Cloud, _ControllerId.CID_Telemetry, _ControllerId.CID_SelfProtection,
            _ControllerId.CID_VPN, _ControllerId.CID_RTP, _ControllerId.CID_MWAC, _ControllerId.CID_ARW, _ControllerId.CID_AE,
        ];

        [Fact]
        public async Task Connecting_gives_the_root_controller_that_loads_every_controller()
        {
            // Starting here rather than relying on an earlier test keeps this test independent of
            // the order the collection runs in.
            ProtectionServiceHost.Start();

            IValreTecControllerX controller = await new ValreTecConnectionFactory().ConnectAsync();

            Assert.All(s_controllers, id => Assert.True(controller.IsControllerLoaded(id)));
            Assert.IsAssignableFrom<IPoliciesControllerX>(controller.PoliciesController);
            Assert.IsAssignableFrom<ILicenseControllerX>(controller.LicenseController);
            Assert.IsAssignableFrom<ICleanControllerX>(controller.CleanController);
            Assert.IsAssignableFrom<IUpdateControllerX>(controller.UpdateController);
            Assert.IsAssignableFrom<ICloudControllerX>(controller.CloudController);
            Assert.IsAssignableFrom<ITelemetryControllerX>(controller.TelemetryController);
            Assert.IsAssignableFrom<ILogControllerX>(controller.LogController);
            // The scan and AE controllers are only checked for non-null, not for an interface
            // type.
            Assert.NotNull(controller.ScanController);
            Assert.NotNull(controller.AeController);
        }

        [Fact]
        public async Task Connecting_retries_until_the_service_answers()
        {
            ProtectionServiceHost.Stop();
            // The service comes up about 1.2 seconds after the connect begins, so ConnectAsync
            // must keep retrying at least that long; the continuation is kept so it can be awaited
            // below.
            var serviceStarts = Task.Delay(1200).ContinueWith(_ => ProtectionServiceHost.Start());

            IValreTecControllerX controller = await new ValreTecConnectionFactory().ConnectAsync(isReconnecting: true);

            // Awaited so that Start has finished, and any exception from it surfaces, before the
            // assertion.
            await serviceStarts;
            Assert.True(controller.IsControllerLoaded(_ControllerId.CID_Scan));
        }

        [Fact]
        public async Task A_service_that_never_answers_fails_as_not_responding()
        {
            ProtectionServiceHost.Stop();
            try
            {
                // With the service down and nothing starting it, the reconnecting connect gives up
                // and carries the underlying COM failure as its inner exception.
                var error = await Assert.ThrowsAsync<ValreTecNotRespondingException>(() => new ValreTecConnectionFactory().ConnectAsync(isReconnecting: true));

                Assert.IsType<COMException>(error.InnerException);
            }
            finally
            {
                // Restarting in finally leaves the service running for the next test in the
                // collection even when an assertion fails.
                ProtectionServiceHost.Start();
            }
        }
    }

    /// <summary>
    /// Tests naming this collection never run in parallel with each other, since they all share the
    /// one service per process.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ProtectionServiceCollection
    {
        public const string Name = "Protection service";
    }
}
