using System.Globalization;
using PelvaZo.Core;
using PelvaZo.Services.Interfaces;

namespace PelvaZo;

/// <summary>
/// Links into the vendor's web pages.
/// </summary>
public static class UrlUtils
{
    /// <summary>
    /// The detections blog page of a threat, named by the threat in lower case.
    /// </summary>
    public static string GetThreatsBlogLink(string threatName) =>
        CommonUrls.DetectionsBlog + Uri.EscapeDataString((threatName ?? string.Empty).Trim().ToLowerInvariant());

    /// <summary>
    /// Puts the display language in front of the link's path ("/de/..."); English pages have no
    /// language segment, so English, an unset language or a link that is no absolute URL stay as
    /// they are.
    /// </summary>
    public static string SetMBWebPageLanguageCode(string link, IPoliciesService policiesService)
    {
        var language = policiesService?.DisplayLanguage;
        if (string.IsNullOrEmpty(language) || !Uri.TryCreate(link, UriKind.Absolute, out var uri))
        {
            return link;
        }

        string code;
        try
        {
            code = CultureInfo.GetCultureInfo(language).TwoLetterISOLanguageName;
        }
        catch (CultureNotFoundException)
        {
            return link;
        }

        if (code == "en" || uri.AbsolutePath.StartsWith($"/{code}/", StringComparison.OrdinalIgnoreCase))
        {
            return link;
        }

        var builder = new UriBuilder(uri) { Path = $"/{code}{uri.AbsolutePath}" };
        return builder.Uri.ToString();
    }
}
