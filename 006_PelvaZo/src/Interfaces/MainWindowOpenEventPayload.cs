using PelvaZo.Core.Enums;
using PelvaZo.Services.Events;
using Prism.Regions;

namespace PelvaZo.Interfaces;

public interface IMainWindowOpenEventPayload<TModalType>
{
    OpenReason OpenReason { get; init; }
    TModalType ModalType { get; init; }
    NavigationParameters NavigationParameters { get; init; }
}

public record MainWindowOpenEventPayload<TModalType> : IMainWindowOpenEventPayload<TModalType>, IMainWindowNavigationPayload
{
    public OpenReason OpenReason { get; init; }
    public TModalType ModalType { get; init; }
    public NavigationParameters NavigationParameters { get; init; }
}
