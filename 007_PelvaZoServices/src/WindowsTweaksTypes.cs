using PelvaZo.Services.Enums;

namespace PelvaZo.Services
{
    /// <summary>
    /// The groups the Windows scripts are shown in; None stands for no group selected.
    /// </summary>
    public enum WindowsScriptCategory
    {
        None,
        Troubleshooting,
        Malware,
        Privacy,
        Network,
        Gaming,
        Performance,
        Administrative,
        Explorer,
        Maintenance,
        Tracking,
        Utility
    }

    /// <summary>
    /// A program started at logon, from the registry or a startup folder.
    /// </summary>
    public record StartupApp
    {
        public string ValueName { get; init; }
        public string TargetPath { get; init; }
        public bool SystemWide { get; init; }
        public bool StartupEnabled { get; set; }
    }

    /// <summary>
    /// One Windows privacy setting the privacy screen can switch.
    /// </summary>
    public record WindowsPrivacySetting
    {
        public SupportedPrivacySetting SettingType { get; init; }
        public bool IsEnabled { get; set; }
    }
}
