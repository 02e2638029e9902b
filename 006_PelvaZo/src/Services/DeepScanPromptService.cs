/*
 * Decides whether to show a deep-scan prompt from a detections count. The count is either passed
 * in directly or stored in application settings by PersistOmniscanDetectionsCount and read back
 * later by ShowOmniscanDeepScanPromptIfNecessary.
 */
namespace PelvaZo.Services;


using Dto;
using Helpers;
using Interfaces;
using PelvaZo.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Events;
using static Core.ApplicationConstants;

public partial class DeepScanPromptService(
    ILoggerFactory loggerFactory,
    ICymeTro cymeTro,
    IRegistryService registryService,
    IEventAggregator eventAggregator) : IDeepScanPromptService
{
    private readonly ILogger<DeepScanPromptService> _logger = loggerFactory.CreateLogger<DeepScanPromptService>();
    private readonly ICymeTro _cymeTro = cymeTro;
    private readonly IRegistryService _registryService = registryService;
    private readonly IEventAggregator _eventAggregator = eventAggregator;

    public void PersistOmniscanDetectionsCount(int detectionsCount)
    {
        _cymeTro.AddOrUpdate<ApplicationSettings>((x) => x.OmniscanDetectionsCount = detectionsCount);
    }

    public bool ShowDeepScanPromptIfNecessary(int detectionsCount)
    {
        return CheckThresholdAndShowDeepScanPrompt(detectionsCount);
    }

    public bool ShowOmniscanDeepScanPromptIfNecessary()
    {
        var previousDetectionsCount = _cymeTro.GetModel<ApplicationSettings>().OmniscanDetectionsCount;

        // The stored count is used up: a stored 3 is reset to 0 and checked as 3, so the next call
        // checks 0 unless a new count is persisted. The write is skipped when the count is already
        // 0.
        if (previousDetectionsCount != 0)
        {
            _cymeTro.AddOrUpdate<ApplicationSettings>((x) => x.OmniscanDetectionsCount = 0);
        }

        return CheckThresholdAndShowDeepScanPrompt(previousDetectionsCount);
    }
}
