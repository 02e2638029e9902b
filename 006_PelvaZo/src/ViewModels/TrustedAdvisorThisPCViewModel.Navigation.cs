/*
 * Subscribes to the advisor, score and license events and to the advisor's requests to open
 * panels. It then rebuilds the five item groups from the advisor's monitored items and shows the
 * current score.
 */
using PelvaZo.Services;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The arrival half of the page's navigation: it subscribes what OnNavigatedFrom unsubscribes
    /// and fills the item groups from the monitored items.
    /// </summary>
    public partial class TrustedAdvisorThisPcViewModel
    {
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _securityAdvisorService.MonitoredItemChanged += OnMonitoredItemChanged;
            _advisorScoreService.ScoreUpdated += OnScoreUpdated;
            _licenseService.LicenseStatePremiumChanged += OnLicenseStateChanged;

            _securityAdvisorService.OpenTamperProtectionPanel += OnOpenTamperProtection;
            _securityAdvisorService.OpenScannerPanel += OnOpenScannerPanel;
            _securityAdvisorService.OpenScanSchedulePanel += OnOpenScanSchedulePanel;
            _securityAdvisorService.OpenDFPScanPage += OnOpenDFPScanPage;
            _securityAdvisorService.OpenIdentityProtection += OnOpenIdentityProtection;
            _securityAdvisorService.OpenPrivacyControls += OnOpenPrivacyControls;
            _securityAdvisorService.OpenRemoteDesktopPrograms += OnOpenRemoteDesktopPrograms;
            _securityAdvisorService.OpenWebcamMonitoring += OnOpenWebcamMonitoring;

            // Cleared first, so the groups hold only what the loop below passes in.
            ProblemItems.Clear();
            SuggestionItems.Clear();
            SuccessItems.Clear();
            LockedItems.Clear();
            IgnoredItems.Clear();
            foreach (var item in _securityAdvisorService.MonitoredItems)
            {
                OnSafeMonitoredItemChanged(item);
            }

            // Called directly so the score shows without waiting for the next ScoreUpdated.
            OnScoreUpdated(_advisorScoreService.Score);
            _amplitudeService.AddEvent("Open TrustedAdvisor", null);
        }
    }
}
