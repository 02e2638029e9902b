/*
 * Builds the fixed catalog of Windows maintenance and tweak actions as WindowsScript records, each
 * holding command-shell lines under a unique Key. One-shot actions fill only PayloadEnable.
 * Checkbox toggles pair it with PayloadDisable and with ApplicableRegistryChecks, which maps a
 * registry value path to the value PayloadEnable writes, so the current state can be compared
 * against the enabled state. The UAC dropdown instead maps each choice to its own payload and
 * checks. Flags such as ShowTerminal, RequiresRestart and RestartExplorer are set per entry for
 * whatever runs the scripts.
 */
using PelvaZo.Core;
using PelvaZo.Core.Enums;

namespace PelvaZo.Services;

/// <summary>
/// Entries fall into groups marked by the inline comments, but each entry sets its own Category, so
/// list position does not decide grouping: CreateRestorePoint and UAC are Utility although one sits
/// among the maintenance actions and the other at the end. DisableMouseAcceleration sits in Gaming
/// yet sets no UIControl, PayloadDisable or checks, so it has the same shape as the one-shot
/// actions. Entries that write under HKLM (Game Mode's first value, verbose startup, every UAC
/// choice) change machine-wide keys, which reg add can only do with administrator rights.
/// </summary>
public static class WindowsScriptDefinitions
{
    /// <summary>
    /// Expression-bodied with a collection expression, so every call allocates a new list and new
    /// WindowsScript objects rather than returning a shared instance. All 20 keys are distinct, and
    /// a new entry should keep them so. PayloadEnable means switching the tweak on, not a value
    /// becoming 1: for DisableAdvertisingID it writes Enabled=0 and its check expects "0", while
    /// ShowHiddenFiles writes Hidden=1 on enable and 2 on disable, with the check expecting "1". In
    /// the UAC dropdown, "dim" and "donotdim" both set ConsentPromptBehaviorAdmin to 5 and differ
    /// only in PromptOnSecureDesktop (1 versus 0), so both values must be checked to tell them
    /// apart.
    /// </summary>
    public static IReadOnlyList<WindowsScript> GetScripts() =>
    [
        new WindowsScript
        {
            // The only two entries that set ShowTerminal, this one and VerifySystemIntegrity, end
            // with the cmd pause command, so the visible window waits for a keypress before
            // closing and its output can be read. Within the PowerShell line,
            // Enable-ComputerRestore runs on the system drive before Checkpoint-Computer, because
            // Windows only creates a restore point for a drive that has system protection turned
            // on.
            Key           = "CreateRestorePoint",
            Category      = WindowsScriptCategory.Utility,
            ShowTerminal  = true,
            PayloadEnable =
            [
                "echo ---- Creating a restore point:",
                "powershell -command \"Enable-ComputerRestore -Drive $env:SystemDrive ; Checkpoint-Computer -Description \"DraberiaTools\" -RestorePointType \"MODIFY_SETTINGS\"\"",
                "pause",
            ],
        },
        new WindowsScript
        {
            Key           = "OpenDiskCleanup",
            Category      = WindowsScriptCategory.Maintenance,
            PayloadEnable =
            [
                "echo -- Opening Disk Cleanup",
                "start ms-settings:storagerecommendations",
            ],
        },
        new WindowsScript
        {
            Key           = "VerifySystemIntegrity",
            Category      = WindowsScriptCategory.Maintenance,
            ShowTerminal  = true,
            PayloadEnable =
            [
                "echo -- Running SFC",
                "sfc /scannow",
                "pause",
            ],
        },
        new WindowsScript
        {
            Key           = "ResetFirewall",
            Category      = WindowsScriptCategory.Maintenance,
            PayloadEnable =
            [
                "echo -- Resetting Firewall",
                "%Systemroot%\\\\System32\\\\netsh.exe advfirewall reset",
            ],
        },
        new WindowsScript
        {
            Key           = "ResetNetwork",
            Category      = WindowsScriptCategory.Maintenance,
            PayloadEnable =
            [
                "echo -- Resetting Network",
                "ipconfig /flushdns",
                "ipconfig /release",
                "ipconfig /renew",
            ],
        },
        new WindowsScript
        {
            Key            = "ResetWinsock",
            Category       = WindowsScriptCategory.Maintenance,
            RequiresRestart = true,
            PayloadEnable  =
            [
                "echo -- Resetting Winsock",
                "%Systemroot%\\\\System32\\\\netsh.exe winsock reset",
            ],
        },
        // Tracking & ads
        new WindowsScript
        {
            Key              = "DisableAdvertisingID",
            Category         = WindowsScriptCategory.Tracking,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Disabling Advertising Id", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\AdvertisingInfo\" /v \"Enabled\" /t REG_DWORD /d 0 /f"],
            PayloadDisable   = ["echo -- Enabling Advertising Id", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\AdvertisingInfo\" /v \"Enabled\" /t REG_DWORD /d 1 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\AdvertisingInfo\\Enabled", "0" } },
        },
        new WindowsScript
        {
            Key              = "DisableStartMenuAds",
            Category         = WindowsScriptCategory.Tracking,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Disabling Start Menu Ads", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\" /v \"Start_IrisRecommendations\" /t REG_DWORD /d 0 /f"],
            PayloadDisable   = ["echo -- Enabling Start Menu Ads", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\" /v \"Start_IrisRecommendations\" /t REG_DWORD /d 1 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\Start_IrisRecommendations", "0" } },
        },
        new WindowsScript
        {
            Key              = "DisableLockScreenAds",
            Category         = WindowsScriptCategory.Tracking,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Disabling Lock Screen Ads", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\" /v \"RotatingLockScreenEnabled\" /t REG_DWORD /d 0 /f", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\" /v \"RotatingLockScreenOverlayEnabled\" /t REG_DWORD /d 0 /f", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\" /v \"SubscribedContent-338387Enabled\" /t REG_DWORD /d 0 /f"],
            PayloadDisable   = ["echo -- Enabling Lock Screen Ads", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\" /v \"RotatingLockScreenEnabled\" /t REG_DWORD /d 1 /f", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\" /v \"RotatingLockScreenOverlayEnabled\" /t REG_DWORD /d 1 /f", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\" /v \"SubscribedContent-338387Enabled\" /t REG_DWORD /d 1 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\\RotatingLockScreenOverlayEnabled", "0" }, { "HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\ContentDeliveryManager\\SubscribedContent-338387Enabled", "0" } },
        },
        // Gaming
        new WindowsScript
        {
            Key              = "DisableGameMode",
            Category         = WindowsScriptCategory.Gaming,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Disabling Game Mode", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\GameDVR\" /v \"AutoGameModeEnabled\" /t REG_DWORD /d 0 /f", "reg add \"HKCU\\SOFTWARE\\Microsoft\\GameBar\" /v \"AutoGameModeEnabled\" /t REG_DWORD /d 0 /f"],
            PayloadDisable   = ["echo -- Enabling Game Mode", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\GameDVR\" /v \"AutoGameModeEnabled\" /t REG_DWORD /d 1 /f", "reg add \"HKCU\\SOFTWARE\\Microsoft\\GameBar\" /v \"AutoGameModeEnabled\" /t REG_DWORD /d 1 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\GameDVR\\AutoGameModeEnabled", "0" }, { "HKCU\\SOFTWARE\\Microsoft\\GameBar\\AutoGameModeEnabled", "0" } },
        },
        new WindowsScript
        {
            Key              = "DisableFullscreenOptimizations",
            Category         = WindowsScriptCategory.Gaming,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Disabling Fullscreen Optimizations", "reg add \"HKCU\\System\\GameConfigStore\" /v \"GameDVR_DXGIHonorFSEWindowsCompatible\" /t REG_DWORD /d 1 /f"],
            PayloadDisable   = ["echo -- Enabling Fullscreen Optimizations", "reg add \"HKCU\\System\\GameConfigStore\" /v \"GameDVR_DXGIHonorFSEWindowsCompatible\" /t REG_DWORD /d 0 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\System\\GameConfigStore\\GameDVR_DXGIHonorFSEWindowsCompatible", "1" } },
        },
        new WindowsScript
        {
            Key           = "DisableMouseAcceleration",
            Category      = WindowsScriptCategory.Gaming,
            PayloadEnable =
            [
                "echo -- Disabling Mouse Acceleration",
                "reg add \"HKCU\\Control Panel\\Mouse\" /v \"MouseSpeed\" /t REG_SZ /d \"0\" /f",
                "reg add \"HKCU\\Control Panel\\Mouse\" /v \"MouseThreshold1\" /t REG_SZ /d \"0\" /f",
                "reg add \"HKCU\\Control Panel\\Mouse\" /v \"MouseThreshold2\" /t REG_SZ /d \"0\" /f",
            ],
        },
        // Explorer tweaks
        new WindowsScript
        {
            Key              = "SetClassicContextMenu",
            Category         = WindowsScriptCategory.Explorer,
            RestartExplorer  = true,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Setting Classic Right-Click Menu", "reg add \"HKCU\\Software\\Classes\\CLSID\\{86ca1aa0-34aa-4e8b-a509-50c905bae2a2}\\InprocServer32\" /f /ve", "reg add \"HKCU\\Software\\Classes\\CLSID\\{86ca1aa0-34aa-4e8b-a509-50c905bae2a2}\\InprocServer32\" /ve /t \"REG_SZ\" /d \"\" /f\""],
            PayloadDisable   = ["echo -- Restoring Win11 Right-Click Menu", "reg.exe delete \"HKCU\\Software\\Classes\\CLSID\\{86ca1aa0-34aa-4e8b-a509-50c905bae2a2}\\InprocServer32\" /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\Software\\Classes\\CLSID\\{86ca1aa0-34aa-4e8b-a509-50c905bae2a2}\\InprocServer32\\", string.Empty } },
        },
        new WindowsScript
        {
            Key              = "AddEndTaskInContextMenu",
            Category         = WindowsScriptCategory.Explorer,
            RestartExplorer  = true,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Adding End Task to Taskbar Context Menu", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\TaskbarDeveloperSettings\" /v \"TaskbarEndTask\" /t REG_DWORD /d \"1\" /f"],
            PayloadDisable   = ["echo -- Removing End Task from Taskbar Context Menu", "reg add \"HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\TaskbarDeveloperSettings\" /v \"TaskbarEndTask\" /t REG_DWORD /d \"0\" /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\TaskbarDeveloperSettings\\TaskbarEndTask", "1" } },
        },
        new WindowsScript
        {
            Key              = "EnableVerboseStartup",
            Category         = WindowsScriptCategory.Explorer,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Enabling Verbose Startup", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"VerboseStatus\" /t REG_DWORD /d 1 /f"],
            PayloadDisable   = ["echo -- Disabling Verbose Startup", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"VerboseStatus\" /t REG_DWORD /d 0 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\VerboseStatus", "1" } },
        },
        new WindowsScript
        {
            Key              = "ShowFileExtensions",
            Category         = WindowsScriptCategory.Explorer,
            UIControl        = UIActionControlType.CheckBox,
            RestartExplorer  = true,
            PayloadEnable    = ["echo -- Showing File Extensions", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\" /v \"HideFileExt\" /t REG_DWORD /d 0 /f"],
            PayloadDisable   = ["echo -- Hiding File Extensions", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\" /v \"HideFileExt\" /t REG_DWORD /d 1 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\HideFileExt", "0" } },
        },
        new WindowsScript
        {
            Key              = "ShowHiddenFiles",
            Category         = WindowsScriptCategory.Explorer,
            UIControl        = UIActionControlType.CheckBox,
            RestartExplorer  = true,
            PayloadEnable    = ["echo -- Showing Hidden Files and Folders", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\" /v \"Hidden\" /t REG_DWORD /d 1 /f"],
            PayloadDisable   = ["echo -- Hiding Hidden Files and Folders", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\" /v \"Hidden\" /t REG_DWORD /d 2 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced\\Hidden", "1" } },
        },
        new WindowsScript
        {
            Key              = "EnableDarkMode",
            Category         = WindowsScriptCategory.Explorer,
            UIControl        = UIActionControlType.CheckBox,
            RestartExplorer  = true,
            PayloadEnable    = ["echo -- Enabling Dark Mode", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize\" /v \"AppsUseLightTheme\" /t REG_DWORD /d 0 /f", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize\" /v \"SystemUsesLightTheme\" /t REG_DWORD /d 0 /f"],
            PayloadDisable   = ["echo -- Disabling Dark Mode", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize\" /v \"AppsUseLightTheme\" /t REG_DWORD /d 1 /f", "reg add \"HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize\" /v \"SystemUsesLightTheme\" /t REG_DWORD /d 1 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize\\AppsUseLightTheme", "0" }, { "HKCU\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize\\SystemUsesLightTheme", "0" } },
        },
        new WindowsScript
        {
            Key              = "DisableWindowsCopilot",
            Category         = WindowsScriptCategory.Explorer,
            UIControl        = UIActionControlType.CheckBox,
            PayloadEnable    = ["echo -- Disabling Windows Copilot", "reg add \"HKCU\\Software\\Policies\\Microsoft\\Windows\\WindowsCopilot\" /v \"TurnOffWindowsCopilot\" /t REG_DWORD /d 1 /f"],
            PayloadDisable   = ["echo -- Enabling Windows Copilot", "reg add \"HKCU\\Software\\Policies\\Microsoft\\Windows\\WindowsCopilot\" /v \"TurnOffWindowsCopilot\" /t REG_DWORD /d 0 /f"],
            ApplicableRegistryChecks = new Dictionary<string, string> { { "HKCU\\Software\\Policies\\Microsoft\\Windows\\WindowsCopilot\\TurnOffWindowsCopilot", "1" } },
        },
        // UAC
        new WindowsScript
        {
            Key       = "UAC",
            Category  = WindowsScriptCategory.Utility,
            UIControl = UIActionControlType.Dropdown,
            DropdownPayloads = new Dictionary<string, DropdownPayload>
            {
                ["always"] = new()
                {
                    Ordinal       = 1,
                    DisplayString = "1 - always display",
                    Payload       = ["echo -- Setting UAC to: always", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"PromptOnSecureDesktop\" /t REG_DWORD /d 1 /f", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"ConsentPromptBehaviorAdmin\" /t REG_DWORD /d 2 /f"],
                    ApplicableRegistryChecks = new Dictionary<string, string> { { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\PromptOnSecureDesktop", "1" }, { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\ConsentPromptBehaviorAdmin", "2" } },
                },
                ["dim"] = new()
                {
                    Ordinal       = 2,
                    DisplayString = "2 - dim screen",
                    Payload       = ["echo -- Setting UAC to: dim", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"PromptOnSecureDesktop\" /t REG_DWORD /d 1 /f", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"ConsentPromptBehaviorAdmin\" /t REG_DWORD /d 5 /f"],
                    ApplicableRegistryChecks = new Dictionary<string, string> { { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\PromptOnSecureDesktop", "1" }, { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\ConsentPromptBehaviorAdmin", "5" } },
                },
                ["donotdim"] = new()
                {
                    Ordinal       = 3,
                    DisplayString = "3 - do not dim screen",
                    Payload       = ["echo -- Setting UAC to: donotdim", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"PromptOnSecureDesktop\" /t REG_DWORD /d 0 /f", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"ConsentPromptBehaviorAdmin\" /t REG_DWORD /d 5 /f"],
                    ApplicableRegistryChecks = new Dictionary<string, string> { { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\PromptOnSecureDesktop", "0" }, { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\ConsentPromptBehaviorAdmin", "5" } },
                },
                ["never"] = new()
                {
                    Ordinal       = 4,
                    DisplayString = "4 - never display",
                    Payload       = ["echo -- Setting UAC to: never", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"PromptOnSecureDesktop\" /t REG_DWORD /d 0 /f", "reg add \"HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\" /v \"ConsentPromptBehaviorAdmin\" /t REG_DWORD /d 0 /f"],
                    ApplicableRegistryChecks = new Dictionary<string, string> { { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\PromptOnSecureDesktop", "0" }, { "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Policies\\System\\ConsentPromptBehaviorAdmin", "0" } },
                },
            },
        },
    ];
}
