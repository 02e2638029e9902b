/*
 * Two categories: AdvertisingAndTracking is 0 and WindowsPrivacy is 1.
 */
namespace PelvaZo.Services.Enums
{
    public enum WindowsPrivacySettingCategory
    {
        AdvertisingAndTracking,
        WindowsPrivacy
    }
}
