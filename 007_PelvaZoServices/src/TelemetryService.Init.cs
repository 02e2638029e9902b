namespace PelvaZo.Services
{
    public partial class TelemetryService
    {
        /// <summary>
        /// Reads the data-collection setting of the new telemetry controller and subscribes to its
        /// events.
        /// </summary>
        private void Init()
        {
            _allowDataCollection = _telemetryController.AllowDataCollection;

            _telemetryController.TelemetryConfigChanged += OnTelemetryConfigChanged;
            _telemetryController.DomainComputersCountResponse += OnDomainComputersCountResponse;
        }
    }
}
