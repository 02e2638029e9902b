/*
 * Stores tool warning acceptance and banner dismissal flags plus raw byte backups keyed by string,
 * tagged with a fixed SettingId of 8.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto;
public class ToolsSettings : ICymeTroModel
{
  public bool SystemTweaksWarningAccepted { get; set; }
  public bool SystemWarningBannerDismissed { get; set; }
  public bool ToolsWarningAccepted { get; set; }
  public bool ToolsWarningBannerDismissed { get; set; }
  public bool DontRemindStartupApplicationsDialog { get; set; }
  public bool ToolsSeen { get; set; }

  public int SettingId { get; } = 8;

  /// <summary>
  /// Initialized empty so callers can add entries without a null check.
  /// </summary>
  public Dictionary<string, byte[]> StartupApprovedValuesBackups { get; set; } = new();

  /// <summary>
  /// These explicit false values match the bool defaults.
  /// </summary>
  public ToolsSettings()
  {
    // set harmless defaults
    SystemTweaksWarningAccepted = false;
    SystemWarningBannerDismissed = false;
    ToolsWarningAccepted = false;
    ToolsWarningBannerDismissed = false;
    DontRemindStartupApplicationsDialog = false;
    ToolsSeen = false;
  }
}
