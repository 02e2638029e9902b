/*
 * Mutable classes describe client configuration as a tree of application info, security advisor
 * dismissed-item flags and settings. No property has an initializer, so nested objects and strings
 * stay null, and counters and flags stay zero or false until set.
 */
namespace PelvaZo.Services.Dto;

public class Mb4ClientConfig
{
    public Mb4ApplicationInfo ApplicationInfo { get; set; }
    public Mb4SecurityAdvisor SecurityAdvisor { get; set; }
    public Mb4Settings Settings { get; set; }
}

public class Mb4ApplicationInfo
{
    public int CountOnboardingSeen { get; set; }
    public bool EmailCollected { get; set; }
    public string LastExecutedOnVersion { get; set; }
    public string Theme { get; set; }
}

public class Mb4SecurityAdvisor
{
    public Mb4DismissedItems DismissedItems { get; set; }
}

public class Mb4DismissedItems
{
    /// <summary>
    /// Each item is its own boolean and starts false.
    /// </summary>
    public bool AdditionalAVProtection { get; set; }
    public bool BrowserGuard { get; set; }
    public bool BruteForceProtection { get; set; }
    public bool ChromeUpdates { get; set; }
    public bool DeviceUptime { get; set; }
    public bool Firewall { get; set; }
    public bool MBAutoUpdates { get; set; }
    public bool RecentScans { get; set; }
    public bool ScheduledScans { get; set; }
    public bool StartupApps { get; set; }
    public bool TamperProtection { get; set; }
    public bool Wifi { get; set; }
    public bool WindowsUpdates { get; set; }
}

public class Mb4Settings
{
    public bool HideScheduledScansCompleteWithoutThreatsNotifications { get; set; }
    /// <summary>
    /// Nullable, so an unset value stays null and can be told apart from an explicit false.
    /// </summary>
    public bool? ShowPromotionalNotifications { get; set; }
}
