/*
 * Holds one email address in memory; it starts as an empty string rather than null until a value
 * is cached.
 */
namespace PelvaZo.Services;

public class EmailAddressCacheService : IEmailAddressCacheService
{
    private string? _email;

    public EmailAddressCacheService()
    {
        ResetCache();
    }

    public void ResetCache() => _email = string.Empty;

    public void CacheEmailAddress(string email) => _email = email;

    public string? GetCachedEmailAddress() => _email;
}
