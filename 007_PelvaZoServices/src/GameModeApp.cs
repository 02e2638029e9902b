namespace PelvaZo.Services;

/// <summary>
/// Game mode information for a given process
/// </summary>
/// <param name="Id">Unique text identifier for this app instance</param>
/// <param name="DisplayName">The name of this program to be displayed to
/// users. (e.g. Counter-strike 2)</param>
/// <param name="FileName">The full file path to the executable for launching
/// this process (e.g. C:\Program Files
/// (x86)\Steam\steamapps\common\Counter-
/// Strike Global Offensive\game\bin\win64\cs2.exe)</param>
public record GameModeApp
{
    /// <summary>
    /// Record equality compares all three fields, so the same executable under another Id counts as
    /// a different app.
    /// </summary>
    public string Id;
    public string DisplayName;
    public string FileName;
};
