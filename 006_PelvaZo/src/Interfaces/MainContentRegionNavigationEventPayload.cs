using PelvaZo.Navigation;
using PelvaZo.Core.Enums;
using PelvaZo.Services.Events;
using Prism.Regions;

namespace PelvaZo.Interfaces;

/// <param name="MainContentRegionNavigationParams"></param>
/// <param name="OpenReason"></param>
/// <param name="NavigationParameters"></param>
public record MainContentRegionNavigationEventPayload(
    IMainContentRegionNavigationParams MainContentRegionNavigationParams,
    OpenReason OpenReason,
    NavigationParameters? NavigationParameters = null) : IMainContentRegionNavigationEventPayload;
