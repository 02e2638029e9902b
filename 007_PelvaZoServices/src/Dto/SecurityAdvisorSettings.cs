using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto;
public class SecurityAdvisorSettings : ICymeTroModel
{
  /// <summary>
  /// Contains list of ignored advisor item keys
  /// </summary>
  public List<string> SecurityAdvisorIgnoredItems { get; set; }

  /// <summary>
  /// Indicates if notifications about security issues should be shown to the user
  /// </summary>
  public bool SecurityAdvisorNotification { get; set; }

  /// <summary>
  /// Indicated when the last notification was shown to the user
  /// </summary>
  public DateTime LastNotificationShown { get; set; }

  public bool TrustedAdvisorTrialEndedConfirmed { get; set; }

  /// <summary>
  /// Set to true when the Trusted Advisor was opened before. Used to determine when the trusted device is selected for the first time
  /// </summary>
  public bool TrustedAdvisorOpened { get; set; }

  public bool StartupImpactReviewed { get; set; }

  /// <summary>
  /// Certain recommendations received from the spotlight service, such as upgrade to premium are
  /// hidden in the default experience but visible via the Trusted Advisor UI. Considdered with scan stats
  /// to decide whether to extend the trial.
  /// </summary>
  public bool ShowRecommendationsForUpgradeExperience { get; set; }

  /// <summary>
  /// SOLSALIX -14477: Monitor RDP access for safety, allows to enable/disable monitoring guest RDP
  /// function
  /// </summary>
  public bool RdpMonitoring {  get; set; }

  /// <summary>
  /// Add option to allow RDP for some apps
  /// </summary>
  public List<string> RdpRecognizedApps { get; set; }

  /// <summary>
  /// Fixed identifier 2 for this settings type.
  /// </summary>
  public int SettingId { get; } = 2;

  public SecurityAdvisorSettings()
  {
    // set defaults
    SecurityAdvisorIgnoredItems = new List<string>();
    SecurityAdvisorNotification = true;
    // MinValue stands for no notification shown yet.
    LastNotificationShown = DateTime.MinValue;
    // This starts true, so a fresh settings object has no trial-ended confirmation pending.
    TrustedAdvisorTrialEndedConfirmed = true;
    TrustedAdvisorOpened = false;
    StartupImpactReviewed = false;
    // RDP monitoring is on by default, with no recognized apps allowed.
    RdpMonitoring = true;
    RdpRecognizedApps = new List<string>();
  }
}
