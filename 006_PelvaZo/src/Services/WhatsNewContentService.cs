/*
 * Decides which "What's New" content the app shows and keeps it in persisted settings.
 * GetUpdatedWhatsNewContentAsync fetches feeds for the display language and en-US and filters them
 * to the current product version and allowed URLs. It stores them as WhatsNewEntry records keyed
 * "language|version", then recomputes the ShowWhatsNewDialog flag. The read methods pick content
 * from those stored entries by version, language and license audience, falling back to en-US.
 * SetShownForVersion and the WasShown flag stop automatic display from repeating for a version.
 * Configure runs once at startup: it either marks the current version as shown or sets the dialog
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using _LicenseStateEnum = Draberia.Protection.Interop._LicenseStateEnum;

namespace PelvaZo.Services;

public class WhatsNewContentService : IWhatsNewContentService
{
    #region private properties
    private readonly ILogger<WhatsNewContentService> _logger;
    private readonly ILicenseService _licenseService;
    private readonly IValreTec _valreTec;
    private readonly IPoliciesService _policiesService;
    private readonly IWhatsNewApi _whatsNewApi;
    private readonly ICymeTro _cymeTro;
    /// <summary>
    /// Fallback language for lookups and the second language always fetched; also forms part of
    /// entry keys.
    /// </summary>
    private const string DEFAULT_LANGUAGE = "en-US";
    #endregion

    public WhatsNewContentService(
        ILoggerFactory loggerFactory,
        ILicenseService licenseService,
        IValreTec valreTec,
        IPoliciesService policiesService,
        IWhatsNewApi whatsNewApi,
        ICymeTro cymeTro)
    {
        _licenseService = licenseService;
        _valreTec = valreTec;
        _policiesService = policiesService;
        _whatsNewApi = whatsNewApi;
        _cymeTro = cymeTro;
        _logger = loggerFactory.CreateLogger<WhatsNewContentService>();
    }

    /// <summary>
    /// Must run before the dialog flag is read: it either suppresses automatic display for this
    /// version or sets ShowWhatsNewDialog from the stored content.
    /// </summary>
    public void Configure()
    {
        HandlePostInstallationFlowCompletedWelcomeToMb5();
        _logger.Info("WhatsNewContentService configured.");
    }

    #region Public Methods
    /// <summary>
    /// Marks the current version of SOLSALIX as new and shown in the app settings
    /// </summary>
    /// <param name="version">The version of SOLSALIX to mark as "What's New"/"Shown"</param>
    public void SetShownForVersion(string version)
    {
        _cymeTro.AddOrUpdate<WhatsNewSettings>(settings =>
        {
            // Matches on version alone, so every language's entry for this version is marked, not
            // only the display language's.
            var entries = settings.WhatsNewEntries.Values
                .Where(content => content.Version == version)
                .ToList();

            if (entries.Any())
            {
                foreach (var entry in entries)
                {
                    entry.WasShown = true;
                }
            }
            else
            {
                // This branch runs only when no stored entry carries this version. With keys in
                // the "language|version" form used throughout this class, neither key added below
                // exists yet, so Add does not collide.
                var entry = new WhatsNewEntry
                {
                    Language = _policiesService.DisplayLanguage,
                    Version = version,
                    WasShown = true,
                };

                settings.WhatsNewEntries.Add(_policiesService.DisplayLanguage + "|" + version, entry);

                // When the display language is en-US, only one entry is written. Otherwise an
                // en-US entry is also marked, because content lookups fall back to en-US and would
                // otherwise still find an unshown entry there.
                if (_policiesService.DisplayLanguage != DEFAULT_LANGUAGE)
                {
                    var englishEntry = new WhatsNewEntry
                    {
                        Language = DEFAULT_LANGUAGE,
                        Version = version,
                        WasShown = true,
                    };

                    settings.WhatsNewEntries.Add(DEFAULT_LANGUAGE + "|" + version, englishEntry);
                }
            }
        });
    }

    /// <summary>
    /// Gets current, up to 6, WhatsNewCenterEntry objects. WhatsNewCenterEntry contain two WhatsNewItemContentModel: one
    /// version for tray item, one for modal item. Filters out entries that can't be shown in current version or language
    /// </summary>
    /// <returns>List of WhatsNewCenterEntry objects</returns>
    public List<WhatsNewCenterEntry> GetWhatsNewCenterList()
    {
        var currentLanguage = _policiesService.DisplayLanguage;
        var currentVersion = _valreTec.ProductVersion;
        // Content items are tagged with audience strings such as "premium-trial", so the license
        // state is turned into that form before filtering.
        var currentAudience = ConvertLicenseStateToString(_licenseService.LicenseStatePremium);
        var entries = _cymeTro.GetModel<WhatsNewSettings>().WhatsNewEntries.Values;

        // If there are no entries for user's language, use en-US instead
        var hasEntriesForCurrentLanguage = entries.Any(x => x.Language == currentLanguage && IsVersionEqualOrOlder(currentVersion, x.Version));

        // IsVersionEqualOrOlder returns false for unparseable versions, so only parseable ones
        // reach the new Version sort. Take(6) is applied before the empty-content filter, so fewer
        // than six entries can come back. For example, with current version 5.2.0 and stored
        // 5.3.0, 5.2.0 and 5.1.3, the 5.3.0 entry is dropped and the others are ordered newest
        // first.
        var validEntries = entries
            .Where(x => x.Language == (hasEntriesForCurrentLanguage ? currentLanguage : DEFAULT_LANGUAGE) && IsVersionEqualOrOlder(currentVersion, x.Version))
            .OrderByDescending(x => new Version(x.Version))
            .Take(6)
            .Where(entry => entry.Content.Any())
            .ToList();

        var filteredAndSortedEntries = new List<WhatsNewEntry>();

        validEntries.ForEach(entry =>
        {
            // A copy is built so the audience filter does not modify the stored entry's Content
            // list.
            var newEntry = new WhatsNewEntry
            {
                Version = entry.Version,
                Language = entry.Language,
                WasShown = entry.WasShown,
                Timestamp = entry.Timestamp,
                Content = entry.Content
                    .Where(x => x.Audience == currentAudience)
                    .ToList()
            };

            // Only entries that still have both a Tray and a Modal item for this audience are
            // kept. This guarantees the First calls below find a match and do not throw.
            if (newEntry
                .Content
                .Any(contentEntry => contentEntry.InfoType == WhatsNewType.Tray))
            {
                if (newEntry
                    .Content
                    .Any(contentEntry => contentEntry.InfoType == WhatsNewType.Modal))
                {
                    filteredAndSortedEntries.Add(newEntry);
                }
            }
        });

        return filteredAndSortedEntries
            .Select(
            entry => new WhatsNewCenterEntry
            {
                WhatsNewTrayItem = entry.Content.First(
                    contentModel =>
                        contentModel.InfoType == WhatsNewType.Tray),
                WhatsNewModalItem = entry.Content.First(
                    contentModel =>
                        contentModel.InfoType == WhatsNewType.Modal),
                Version = entry.Version
            })
        .ToList();
    }

    /// <summary>
    /// Find the correct content entry for the given type for the current version and language.
    /// </summary>
    /// <param name="type">Enum - Tray or Modal</param>
    /// <returns>WhatsNewItemContentModel containing the CTA for the desired content</returns>
    public WhatsNewItemContentModel? GetCurrentWhatsNewContentForType(
        WhatsNewType type,
        bool automaticDisplay = true)
    {
        // With automaticDisplay false, as for a user opening the content by hand, the WasShown
        // check and the AutomaticallyShowToUser checks are skipped.
        var currentVersion = _valreTec.ProductVersion;

        // Any entry of this version with WasShown set blocks automatic display, whatever its
        // language.
        if (automaticDisplay && HasThisVersionBeenShown(currentVersion))
        {
            _logger.LogDebug("Entry for this version was already shown");
            return null;
        }

        string currentLanguage = _policiesService.DisplayLanguage;
        var currentAudience = ConvertLicenseStateToString(_licenseService.LicenseStatePremium);
        var contentEntrySet = _cymeTro
            .GetModel<WhatsNewSettings>()
            ?.WhatsNewEntries;
        // Tries the display language first. A null result for any reason, including
        // AutomaticallyShowToUser being false, leads to a second try with en-US.
        var correctContentEntry = FindCorrectContentModel(currentVersion, currentLanguage, currentAudience, type, contentEntrySet, automaticDisplay);

        if (correctContentEntry == null)
        {
            _logger.LogDebug($"What's new not found in current version: {currentVersion} and language: {currentLanguage}. Checking for default language.");
            correctContentEntry = FindCorrectContentModel(currentVersion, DEFAULT_LANGUAGE, currentAudience, type, contentEntrySet, automaticDisplay);
        }

        return correctContentEntry;
    }

    /// <summary>
    /// Call What's New endpoint for current user language, and if others exist, for en-US, parse the Json into a collection of WhatsNewEntries and store them in config settings
    /// </summary>
    public async Task GetUpdatedWhatsNewContentAsync()
    {
        var settings = _cymeTro.GetModel<WhatsNewSettings>();
        // While a dialog is still pending, no new content is fetched and stored entries are left
        // as they are.
        if (settings.ShowWhatsNewDialog)
        {
            return;
        }

        // Removes stored entries whose Timestamp is more than six months before now, measured in
        // UTC.
        ClearEntriesOlderThan(DateTime.UtcNow.AddMonths(-6));

        var whatsNewFeeds = new Dictionary<string, WhatsNewFeedModel>();
        var languages = new List<string>
        {
            _policiesService.DisplayLanguage,
        };

        // Avoids fetching en-US twice when it is already the display language.
        if (!languages.Contains(DEFAULT_LANGUAGE))
        {
            languages.Add(DEFAULT_LANGUAGE);
        }

        foreach (var langCode in languages)
        {
            var whatsNewFeed = await _whatsNewApi.GetEndpointResponseForLanguageAsync(langCode);

            // A null response leaves that language out. An empty dictionary then makes
            // AddEntriesToConfig return without changes.
            if (whatsNewFeed != null)
            {
                whatsNewFeeds.Add(langCode, whatsNewFeed);
            }
        }

        AddEntriesToConfig(whatsNewFeeds);

        // Recomputed after storing, so the flag reflects the newly fetched content. Because
        // automatic display is used, an already shown version yields false.
        _cymeTro.AddOrUpdate<WhatsNewSettings>(whatsNewSettings =>
        {
            whatsNewSettings.ShowWhatsNewDialog = GetCurrentWhatsNewContentForType(WhatsNewType.Modal) != null;
        });
    }
    #endregion // Public Methods

    #region private Methods
    /// <summary>
    /// Finds the correct WhatsNewItemContentModel based on version, language, audience and WhatsNewType
    /// </summary>
    /// <param name="entries">Dictionary of WhatsNewItemContentModel entries</param>
    /// <param name="version">The current version of SOLSALIX</param>
    /// <param name="language">The current ui language selected</param>
    /// <param name="audience">Which license state the user is currently in</param>
    /// <param name="type">Tray or modal</param>
    /// <returns>The first WhatsNewItemContentModel that matches all inputs</returns>
    private WhatsNewItemContentModel? FindCorrectContentModel(string version, string language, string audience, WhatsNewType type, Dictionary<string, WhatsNewEntry>? entries, bool automaticDisplay = true)
    {
        // Only the exact "language|version" key is looked up; no older version is used as a
        // substitute.
        if (entries != null && entries.TryGetValue(language + "|" + version, out WhatsNewEntry? entry))
        {
            _logger.LogDebug("Found What's New entry for version: " + version + " and language: " + language);

            var resultingTrayEntry = entry
                .Content
                .FirstOrDefault(
                    x => x.Audience == audience &&
                    x.InfoType == WhatsNewType.Tray);
            var resultingModalEntry = entry
                .Content
                .FirstOrDefault(
                    x => x.Audience == audience &&
                    x.InfoType == WhatsNewType.Modal);

            // A valid Modal item for this audience is required even when a Tray item is requested.
            // Without one, neither kind is returned.
            if (resultingModalEntry == null)
            {
                _logger.LogDebug("Unable to find modal for version: " + version + " and language: " + language);
                return null;
            }
            else if (!IsUrlInAllowList(resultingModalEntry.CtaUrl))
            {
                _logger.LogDebug($"Cta url for modal: \"{resultingModalEntry.CtaUrl}\" is not null or empty and does not pass the whitelist requirements version: {version} and language: {language}");
                return null;
            }

            // When a Tray item is requested but none exists, control falls through to the Modal
            // check, which does not match, and null is returned.
            if (resultingTrayEntry != null && type == WhatsNewType.Tray)
            {
                if (automaticDisplay &&
                    !resultingTrayEntry.AutomaticallyShowToUser)
                {
                    _logger.LogDebug("Tray has AutomaticallyShowToUser set to false for version: " + version + " and language: " + language);
                    return null;
                }

                return resultingTrayEntry;
            }

            if (type == WhatsNewType.Modal)
            {
                if (automaticDisplay &&
                    !resultingModalEntry.AutomaticallyShowToUser)
                {
                    _logger.LogDebug("Modal has AutomaticallyShowToUser set to false for version: " + version + " and language: " + language);
                    return null;
                }

                return resultingModalEntry;
            }
        }
        return null;
    }

    /// <summary>
    /// Parses raw endpoint data, filters based on current version and audience, stores it in settings config
    /// </summary>
    /// <param name="whatsNewFeedsModel">The entire raw parsed data from the endpoints</param>
    private void AddEntriesToConfig(Dictionary<string, WhatsNewFeedModel> whatsNewFeedsModel)
    {
        // Nothing to merge; the settings store is not touched.
        if (whatsNewFeedsModel.Count == 0)
        {
            return;
        }

        var currentVersion = _valreTec.ProductVersion;

        foreach (var (languageCode, whatsNewFeed) in whatsNewFeedsModel)
        {
            if (whatsNewFeed?.Items is not null)
            {
                // Feed InfoType is compared with the lowercase enum name, for example "tray". The
                // version must equal the product version string exactly, and any item whose CTA
                // URL fails the allow list is dropped.
                var trayItems = whatsNewFeed.Items
                    .Where(
                        x => x.InfoType == WhatsNewType.Tray.ToString().ToLower() &&
                        x.ApplicationVersionNumber == currentVersion &&
                        IsUrlInAllowList(x.CTAUrl))
                    .Select(
                        x => MapItemToContentModel(x));

                var modalItems = whatsNewFeed.Items
                            .Where(
                                x => x.InfoType == WhatsNewType.Modal.ToString().ToLower() &&
                                x.ApplicationVersionNumber == currentVersion &&
                                IsUrlInAllowList(x.CTAUrl))
                            .Select(
                                x => MapItemToContentModel(x));

                // Only audiences with exactly one Tray and one Modal item survive. For example, an
                // audience with one tray and two modal items has a group count of 3 and is dropped
                // completely. An audience with a single tray item has a count of 1 and is also
                // dropped.
                var whatsNewEntry = new WhatsNewEntry
                {
                    Version = currentVersion,
                    Language = languageCode,
                    Content = trayItems.Concat(modalItems)
                                       .GroupBy(entry => entry.Audience)
                                       .Where(grouping =>
                                       {
                                           return grouping.Count() == 2
                                            && grouping.Any(x => x.InfoType == WhatsNewType.Modal)
                                            && grouping.Any(x => x.InfoType == WhatsNewType.Tray);
                                       })
                                       .SelectMany(entry => entry)
                                       .ToList(),
                };

                // An entry with no surviving content is not stored, so earlier content under that
                // key stays as it was.
                if (whatsNewEntry.Content.Count > 0)
                {
                    _cymeTro.AddOrUpdate<WhatsNewSettings>(whatsNewSettings =>
                    {
                        // For an existing key only Content is replaced, so its WasShown and
                        // Timestamp values are kept across refreshes.
                        if (whatsNewSettings.WhatsNewEntries.TryGetValue(languageCode + "|" + currentVersion, out WhatsNewEntry? existingEntry))
                        {
                            existingEntry.Content = whatsNewEntry.Content;
                        }
                        else
                        {
                            whatsNewSettings.WhatsNewEntries.Add(languageCode + "|" + currentVersion, whatsNewEntry);
                        }
                    });
                }
                else
                {
                    _logger.LogDebug("No What's New Content found for current version and language.");
                }
            }
        }
    }

    /// <summary>
    /// Since licence status is an enum of integers
    /// this just converts the enum state into a string to match the endpoints naming convention
    /// </summary>
    /// <param name="licenseState">text</param>
    /// <returns>current audience text</returns>
    private string ConvertLicenseStateToString(_LicenseStateEnum licenseState)
    {
        // Any license state other than the three listed, including unexpected values, maps to
        // "premium-free".
        switch (licenseState)
        {
            case _LicenseStateEnum.PremiumFree:
                return "premium-free";
            case _LicenseStateEnum.PremiumTrial:
                return "premium-trial";
            case _LicenseStateEnum.PremiumLicensed:
                return "premium-licensed";
            default:
                return "premium-free";
        }
    }

    /// <summary>
    /// Determines if current version has been shown or not
    /// </summary>
    /// <param name="version">The SOLSALIX version to check</param>
    /// <returns>boolean</returns>
    private bool HasThisVersionBeenShown(string version)
    {
        // Ignores language: one shown entry of this version counts as shown for all languages.
        return _cymeTro.GetModel<WhatsNewSettings>().WhatsNewEntries.Values.Any(x => x.Version == version && x.WasShown == true);
    }

    private void ClearEntriesOlderThan(DateTime timestamp)
    {
        _cymeTro.AddOrUpdate<WhatsNewSettings>(whatsNewSettings =>
        {
            foreach (var key in whatsNewSettings.WhatsNewEntries.Where(entry => entry.Value.Timestamp < timestamp).Select(entry => entry.Key))
            {
                whatsNewSettings.WhatsNewEntries.Remove(key);
            }
        });
    }

    /// <summary>
    /// Helper method to map from WhatsNewEntry to WhatsNewEntryContentModel
    /// </summary>
    /// <param name="entry">WhatsNewItem</param>
    /// <returns>WhatsNewItemContentModel</returns>
    private WhatsNewItemContentModel MapItemToContentModel(WhatsNewItem entry)
    {
        // InfoType is parsed ignoring case, so feed values like "tray" or "modal" map to the enum.
        // Callers pass only items already filtered to those two values.
        var outputModel = new WhatsNewItemContentModel
        {
            Headline = entry.Headline,
            SectionHeader = entry.SectionHeader,
            CtaButtonText = entry.CTAButtonText,
            CtaAction = entry.CTAAction,
            CtaUrl = entry.CTAUrl,
            ImageName = entry.ImageName,
            StartTrialIfAvailable = entry.StartTrialIfAvailable,
            AutomaticallyShowToUser = entry.AutomaticallyShowToUser,
            Audience = entry.Audience,
            InfoType = Enum.Parse<WhatsNewType>(entry.InfoType, true),
            FeedId = entry.Id,
            Version = entry.ApplicationVersionNumber
        };

        // Attach bullet points
        foreach (var entryBulletPoint in entry.BulletPoints)
        {
            var bulletPoint = new WhatsNewBulletPointContentModel
            {
                BulletPointText = entryBulletPoint.BulletPointText
            };

            outputModel.BulletPoints.Add(bulletPoint);
        }

        return outputModel;
    }

    /// <summary>
    /// Determines if we should show What's New based on the post installation flow/welcome to mb5 dialog state
    /// </summary>
    private void HandlePostInstallationFlowCompletedWelcomeToMb5()
    {
        var settings = _cymeTro.GetModel<ApplicationSettings>();
        var postInstallationFlowCompleted = settings.PostInstallationFlowCompleted;
        var showWelcomeToMb5Dialog = settings.ShowWelcomeToMb5Dialog;

        // Automatic display is suppressed by marking the version as shown rather than by clearing
        // the dialog flag. Later GetCurrentWhatsNewContentForType calls then return null for this
        // version.
        if (!postInstallationFlowCompleted)
        {
            _logger.LogDebug("What's new will not show because the post installation flow is not completed. Setting current version as shown.");
            SetShownForVersion(_valreTec.ProductVersion);
        }
        else if (showWelcomeToMb5Dialog)
        {
            _logger.LogDebug("What's new will not show because WelcomeToMb5 dialog will show. Setting current version as shown.");
            SetShownForVersion(_valreTec.ProductVersion);
        }
        else
        {
            // Only in this branch is ShowWhatsNewDialog set, and it is set true only when modal
            // content is available for this version.
            _cymeTro.AddOrUpdate<WhatsNewSettings>(whatsNewSettings =>
            {
                whatsNewSettings.ShowWhatsNewDialog = GetCurrentWhatsNewContentForType(WhatsNewType.Modal) != null;
            });
        }
    }

    /// <summary>
    /// Ensures url is either #, empty, or an https URL on draberia.com, fenbebex.com, alchemer.com (or their subdomains) or ad.doubleclick.net
    /// </summary>
    /// <returns>Boolean if passes the check or not</returns>
    private bool IsUrlInAllowList(string url)
    {
        // "#" and null, empty or whitespace URLs count as allowed, so items without a real link
        // pass.
        if (url == "#" || string.IsNullOrWhiteSpace(url))
        {
            return true;
        }

        RegexOptions opts = RegexOptions.IgnoreCase;
        // Allows https only. The host must be draberia.com, fenbebex.com or alchemer.com, or a
        // subdomain of one of them, optionally followed by a path. The match ignores case.
        var draberia = new Regex(@"(^https:\/\/([a-z0-9-]+[.])*(draberia|fenbebex|alchemer)[.]com(\/.*)?$)", opts);
        var doubleclick = new Regex(@"(^https:\/\/ad[.]doubleclick[.]net(\/.*)?$)", opts);

        if (draberia.IsMatch(url) ||
            doubleclick.IsMatch(url))
        {
            return true;
        }

        return false;
    }

    // 5.7 version doesn't fully match semantic versioning, so we must use the build/preview numbers
    private bool IsVersionEqualOrOlder(string v1, string v2)
    {
        try
        {
            var v1Version = new Version(v1);
            var v2Version = new Version(v2);

            return v2Version <= v1Version;
        }
        catch (Exception ex)
        {
            // The failure is only logged; callers get false and the entry is left out of results
            // instead of stopping the query.
            _logger.LogDebug("Version comparison failed for versions: $" + v1 + ", $" + v2, ex);
        }

        return false;
    }
    #endregion // private Methods
}
