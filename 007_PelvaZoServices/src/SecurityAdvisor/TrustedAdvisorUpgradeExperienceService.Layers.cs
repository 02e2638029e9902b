namespace PelvaZo.Services.SecurityAdvisor
{
    public partial class TrustedAdvisorUpgradeExperienceService
    {
        /// <summary>
        /// Any layer's status change re-evaluates all four layers from their services' current
        /// statuses.
        /// </summary>
        private void OnProtectionStatusChanged<TStatus>(TStatus _)
        {
            OnProtectionLayersStatusChanging(_mwacService.ProtectionStatus, _rtpService.Status, _arwService.ProtectionStatus, _aeService.ProtectionStatus);
        }
    }
}
