using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using System;
using System.Collections.Generic;

namespace PelvaZo.Services.Dto;

/// <summary>
/// There is no constructor. Both dictionaries start empty, the flags start false, and
/// LastCompletionDate stays null until a completion is recorded.
/// </summary>
public class SpotlightSettings : ICymeTroModel
{
  // timestamp for which items were snoozed by user
  public Dictionary<SpotlightItemType, DateTimeOffset> SnoozedItems { get; set; } = new();
  // timestamp for which items were "permanently" dismissed by user
  public Dictionary<SpotlightItemType, DateTimeOffset> DismissedItems { get; set; } = new();
  // set to true once the user has provided feedback on the spotlight items
  public bool FeedbackProvided { get; set; }
  // Whether the user has interacted with the scheduled scans, specifically the job ran/occurred, cooldown/reminders
  public bool DefaultScheduledScanInteracted { get; set; }
  // Whether the user has interacted with the notification settings, cooldown duration/reminders
  public bool NotificationsSettingsInteracted { get; set; }
  // Date of last completion
  public DateTime? LastCompletionDate { get; set; }
  public int SettingId { get; } = 9;
}
