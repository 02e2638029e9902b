/*
 * Holds four detection counters (ads/trackers, malware, scams, user blocks) as settable uints that
 * start at 0, plus a timestamp.
 */
using System;

namespace PelvaZo.Services;

public record BrowserGuardDetectionCount
{
    private readonly DateTime _timeStamp;
    private uint _adsTrackers;
    private uint _malware;
    private uint _scams;
    private uint _userBlocks;

    /// <summary>
    /// TimeStamp defaults to the UTC time at construction. An object initializer runs after the
    /// constructor, so it can replace that value through the init accessor.
    /// </summary>
    public BrowserGuardDetectionCount() => _timeStamp = DateTime.UtcNow;
    public DateTime TimeStamp { get => _timeStamp; init => _timeStamp = value; }

    public uint AdsTrackers { get => _adsTrackers; set => _adsTrackers = value; }
    public uint Malware { get => _malware; set => _malware = value; }
    public uint Scams { get => _scams; set => _scams = value; }
    public uint UserBlocks { get => _userBlocks; set => _userBlocks = value; }
}
