namespace PelvaZo.Services.Dto.VPN;

/// <summary>
/// Record representing free bandwidth data from the VPN service.
/// </summary>
public record FreeBandwidthData
{
    /// <summary>
    /// Gets or sets the schema version of the data structure.
    /// </summary>
    public int SchemaVersion { get; set; } = 1;

    /// <summary>
    /// Gets or sets the number of bytes used in the cloud during the most recent calculation period.
    /// </summary>
    public ulong BytesUsedCloud { get; set; }

    /// <summary>
    /// Gets or sets the number of bytes pending local usage that will be reported to the cloud during the next cloud calculation period.
    /// </summary>
    public ulong BytesPendingLocal { get; set; }

    /// <summary>
    /// Gets or sets the total number of bytes allocated for the free version of the VPN.
    /// </summary>
    public ulong BytesQuotaLimit { get; set; } = 10737418240; // 10 GB default

    /// <summary>
    /// Gets or sets the number of seconds until the quota wraps over and bytes start decrementing again.
    /// </summary>
    public ulong SecondsUntilQuotaReset { get; set; } = 0;

    /// <summary>
    /// Gets or sets a value indicating whether the user has been notified about reaching the bandwidth limit.
    /// </summary>
    public bool BandwidthLimitNotified { get; set; }
}
