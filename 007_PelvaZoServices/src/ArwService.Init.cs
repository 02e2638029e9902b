/*
 * Connects the ransomware protection controller's callbacks, including both threat-detected
 * variants, to this service's handlers. Unlike the other Init methods, it loads no data first.
 */
namespace PelvaZo.Services
{
    public partial class ARWService
    {
        /// <summary>
        /// Subscribes to the events of the new ransomware protection controller.
        /// </summary>
        private void Init()
        {
            // Each call adds these handlers again, so a repeat on the same controller doubles
            // every callback.
            _arwController.StateChangedCallback += OnStateChangedCallback;
            _arwController.StatusChangedCallback += OnStatusChangedCallback;
            _arwController.ExclusionsUpdated += OnExclusionsUpdated;
            _arwController.DetectionCountCallback += OnDetectionCountCallback;
            _arwController.ThreatDetectedCallbackV2 += OnThreatDetectedCallbackV2;
            _arwController.ThreatDetectedCallbackExV2 += OnThreatDetectedCallbackExV2;
        }
    }
}
