/*
 * Tracks a list of monitored security items. Callers can ignore, resolve or restore an item, and
 * MonitoredItemChanged and NewProblem report changes. The Open events carry no data and name a
 * panel or page for a listener to show. Remote desktop monitoring keeps a state per app name,
 * which is set asynchronously, and the installed remote desktop app lookup both returns a task and
 * has a loaded event carrying the same collection type.
 */
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Models;
using System.ServiceProcess;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Interfaces;

public interface ISecurityAdvisorService
{
    event Action<SecurityAdvisorItem> MonitoredItemChanged;
    event Action<SecurityAdvisorItem> NewProblem;

    event Action OpenTamperProtectionPanel;
    event Action OpenScannerPanel;
    event Action OpenScanSchedulePanel;
    event Action OpenDFPScanPage;
    event Action OpenIdentityProtection;
    event Action OpenPrivacyControls;
    event Action OpenRemoteDesktopPrograms;
    event Action OpenWebcamMonitoring;
    event Action<string, SecurityAdvisorEnums.RdpItemState> RdpMonitoredItemStateChanged;
    event Action<IReadOnlyCollection<InstalledApplication>> InstalledRemoteDesktopApplicationsLoaded;

    IReadOnlyList<SecurityAdvisorItem> MonitoredItems { get; }
    void InitAndRegisterToService();
    void IgnoreItem(SecurityAdvisorItem item);
    void ResolveItem(SecurityAdvisorItem item);
    /// <summary>
    /// requestNewScore defaults to true, so a plain RestoreItem call also asks for a new score;
    /// passing false leaves the score to a later CalculateAdvisorScore call.
    /// </summary>
    void RestoreItem(SecurityAdvisorItem item, bool requestNewScore = true);
    void UpdateOnDemandStates();

    void UpdateOnDemandState(SecurityAdvisorEnums.MonitoredItem monitoredItem);
    void CalculateAdvisorScore();
    /// <summary>
    /// SuggestionItems is a separate read-only list, and IsSuggestion tests a single item against
    /// that split.
    /// </summary>
    IReadOnlyList<SecurityAdvisorItem> SuggestionItems { get; }
    bool IsSuggestion(SecurityAdvisorItem item);
    bool RdpMonitoring { get; set; }
    SecurityAdvisorEnums.RdpItemState GetRdpMonitoredItemState(string appName);
    Task SetRdpMonitoredItemStateAsync(string appName, SecurityAdvisorEnums.RdpItemState rdpItemState);
    Task<IReadOnlyCollection<InstalledApplication>> GetInstalledRemoteDesktopApplicationsAsync();
}
