using Draberia.Protection.Interop;

namespace PelvaZo.Services;

/// <summary>
/// Details of a RTP exclusion. It is used by:
/// <see cref="IServiceListener.RtpExclusionAdded"/>,
/// <see cref="IServiceListener.RtpExclusionRemoved"/>.
/// </summary>
public record RTPExclusionDetails
{
    /// <summary>
    /// Record equality compares all three fields, including ID.
    /// </summary>
    public string ID;
    public _RtpExclusionType ExclusionType;
    public string Path;
};
