using PelvaZo.Core.Enums;

namespace PelvaZo.Models;

/// <summary>
/// A blocked website offered for the allow list: its domain or IP address, prefilled in the
/// add-website dialog, and where the request came from for telemetry.
/// </summary>
public class AllowWebsiteItem
{
    public CommonExclusionType Type { get; set; }

    public string Domain { get; set; }

    public string IP { get; set; }

    public string CreationSource { get; set; }
}
