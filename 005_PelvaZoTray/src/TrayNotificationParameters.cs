/*
 * Carries the view name, its navigation parameters and the tray options for one tray notification.
 */
using PelvaZo.Tray.Interfaces;
using Prism.Regions;

namespace PelvaZo.Tray;

public class TrayNotificationParameters : ITrayNotificationParameters
{
	public string           ViewName            { get; set; }
	public NavigationParameters NavigationParameters { get; set; }
	public TrayNotificationOptions TrayConfiguration { get; set; }
}
