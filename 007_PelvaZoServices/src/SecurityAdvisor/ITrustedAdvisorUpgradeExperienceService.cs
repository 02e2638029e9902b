/*
 * Exposes the current protection layers status, an event that carries a status value, and a call
 * to start monitoring.
 */
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.SecurityAdvisor
{
    public interface ITrustedAdvisorUpgradeExperienceService
    {
        event Action<ProtectionLayersStatus> ProtectionLayersStatusChanging;

        ProtectionLayersStatus ProtectionLayersStatus { get; }

        void StartMonitoringProtectionLayers();
    }
}
