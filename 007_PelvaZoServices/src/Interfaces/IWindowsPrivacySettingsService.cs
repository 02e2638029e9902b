/*
 * Reads and sets Windows privacy settings by SupportedPrivacySetting type; SetPrivacySetting
 * returns bool, and PrivacySettings lists the settings.
 */
using PelvaZo.Services.Enums;

namespace PelvaZo.Services.Interfaces;

public interface IWindowsPrivacySettingsService
{
    IEnumerable<WindowsPrivacySetting> PrivacySettings { get; }
    void Configure();
    bool IsSettingEnabled(SupportedPrivacySetting settingType);
    bool SetPrivacySetting(SupportedPrivacySetting settingType, bool enable);
}
