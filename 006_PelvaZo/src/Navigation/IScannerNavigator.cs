using PelvaZo.Enums;
using Prism.Regions;

namespace PelvaZo.Navigation;

public interface IScannerNavigator
{
    /// <summary>
    /// Determines if the threats page should be shown based on post-reboot cure state.
    /// </summary>
    bool ShowThreatsPage { get; }

    /// <summary>
    /// Opened and closed calls mark the scanner panel's lifetime, so navigation can be tracked
    /// while the panel is shown.
    /// </summary>
    void ScannerPanelOpened();

    void ScannerPanelClosed();

    void CloseThreatsPage();

    /// <summary>
    /// Records that the threats page was shown, which ShowThreatsPage can take into account.
    /// </summary>
    void ThreatsPageShown();

    /// <summary>
    /// Navigate to the specified Scanner UI screen, optionally using navigation parameters.
    /// </summary>
    void NavigateScannerPage(ScannerEnums.ScannerPage scannerPage, NavigationParameters navigationParameters = null);

    void HandleScannerNavigation();
}
