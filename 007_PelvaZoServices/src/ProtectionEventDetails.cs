using Draberia.Protection.Interop;

namespace PelvaZo.Services;

/// <summary>
/// An exploit the AE controller blocked.
/// </summary>
public record ExploitBlockNotificationDetails
{
    public string DetectionId;
    public string AppDisplayName;
    public string LayerText;
    public string ProtectionTechnique;
    public string BlockedFileName;
    public string Url;
};

/// <summary>
/// One AE exclusion: its id, file hash and path.
/// </summary>
public record AEExclusionDetails
{
    public string ID;
    public string Hash;
    public string Path;
};

/// <summary>
/// A ransomware threat the ARW controller detected.
/// </summary>
public record ARWThreatDetails
{
    public string DetectionId;
    public string ThreatName;
    public string ObjectName;
};

/// <summary>
/// One ARW exclusion: its id, type and the excluded path or data.
/// </summary>
public record ARWExclusionDetails
{
    public string ID;
    public _ArwExclusionType ExclusionType;
    public string Data;
};
