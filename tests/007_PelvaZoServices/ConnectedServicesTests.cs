/*
 * Runs the program's services against the protection service host: threat and custom scans,
 * quarantine, restart and reconnect, settings, licensing and protection layers. Every test builds
 * its services before calling Connect, because Connect hands a scope of fresh controllers only to
 * the handlers subscribed to NewServiceContextCreated at that moment. Scans use a folder holding
 * one clean file and one file carrying the test signature. Every wait on a TaskCompletionSource is
 * bounded by a 20-second timeout, and the ScanAsync and CleanAsync helpers remove their handlers
 * after each wait.
 */
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;
using Draberia.ProtectionService;
using DryIoc;
using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using PelvaZo.Services.Services;
using Xunit;

namespace PelvaZo.Tests.Services
{
    /// <summary>
    /// The services on the connection the program makes: each gets its controller from the
    /// protection service's stand-in and works through it.
    /// </summary>
    [Collection(ProtectionServiceCollection.Name)]
    public sealed class ConnectedServicesTests : ProtectionServiceTest
    {
        /// <summary>
        /// The antivirus test file text, split over two literals. The scanner reports sample.com,
        /// which carries it, as the one threat, while readme.txt stays clean.
        /// </summary>
        private static readonly string s_testSignature = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";
        /// <summary>
        /// Bounds every wait on a scan, clean or restore event, so a missing event fails the test
        /// instead of hanging it.
        /// </summary>
        private static readonly TimeSpan s_timeout = TimeSpan.FromSeconds(20);

        /// <summary>The user's folders are those of a home of the test's own (the collection runs alone).</summary>
        [Fact]
        public async Task A_threat_scan_reports_its_phases_progress_and_the_threats_in_the_users_downloads()
        {
            // The home lies under the test root, so anything the scan reads or writes for the user
            // stays in the test's folders.
            string home = Path.Combine(_root.FullName, "home");
            // Saves the three variables so finally can restore them; one that was unset comes back
            // as null, which removes it again.
            var previous = new[] { "HOME", "TMPDIR", "XDG_CONFIG_HOME" }.ToDictionary(name => name, Environment.GetEnvironmentVariable);
            Environment.SetEnvironmentVariable("HOME", home);
            // TMPDIR and XDG_CONFIG_HOME are pointed under the same home, and the tmp folder is
            // created first so it exists.
            Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateDirectory(Path.Combine(home, "tmp")).FullName);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            try
            {
                // The items are planted in this home's Downloads folder, and the scan must find
                // the one infected file there.
                await ThreatScanAsync(ItemsToScan(Path.Combine(home, "Downloads")).Infected);
            }
            finally
            {
                foreach (var (name, value) in previous)
                {
                    Environment.SetEnvironmentVariable(name, value);
                }
            }
        }

        private async Task ThreatScanAsync(string infected)
        {
            var scanService = new ScanService(_valreTec, NullLoggerFactory.Instance, _unsubscription);
            _valreTec.Connect();
            // The test thread reads these lists only after completion, once the scan has raised
            // everything it will raise.
            var phases = new List<_ScanPhase>();
            var threats = new List<string>();
            var completed = new TaskCompletionSource();
            // Handlers are added before StartScan so that no early phase, threat or state change
            // is missed.
            scanService.ScanProgressEvent += progress => phases.Add(progress.ScanPhase);
            scanService.ThreatDetectedEvent += threat => threats.Add(threat.ObjectName);
            scanService.ScanStateChanged += state =>
            {
                if (state == ScanState.ScanState_Completed)
                {
                    completed.TrySetResult();
                }
            };

            // A threat scan takes no custom path; its parameters come from the service for that
            // scan type.
            scanService.StartScan(scanService.GetScanParameters(_ScanType.ThreatScan));
            await completed.Task.WaitAsync(s_timeout);

            // Distinct drops repeats on both sides, but the phases must still first appear in the
            // enum's value order, each at least once.
            Assert.Equal(Enum.GetValues<_ScanPhase>().Distinct(), phases.Distinct());
            // Exactly one threat, named by the infected file's full path.
            Assert.Equal([infected], threats);
            Assert.Single(scanService.CurrentScanThreats);
            // Two items, readme.txt and sample.com, and one of them is a threat.
            Assert.Equal(2ul, scanService.TotalScannedItems);
            Assert.Equal(1ul, scanService.TotalThreatsDetected);
        }

