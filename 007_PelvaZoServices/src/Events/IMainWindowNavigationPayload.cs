using PelvaZo.Core.Enums;
using Prism.Regions;

namespace PelvaZo.Services.Events;

/// <summary>
/// Payload to perform navigation to a specific region in the MainWindow.
/// </summary>
public interface IMainWindowNavigationPayload
{
    /// <summary>
    /// Both values are set once at creation via init.
    /// </summary>
    OpenReason OpenReason { get; init; }
    NavigationParameters NavigationParameters { get; init; }
}
