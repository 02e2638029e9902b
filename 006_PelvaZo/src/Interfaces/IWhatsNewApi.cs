/*
 * Declares an asynchronous fetch of the What's New feed for a given language.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Interfaces;

public interface IWhatsNewApi
{
    public Task<WhatsNewFeedModel> GetEndpointResponseForLanguageAsync(string language);
}