        [Fact]
        public async Task Quarantined_items_are_listed_restored_and_deleted()
        {
            // A scan and a clean service share one connection, so the clean works on results
            // produced by the scan.
            var scanService = new ScanService(_valreTec, NullLoggerFactory.Instance, _unsubscription);
            var cleanService = new CleanService(_valreTec, _unsubscription);
            _valreTec.Connect();
            var (folder, infected) = ItemsToScan(Path.Combine(_root.FullName, "items"));

            // The custom scan's results path feeds the clean, which quarantines the one threat
            // found.
            string resultsPath = await ScanAsync(scanService, folder);
            var quarantined = await CleanAsync(cleanService, resultsPath);

            // Quarantine takes the infected file off the disk.
            Assert.False(File.Exists(infected));
            Assert.Equal([quarantined], cleanService.GetQuarantineItems());
            // The quarantine entry still records the file's original path, and found reports that
            // the id was known.
            Assert.Equal(infected, cleanService.GetQuarantineData(quarantined, out bool found).ObjectPath);
            Assert.True(found);

            var restored = new TaskCompletionSource<RestoreQuarantineItemsCompleteDetails>();
            cleanService.RestoreQuarantineItemsComplete += details => restored.TrySetResult(details);
            // Returns whether the restore started; its outcome arrives later through
            // RestoreQuarantineItemsComplete.
            Assert.True(cleanService.StartRestoreQuarantineItems(_ClientType.ClientType_UI, "test", [quarantined]));
            var restoreResult = await restored.Task.WaitAsync(s_timeout);

            // One item restored: the file is back on disk and the quarantine is empty again.
            Assert.Equal(1, restoreResult.ItemsRestoredCount);
            Assert.True(File.Exists(infected));
            Assert.Empty(cleanService.GetQuarantineItems());

            // The restored file is scanned and cleaned again, so there is a fresh quarantine item
            // to delete.
            quarantined = await CleanAsync(cleanService, await ScanAsync(scanService, folder));
            cleanService.DeleteQuarantineItems(_ClientType.ClientType_UI, "test", [quarantined], out var errorCode, out _);

            // Deletion reports its result through the out error code, which must be success.
            Assert.Equal(_CCErrorCode._CC_ERROR_CODE_SUCCESS, errorCode);
            Assert.Empty(cleanService.GetQuarantineItems());
            // Deletion removes the item for good; unlike a restore, it does not bring the file
            // back.
            Assert.False(File.Exists(infected));
        }

        /// <summary>The reconnect after a restart hands every service the new controllers; the old scanner is gone.</summary>
        [Fact]
        public async Task After_the_service_restarts_the_reconnected_scan_service_runs_the_next_scan_and_reports_it_complete_once()
        {
            // Both services are created before the first Connect, so they receive the controllers
            // of both connections.
            var scanService = new ScanService(_valreTec, NullLoggerFactory.Instance, _unsubscription);
            var cleanService = new CleanService(_valreTec, _unsubscription);
            _valreTec.Connect();
            // Stops the host and starts it in a new folder, so the controllers handed out by the
            // first Connect belong to a service that has stopped.
            ProtectionServiceHost.Stop();
            ProtectionServiceHost.Start(Path.Combine(_root.FullName, "service"));

            // Reconnecting opens a new scope and raises NewServiceContextCreated again for the
            // same services.
            _valreTec.Connect(isReconnecting: true);
            var completions = new List<ScanState>();
            // Only completions are collected, so Assert.Single shows the scan completed once even
            // though the service was connected twice.
            scanService.ScanStateChanged += state => completions.AddRange(state == ScanState.ScanState_Completed ? [state] : []);
            await ScanAsync(scanService, ItemsToScan(Path.Combine(_root.FullName, "items")).Folder);

            Assert.Single(completions);
            // The clean service reads the restarted service, whose quarantine is empty.
            Assert.Empty(cleanService.GetQuarantineItems());
        }

