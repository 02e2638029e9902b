// In the namespace every caller imports.
namespace PelvaZo.Enums;

/// <summary>
/// The kinds of detection the detection overview counts and lists.
/// </summary>
public enum DetectionOverviewType
{
    MalwareAndPup,
    Malware,
    Pups,
    Pum,
    WebProtection,
    Ransomware,
    Exploits,
    Scam,
    TrackersAndAds,
    PUPs = Pups,
    PUM = Pum,
    Website = WebProtection,
    MalwareBlocked = Malware,
    PUPsBlocked = Pups,
    PUMsBlocked = Pum,
    MaliciousSitesBlocked = WebProtection,
    RansomwareBlocked = Ransomware,
    ExploitsBlocked = Exploits
}
