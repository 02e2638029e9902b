using Draberia.Protection.Interop;

namespace PelvaZo.Services
{
    public partial class ScanService
    {
        /// <summary>
        /// Subscribes to the scan controller's counters and active-scanner changes, and creates
        /// the scanner this service drives, so the scan state can be read before a scan starts.
        /// </summary>
        private void Init()
        {
            _scanController.ScanCountChanged += OnScanCountChanged;
            _scanController.PupDetectionCountChanged += OnDetectionCountChanged;
            _scanController.PumDetectionCountChanged += OnDetectionCountChanged;
            _scanController.NewActiveScanner += OnNewActiveScanner;

            if (_scanner != null)
            {
                UnsubscribeFromCallbacks(_scanner);
            }

            _scanner = CreateScanner();
        }

        private void SubscribeToCallbacks(scanner scanner)
        {
            scanner.ScanStateChangedCallback += OnScanStateChanged;
            scanner.ScanProgressCallback += OnScanProgressEvent;
            scanner.ThreatDetectedCallback += OnThreatDetectedEvent;
        }

        private void UnsubscribeFromCallbacks(scanner scanner)
        {
            scanner.ScanStateChangedCallback -= OnScanStateChanged;
            scanner.ScanProgressCallback -= OnScanProgressEvent;
            scanner.ThreatDetectedCallback -= OnThreatDetectedEvent;
        }
    }
}