        /// <summary>A scan of an empty path is a scan of nothing; the scanner it ran on then shuts down and the next scan runs.</summary>
        [Fact]
        public async Task A_scan_of_an_empty_path_completes_and_after_the_scanner_shuts_down_the_next_scan_runs()
        {
            // Connected only once; the same service runs both scans.
            var scanService = new ScanService(_valreTec, NullLoggerFactory.Instance, _unsubscription);
            _valreTec.Connect();

            // An empty string is added as the only custom path; the scan still completes and
            // counts no items.
            await ScanAsync(scanService, string.Empty);
            Assert.Equal(0ul, scanService.TotalScannedItems);
            // The shutdown is awaited under the same timeout, and afterwards the service reports
            // Idle.
            await scanService.ShutdownAsync().WaitAsync(s_timeout);
            Assert.Equal(ScanState.ScanState_Idle, scanService.GetScanState());
            await ScanAsync(scanService, ItemsToScan(Path.Combine(_root.FullName, "items")).Folder);

            // The second scan counts the folder's two files.
            Assert.Equal(2ul, scanService.TotalScannedItems);
        }

        [Fact]
        public void Settings_set_through_the_services_read_back()
        {
            // Both are created before Connect, so their setters and getters go through the
            // controllers of that connection.
            var policiesService = new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance);
            var scannerController = new ScannerController(_valreTec, NullLoggerFactory.Instance, _unsubscription);
            _valreTec.Connect();

            policiesService.CloseNotifyTimeout = 30;
            policiesService.DisplayLanguage = "de";
            scannerController.ScanRootkit = true;

