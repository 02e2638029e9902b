namespace PelvaZo.Core;

/// <summary>
/// Represents the free VPN quota status.
/// </summary>
public enum FreeVpnQuotaStatus
{
    /// <summary>
    /// The user has reached their quota limit.
    /// </summary>
    Over,

    /// <summary>
    /// Quota is about to run out or already exhausted, waiting for reset.
    /// </summary>
    AlmostOver,

    /// <summary>
    /// The user has remaining quota available.
    /// </summary>
    Available,

    /// <summary>
    /// The user's quota has been restored (via write-back).
    /// </summary>
    Restored,
    Exceeded = Over,
    OverQuota = Over,
    QuotaReached = Over,
    QuotaLimitExceeded = Over,
    QuotaAlmostReached = AlmostOver,
    ReachingQuota = AlmostOver,
    ApproachingQuotaLimit = AlmostOver,
    QuotaRestored = Restored,
    QuotaRefreshed = Restored,
    UnableToReportQuotaUsage
}
