/*
 * Declares payloads for modal and main-content navigation events. Each of the three modal payloads
 * pairs a modal type from its own primary, secondary or tertiary enum with Prism navigation
 * parameters. The main-content payload extends the main window payload with region navigation
 * parameters.
 */
using PelvaZo.Enums;
using PelvaZo.Navigation;
using PelvaZo.Services.Events;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Interfaces;

public interface IPrimaryModalEventPayload
{
    Enums.Enums.PrimaryModalType ModalType { get; }
    NavigationParameters NavigationParameters { get; }
}

public interface ISecondaryModalEventPayload
{
    Enums.Enums.SecondaryModalType ModalType { get; }
    NavigationParameters NavigationParameters { get; }
}

public interface ITertiaryModalEventPayload
{
    Enums.Enums.TertiaryModalType ModalType { get; }
    NavigationParameters NavigationParameters { get; }
}

public interface IMainContentRegionNavigationEventPayload : IMainWindowNavigationPayload
{
    IMainContentRegionNavigationParams MainContentRegionNavigationParams { get; }
}
