/*
 * Windows privacy settings, valued 0 to 6, followed by page-facing aliases that share the same
 * values.
 */
namespace PelvaZo.Services.Enums
{
    public enum SupportedPrivacySetting
    {
        /// <summary>
        /// WindowsAdvertisingID is 0, so a default value selects it.
        /// </summary>
        WindowsAdvertisingID,
        AdsStartMenu,
        AdsLockScreen,
        TailoredExperiences,
        AdsWindowsNotifications,
        SuggestedContentWindowsSettings,
        WebSearchInStartMenu,

        // The same settings under the names the privacy controls page uses.
        AllowAppsToUseAdvertisingId = WindowsAdvertisingID,
        AllowThirdPartyContentOnStartMenu = AdsStartMenu,
        AllowThirdPartyContentOnLockScreen = AdsLockScreen,
        /// <summary>
        /// AllowDiagnosticData shares the value 3 with TailoredExperiences, so the two names cannot
        /// be told apart at run time.
        /// </summary>
        AllowDiagnosticData = TailoredExperiences,
        AllowThirdPartyContentInWindowsNotifications = AdsWindowsNotifications,
        AllowSuggestedContentInWindowsSettings = SuggestedContentWindowsSettings,
        AllowWebSearchAppsToShowResults = WebSearchInStartMenu
    }
}
