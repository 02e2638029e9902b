/*
 * Defines the contract and a record for the payload sent when the main window opens. The payload
 * carries the open reason, a modal value whose enum type is the type parameter, and Prism
 * navigation parameters.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Services.Events;
using Prism.Regions;

namespace PelvaZo.Interfaces;

/// <summary>
/// Main-window navigation payload that also carries which modal to open, with the modal enum chosen
/// by the type parameter.
/// </summary>
public interface IMainWindowOpenEventPayload<TModalType> : IMainWindowNavigationPayload
{
    OpenReason OpenReason { get; init; }
    TModalType ModalType { get; init; }
    NavigationParameters NavigationParameters { get; init; }
}

/// <summary>
/// As a record, two payloads compare equal when their three properties are equal.
/// </summary>
public record MainWindowOpenEventPayload<TModalType> : IMainWindowOpenEventPayload<TModalType>, IMainWindowNavigationPayload
{
    public OpenReason OpenReason { get; init; }
    public TModalType ModalType { get; init; }
    public NavigationParameters NavigationParameters { get; init; }
}
