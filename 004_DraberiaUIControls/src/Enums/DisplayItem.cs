namespace Draberia.UI.Controls.Enums;

/// <summary>
/// One entry of a feature list: a title, a description and the key of its icon resource.
/// </summary>
public record DisplayItem
{
    public string Title { get; set; }

    public string Description { get; set; }

    public string IconKey { get; set; }
}
