namespace PelvaZo.Services;

using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using Microsoft.Extensions.Logging;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

/// <summary>
/// The threshold check both prompt methods share: the deep scan is offered, in the scanner's
/// advanced scan selection, once the detections reach the threshold the registry sets.
/// </summary>
public partial class DeepScanPromptService
{
    private bool CheckThresholdAndShowDeepScanPrompt(int detectionsCount)
    {
        var threshold = _registryService.GetDeepScanThreshold();
        if (detectionsCount < threshold)
        {
            return false;
        }

        _logger.LogInformation($"Showing the deep scan prompt for {detectionsCount} detections (threshold {threshold})");
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Scanner,
            new NavigationParameters
            {
                { "tab", ScannerTab.ScanStatus },
                { "scannerPage", ScannerEnums.ScannerPage.Select },
                { "pageNavigationParameters", new NavigationParameters { { "showAdvancedScanSelect", true } } }
            });
        return true;
    }
}
