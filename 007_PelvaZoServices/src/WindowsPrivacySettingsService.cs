/*
 * Maps each supported privacy setting to one registry value and reads or writes it through the
 * registry service. Configure takes a snapshot of every setting's state into PrivacySettings.
 * SetPrivacySetting writes the value and then updates that snapshot.
 */
using Microsoft.Win32;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
/// The Windows privacy settings the privacy screen switches, each one DWORD of the user's registry
/// (1 or absent: the Windows feature is on; 0: it is off).
/// </summary>
public class WindowsPrivacySettingsService : IWindowsPrivacySettingsService
{
    private const string ContentDeliveryManager = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\ContentDeliveryManager";

    /// <summary>
    /// Every SupportedPrivacySetting value needs an entry. Configure reads all enum values, and a
    /// missing one makes the indexer in IsSettingEnabled or SetPrivacySetting throw
    /// KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<SupportedPrivacySetting, (string Key, string ValueName)> Settings = new()
    {
        [SupportedPrivacySetting.WindowsAdvertisingID] = (@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\AdvertisingInfo", "Enabled"),
        [SupportedPrivacySetting.AdsStartMenu] = (ContentDeliveryManager, "SubscribedContent-338388Enabled"),
        [SupportedPrivacySetting.AdsLockScreen] = (ContentDeliveryManager, "SubscribedContent-338387Enabled"),
        [SupportedPrivacySetting.TailoredExperiences] = (@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Privacy", "TailoredExperiencesWithDiagnosticDataEnabled"),
        [SupportedPrivacySetting.AdsWindowsNotifications] = (ContentDeliveryManager, "SubscribedContent-338389Enabled"),
        [SupportedPrivacySetting.SuggestedContentWindowsSettings] = (ContentDeliveryManager, "SubscribedContent-338393Enabled"),
        [SupportedPrivacySetting.WebSearchInStartMenu] = (@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Search", "BingSearchEnabled"),
    };

    private readonly IRegistryService _registryService;
    /// <summary>
    /// Empty until Configure runs.
    /// </summary>
    private List<WindowsPrivacySetting> _privacySettings = [];

    public WindowsPrivacySettingsService(IRegistryService registryService)
    {
        _registryService = registryService;
    }

    public IEnumerable<WindowsPrivacySetting> PrivacySettings => _privacySettings;

    /// <summary>Reads the current state of every supported setting.</summary>
    public void Configure()
    {
        // Distinct drops enum names that share a value, which Enum.GetValues returns once per
        // name.
        _privacySettings = Enum.GetValues<SupportedPrivacySetting>().Distinct()
            .Select(setting => new WindowsPrivacySetting { SettingType = setting, IsEnabled = IsSettingEnabled(setting) })
            .ToList();
    }

    public bool IsSettingEnabled(SupportedPrivacySetting settingType)
    {
        var (key, valueName) = Settings[settingType];
        // Only a stored integer 0 reads as off. A missing value or one of another kind counts as
        // on, and so does any other number: 2 reads as enabled.
        return _registryService.GetValue(key, valueName) is not int value || value != 0;
    }

    public bool SetPrivacySetting(SupportedPrivacySetting settingType, bool enable)
    {
        var (key, valueName) = Settings[settingType];
        // On a failed write the snapshot is left unchanged and false is returned.
        if (!_registryService.WriteValue(key, valueName, enable ? 1 : 0, RegistryValueKind.DWord))
        {
            return false;
        }

        // Keeps PrivacySettings in step without reading the registry again. Before Configure the
        // list is empty, so only the registry changes, and the method still returns true.
        var setting = _privacySettings.FirstOrDefault(item => item.SettingType == settingType);
        if (setting != null)
        {
            setting.IsEnabled = enable;
        }

        return true;
    }
}
