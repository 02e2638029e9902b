/*
 * Declares caching of a single email address string, with read-back and reset.
 */
namespace PelvaZo.Services;

public interface IEmailAddressCacheService
{
    void CacheEmailAddress(string email);

    void ResetCache();

    string GetCachedEmailAddress();
}
