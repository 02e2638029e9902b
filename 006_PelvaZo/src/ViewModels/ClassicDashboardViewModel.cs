/*
 * Populates the classic dashboard's sub-regions with their card views each time the dashboard is
 * navigated to, after logging a "Show Dashboard" telemetry event. Each RequestNavigate pairs a
 * region name with a view name as plain strings, which must match the region and view
 * registrations.
 */
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class ClassicDashboardViewModel: BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IRegionManager _regionManager;
    private readonly IAmplitudeService _amplitudeService;

    public ClassicDashboardViewModel(
        IRegionManager regionManager,
        IAmplitudeService amplitudeService)
    {
        _regionManager = regionManager;
        _amplitudeService = amplitudeService;
    }

    /// <summary>
    /// True keeps the dashboard instance in its region, so repeat visits reuse it and rerun
    /// OnNavigatedTo.
    /// </summary>
    public bool KeepAlive => true;
    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Logged on every navigation to the dashboard, not only the first.
        _amplitudeService.AddEvent("Show Dashboard");
        
        // These requests repeat on every visit, so each card region is asked to show its view
        // again.
        _regionManager.RequestNavigate("ClassicScannerDashboardRegion",
            "ClassicScannerCardView");

        _regionManager.RequestNavigate("ClassicDetectionHistoryDashboardRegion",
            "ClassicDetectionHistoryCardView");

        _regionManager.RequestNavigate("ClassicRealTimeProtectionDashboardRegion",
            "ClassicRealTimeProtectionCardView");
        
        _regionManager.RequestNavigate("ClassicVPNDashboardRegion",
            "ClassicVPNCardView");

        _regionManager.RequestNavigate("ClassicSecurityAdvisorOtherDevicesRegion",
            "ClassicSecurityAdvisorOtherDevicesCardView");

        _regionManager.RequestNavigate("ClassicDashboardNotificationArea",
            "ClassicDashboardNotificationAreaView");
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }
}
