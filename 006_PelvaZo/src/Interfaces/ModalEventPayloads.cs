using Prism.Regions;

namespace PelvaZo.Interfaces;

/// <summary>
/// Which primary modal to show, with the parameters it is navigated with.
/// </summary>
public record PrimaryModalEventPayload : IPrimaryModalEventPayload
{
    public Enums.Enums.PrimaryModalType ModalType { get; init; }
    public NavigationParameters NavigationParameters { get; init; }
}

public record SecondaryModalEventPayload : ISecondaryModalEventPayload
{
    public Enums.Enums.SecondaryModalType ModalType { get; init; }
    public NavigationParameters NavigationParameters { get; init; }
}

public record TertiaryModalEventPayload : ITertiaryModalEventPayload
{
    public Enums.Enums.TertiaryModalType ModalType { get; init; }
    public NavigationParameters NavigationParameters { get; init; }
}