            // 30 reads back as an unsigned value, hence 30u.
            Assert.Equal(30u, policiesService.CloseNotifyTimeout);
            Assert.Equal("de", policiesService.DisplayLanguage);
            Assert.True(scannerController.ScanRootkit);
        }

        [Fact]
        public async Task Activating_with_a_key_is_refused()
        {
            var policiesService = new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance);
            // The license service takes the ICymeTro resolved from _valreTec, so it is registered
            // there first.
            _valreTec.Register<ICymeTro>(new CymeTro(_valreTec, policiesService, NullLoggerFactory.Instance));
            var licenseService = new LicenseService(_valreTec, NullLoggerFactory.Instance, _unsubscription, _valreTec.Resolve<ICymeTro>(), new OSFacilities());
            _valreTec.Connect();

            // A made-up key in groups of four: activation fails and the premium state stays Free.
            var result = await licenseService.ActivateV3Async("ABCD-EFGH-IJKL-MNOP", _LicenseRedeemMethod.LicenseRedeemKey);

            Assert.NotEqual(_ReturnCode.SDK_ERR_SUCCESS, result);
            Assert.Equal(_LicenseStateEnum.Free, licenseService.LicenseStatePremium);
        }

        [Fact]
        public void After_the_connection_the_licence_holds_this_machines_id_and_installation_token_and_its_state_cannot_be_written()
        {
            var policiesService = new PoliciesService(_valreTec, _unsubscription, NullLoggerFactory.Instance);
            _valreTec.Register<ICymeTro>(new CymeTro(_valreTec, policiesService, NullLoggerFactory.Instance));
            var licenseService = new LicenseService(_valreTec, NullLoggerFactory.Instance, _unsubscription, _valreTec.Resolve<ICymeTro>(), new OSFacilities());
            _valreTec.Connect();
            // A separate connection straight to the host exposes the license controller itself, to
            // compare with what the service reports.
            var licenseController = (ILicenseControllerX)((IValreTecControllerX)ProtectionServiceHost.Connect(ProtectionServiceHost.ValreTecClassId, "tests")).LicenseController;

            Assert.NotEmpty(licenseService.MachineId);
            // The machine id must equal the one MbCutService computes on this machine.
            Assert.Equal(new MbCutService().GetMachineID(), licenseService.MachineId);
            Assert.False(string.IsNullOrEmpty(licenseService.InstallationToken));
            // The service's installation token is the controller's own, read through the other
            // connection.
            Assert.Equal(licenseController.InstallationToken, licenseService.InstallationToken);
            // Writing the state through COM throws, and the state read back afterwards is still
            // free.
            Assert.Throws<COMException>(() => licenseController.LicenseState = _LicenseStateEnum.LicenseStateLicensed);
            Assert.Equal(_LicenseStateEnum.LicenseStateFree, licenseController.LicenseState);
        }

        [Fact]
        public void A_free_install_cannot_start_a_premium_protection_layer()
        {
            // All four layers share one OSFacilities and the same connection.
            var os = new OSFacilities();
            var rtpService = new RTPService(_valreTec, os, NullLoggerFactory.Instance, _unsubscription);
            var mwacService = new MWACService(_valreTec, os, _unsubscription, NullLoggerFactory.Instance);
            var arwService = new ARWService(_valreTec, os, NullLoggerFactory.Instance, _unsubscription);
            var aeService = new AeService(_valreTec, os, _unsubscription, NullLoggerFactory.Instance);
            _valreTec.Connect();

            // Each layer is started on a free install; the assertions below show it ends disabled
            // with a product-failure status instead of throwing.
            rtpService.StartProtection();
            mwacService.StartProtection();
            arwService.StartProtection();
            aeService.StartProtection();

            Assert.Equal((_RTPState.RTPStateDisabled, _RTPStatus.RTP_FINISHED_ENABLED_PRODUCT_FAILURE), (rtpService.State, rtpService.Status));
            Assert.Equal((_MwacState.MwacStateDisabled, _MwacStatus.MWAC_FINISHED_ENABLED_PRODUCT_FAILURE), (mwacService.ProtectionState, mwacService.ProtectionStatus));
            Assert.Equal((_ArwState.ArwStateDisabled, _ArwStatus.ARW_FINISHED_ENABLED_PRODUCT_FAILURE), (arwService.ProtectionState, arwService.ProtectionStatus));
            Assert.Equal((_AeState.AeStateDisabled, _AeStatus.AE_FINISHED_ENABLED_PRODUCT_FAILURE), (aeService.ProtectionState, aeService.ProtectionStatus));
            // No layer reports protection as enabled after the failed starts.
            Assert.False(rtpService.IsProtectionEnabled || mwacService.IsProtectionEnabled || arwService.IsProtectionEnabled || aeService.IsProtectionEnabled);
        }

        private (string Folder, string Infected) ItemsToScan(string path)
        {
            // CreateDirectory returns the folder even when it already exists, and the two writes
            // below then overwrite both files.
            string folder = Directory.CreateDirectory(path).FullName;
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "nothing to find here");
            string infected = Path.Combine(folder, "sample.com");
            File.WriteAllText(infected, s_testSignature);
            return (folder, infected);
        }

        /// <summary>
        /// Runs one custom scan of folder and returns the intermediate results path that CleanAsync
        /// takes.
        /// </summary>
        private static async Task<string> ScanAsync(ScanService scanService, string folder)
        {
            var completed = new TaskCompletionSource();
            void OnStateChanged(ScanState state)
            {
                if (state == ScanState.ScanState_Completed)
                {
                    completed.TrySetResult();
                }
            }

            // Subscribed before StartScan so a fast completion is not missed, and removed
            // afterwards so handlers do not pile up over later scans.
            scanService.ScanStateChanged += OnStateChanged;
            var parameters = scanService.GetScanParameters(_ScanType.ScanType_Custom);
            parameters.AddCustomScanPath(folder);
            scanService.StartScan(parameters);
            await completed.Task.WaitAsync(s_timeout);
            scanService.ScanStateChanged -= OnStateChanged;
            // The results are read only after completion, so they cover the whole scan.
            return scanService.GetIntermediateScanResults();
        }

        /// <summary>
        /// Queues a clean of the results and returns the id of the first quarantine item added;
        /// TrySetResult ignores any item after it.
        /// </summary>
        private static async Task<string> CleanAsync(CleanService cleanService, string resultsPath)
        {
            var added = new TaskCompletionSource<string>();
            void OnAdded(QuarantineItemAddedDetails details) => added.TrySetResult(details.QuarantineItemId);
            cleanService.QuarantineItemAdded += OnAdded;
            cleanService.QueueClean(_ClientType.ClientType_UI, "test", resultsPath, [], false);
            string id = await added.Task.WaitAsync(s_timeout);
            cleanService.QuarantineItemAdded -= OnAdded;
            return id;
        }
    }
}

