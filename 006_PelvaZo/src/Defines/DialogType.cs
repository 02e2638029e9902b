namespace PelvaZo.Defines;

/// <summary>
/// The names dialogs are registered and shown under.
/// </summary>
public enum DialogType
{
    SimpleDialog,
    NotificationsDisabledInfoDialog,
}
