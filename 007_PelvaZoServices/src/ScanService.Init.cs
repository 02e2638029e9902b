using System.Runtime.InteropServices;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;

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
                // The old scanner belongs to the service the connection had before; when that
                // service has gone, dropping its callbacks fails with a COM error, which is logged.
                try
                {
                    UnsubscribeFromCallbacks(_scanner);
                }
                catch (COMException ex)
                {
                    _logger?.LogWarning(ex, "Error while unsubscribing from the previous scanner");
                }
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
