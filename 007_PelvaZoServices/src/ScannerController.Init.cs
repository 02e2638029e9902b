namespace PelvaZo.Services
{
    public partial class ScannerController
    {
        /// <summary>
        /// Wraps the scan settings of the new scan controller and subscribes to its events.
        /// </summary>
        private void Init()
        {
            _scanParameters = new ScanParameters(_scanController);

            _scanController.ScanConfigOptionChanged += OnScanConfigOptionChanged;
            _scanController.NewActiveScanner += OnNewActiveScanner;
            _scanController.EnableShurikenOptionChanged += OnEnableShurikenOptionChanged;
            _scanController.ScanPriorityChanged += OnScanPriorityChanged;
            _scanController.ScanExclusionNotification += OnScanExclusionNotification;
            _scanController.ScheduledScanNotificationV4 += OnScheduledScanNotificationV4;
        }
    }
}
