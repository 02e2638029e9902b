/*
 * Holds one fixed issue-group title string for Sentry.
 */
namespace PelvaZo.Core;

public static class SentryGroupTitle
{
    public const string LoadServiceControllerImplNotLoaded = "Implementation not loaded";
}
