namespace Draberia.UI.Controls.Enums;

/// <summary>
/// One entry of a feature list: a title, a description and the key of its icon resource.
/// </summary>
public record DisplayItem
{
    public string Title { get; set; }

    public string Description { get; set; }

    public string IconKey { get; set; }

    /// <summary>
    /// The key of the item's image resource, for lists that show a picture rather than an icon.
    /// </summary>
    public string ImageKey { get; set; }

    /// <summary>
    /// Whether the feature comes with the free version.
    /// </summary>
    public bool Free { get; set; }
}
