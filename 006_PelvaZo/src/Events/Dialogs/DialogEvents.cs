using Prism.Events;

namespace PelvaZo.Events.Dialogs;

/// <summary>
/// Closes every open dialog.
/// </summary>
public class CloseDialogsEvent : PubSubEvent
{
}

/// <summary>
/// The advanced exploit protection dialog's Apply: each settings page writes its values.
/// </summary>
public class ApplyAntiExploitSettingsEvent : PubSubEvent
{
}

/// <summary>
/// The advanced exploit protection dialog's Restore defaults: each settings page reloads its values.
/// </summary>
public class RestoreDefaultsAntiExploitSettingsEvent : PubSubEvent
{
}
