namespace PelvaZo.Models;

/// <summary>
/// One step of the welcome tutorial; ImageKey names an application resource.
/// </summary>
public record TutorialItem
{
    public string Title { get; init; }
    public string Description { get; init; }
    public string ImageKey { get; init; }
}
