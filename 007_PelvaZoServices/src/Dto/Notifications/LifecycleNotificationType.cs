namespace PelvaZo.Services.Dto.Notifications
{
    /// <summary>
    /// Values are explicit in places, so None is 0, ScheduleScan is 2, VPN 3, RTP 4, Settings 5,
    /// SecurityStats 6 and MilionBlocksPerDay 8; 1 and 7 are unassigned.
    /// </summary>
    public enum LifecycleNotificationType
    {
        None,
        /// <summary>
        /// Setting 2 here shifts every following unnumbered member, so inserting a member above
        /// would change stored or compared values.
        /// </summary>
        ScheduleScan = 2,
        VPN,
        RTP,
        Settings,
        SecurityStats,
        /// <summary>
        /// The explicit 8 skips 7; keep the spelling as is because the name itself is the enum
        /// identifier used elsewhere.
        /// </summary>
        MilionBlocksPerDay = 8,
        /// <summary>
        /// The trial lifecycle notifier names each message by the trial day it opens on: day 2 is
        /// the scheduled-scan message and so on, and the legacy day-8 message is
        /// MilionBlocksPerDay. Unknown is no message.
        /// </summary>
        Day2 = ScheduleScan,
        Day3 = VPN,
        Day4 = RTP,
        Day5 = Settings,
        Day6 = SecurityStats,
        Legacy = MilionBlocksPerDay,
        Unknown = None,
    }
}