namespace PelvaZo.Tests.Services
{
    /// <summary>
    /// Joins the services to the connection as ValreTec does after connecting (ValreTec itself
    /// needs a WPF dispatcher): one scope per connection holding each controller under its X
    /// interface, and one NewServiceContextCreated per controller.
    /// </summary>
    internal sealed class ConnectedValreTec : IValreTec
    {
        /// <summary>
        /// Register puts instances at the root of this container, and each Connect opens a new
        /// scope on it that holds that connection's controllers.
        /// </summary>
        private readonly Container _container = new();

        /// <summary>
        /// Of these events only NewServiceContextCreated is ever raised here; the rest exist to
        /// meet the interface.
        /// </summary>
        public event Action<bool> DelayedStartChanged;
        public event Action<int> DelayIntervalChanged;
        public event Action<_SCLogLevel> LogLevelChanged;
        public event Action ServiceStopping;
        public event Action UIComponentsUpdated;
        public event Action ShutdownUI;
        public event Action<IResolverContext, _ControllerId> NewServiceContextCreated;
        public event Action<bool> SystemIdleStateChanged;

        /// <summary>
        /// Product details are null, except ProductCode and ProductVersion, which Connect copies
        /// from the controller.
        /// </summary>
        public string AffiliateId => null;
        public string AffiliateName => null;
        public bool DelayedStart { get; set; }
        public int DelayInterval { get; set; }
        public _SCLogLevel LogLevel { get; set; }
        public string ProductBuild => null;
        public string ProductCode { get; private set; }
        public string ShortProductName => null;
        public string LongProductName => null;
        public string ProductVersion { get; private set; }
        public bool TryAccessSolsalixController => false;
        public bool IsSystemIdle => false;
        public string DataDir => null;
        public string InstallDir => null;

        /// <summary>
        /// Instances registered at the root can also be resolved from every scope opened later.
        /// </summary>
        public void Register<T>(T instance) => _container.RegisterInstance(typeof(T), instance);

        public T Resolve<T>() => _container.Resolve<T>();

        public void Connect(bool isReconnecting = false)
        {
            // Blocks on the asynchronous connect, so this method can stay synchronous as the
            // interface declares it.
            var controller = new ValreTecConnectionFactory().ConnectAsync(isReconnecting).GetAwaiter().GetResult();
            ProductVersion = controller.ProductVersion;
            ProductCode = controller.ProductCode;
            var context = _container.OpenScope();
            // Each controller is put into this scope under its X interface, so a service resolving
            // from the context gets this connection's controller.
            context.Use(controller);
            context.Use((IPoliciesControllerX)controller.PoliciesController);
            context.Use((ILicenseControllerX)controller.LicenseController);
            context.Use((IScanControllerX)controller.ScanController);
            context.Use((ICleanControllerX)controller.CleanController);
            context.Use((IUpdateControllerX)controller.UpdateController);
            context.Use((ICloudControllerX)controller.CloudController);
            context.Use((ITelemetryControllerX)controller.TelemetryController);
            context.Use((ILogControllerX)controller.LogController);
            context.Use((IVPNControllerX)controller.VPNController);
            context.Use((IRTPControllerX)controller.RTPController);
            context.Use((IMWACControllerX)controller.MWACController);
            context.Use((IArwControllerX)controller.ArwController);
            context.Use((IAEControllerX)controller.AeController);
            // The same scope goes out with every id. The scope also holds the cloud and log
            // controllers, which have no id in this list.
            foreach (var controllerId in new[] { _ControllerId.CID_Policies, _ControllerId.CID_License, _ControllerId.CID_Scan, _ControllerId.CID_Remediation, _ControllerId.CID_VPN, _ControllerId.CID_Update,
                         _ControllerId.CID_RTP, _ControllerId.CID_MWAC, _ControllerId.CID_ARW, _ControllerId.CID_AE, _ControllerId.CID_Telemetry })
            {
                NewServiceContextCreated?.Invoke(context, controllerId);
            }
        }

        /// <summary>
        /// Both throw NotSupportedException, so any call to them fails the test at once.
        /// </summary>
        public void ProceedWithUIUpdate(uint sessionID) => throw new NotSupportedException();

        public void Stop() => throw new NotSupportedException();
    }
}
