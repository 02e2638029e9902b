namespace PelvaZo.Services.Enums
{
    /// <summary>
    /// Windows privacy settings the app can report on or change.
    /// </summary>
    public enum SupportedPrivacySetting
    {
        WindowsAdvertisingID,
        AdsStartMenu,
        AdsLockScreen,
        TailoredExperiences,
        AdsWindowsNotifications,
        SuggestedContentWindowsSettings,
        WebSearchInStartMenu
    }
}
