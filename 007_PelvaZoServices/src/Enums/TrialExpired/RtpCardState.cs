/*
 * Invalid is 0; the three Perfomance names are aliases of the three RTP usage states, in order.
 */
namespace PelvaZo.Services.Enums.TrialExpired
{
    public enum RtpCardState
    {
        Invalid,
        RtpMonitoredRtpBlocked,
        RtpMonitoredRtpDidNotBlock,
        RtpNotUsed,
        FullPerfomance = RtpMonitoredRtpBlocked,
        SmallPerfomance = RtpMonitoredRtpDidNotBlock,
        NoPerfomance = RtpNotUsed,
    }
}
