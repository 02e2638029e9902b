/*
 * Builds a buy-app cart URL, opens it through the OS facilities service, then records a "Launch
 * Cart" analytics event with the caller's source, fixed experiment and variant tags, and the same
 * URL. The three collaborators are injected and kept read-only, and Run holds no state between
 * calls.
 */
using System;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

public class ShortenLaunchCartFunnelExperimentService : IShortenLaunchCartFunnelExperimentService
{
    private readonly ICartUrlService _cartUrlService;
    private readonly IOSFacilities _osFacilities;
    private readonly IAmplitudeService _amplitudeService;

    public ShortenLaunchCartFunnelExperimentService(
        ICartUrlService cartUrlService,
        IOSFacilities osFacilities,
        IAmplitudeService amplitudeService)
    {
        _cartUrlService = cartUrlService;
        _osFacilities = osFacilities;
        _amplitudeService = amplitudeService;
    }

    public void Run(string source)
    {
        // This one string is both opened and logged, so the event's Url always matches what was
        // opened.
        var cartUrl = _cartUrlService.BuildBuyAppUrl("mb5-buy-premium-dialog", null);

        // new Uri throws on a string that is not an absolute URI, so nothing is opened or logged.
        _osFacilities.OpenUrl(new Uri(cartUrl));

        // The event is sent only after OpenUrl returns, so if opening throws, no event is
        // recorded.
        _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties
        {
            Source = source,
            ExperimentId = "solsalix-13171",
            Variant = "test1",
            Url = cartUrl
        });
    }
}
