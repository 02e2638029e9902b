/*
 * Pairs an OpenReason with Prism navigation parameters for opening the main window. The concrete
 * class sets both values only through object initializers.
 */
using PelvaZo.Core.Enums;
using Prism.Regions;

namespace PelvaZo.Core.Interfaces;

public interface IMainWindowNavigationPayload
{
    OpenReason OpenReason { get; init; }
    NavigationParameters NavigationParameters { get; init; }
}

public class MainWindowNavigationPayload : IMainWindowNavigationPayload
{
    public OpenReason OpenReason { get; init; }
    public NavigationParameters NavigationParameters { get; init; }
}
