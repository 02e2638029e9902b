/*
 * Carries an OpenReason value and optional Prism navigation parameters for the main window, both
 * init-only.
 */
using PelvaZo.Core.Enums;
using Prism.Regions;

namespace PelvaZo.Services.Events;

public class MainWindowNavigationPayload : IMainWindowNavigationPayload
{
    public OpenReason OpenReason { get; init; }

    public NavigationParameters? NavigationParameters { get; init; }
}
