/*
 * Spotlight card kinds, with None as 0. The last seven members are aliases of earlier ones; for
 * example, QuickScanNoScan equals NoScan (2). Because of this, a switch cannot list both names,
 * and ToString may return either one.
 */
namespace PelvaZo.Services.Enums
{
    public enum SpotlightItemType
    {
        None,
        OmniscanSkipped,
        NoScan,
        TrialEligible,
        AdvisorScoreFair,
        AdvisorScoreGood,
        GiveFeedback,
        DraberiaLearn,
        ScheduleScan,
        ThemeSettings,
        GeneralSettings,
        NotificationsSettings,
        ProtectionSettings,
        VpnDetails,
        V5StartHere,
        QuickScanNoScan = NoScan,
        SpotlightTrialAvailable = TrialEligible,
        AdvisorVeryPoor = AdvisorScoreFair,
        AdvisorPoor = AdvisorScoreGood,
        ScheduledScanAction = ScheduleScan,
        NotificationsConfigure = NotificationsSettings,
        LetUsKnowWhatYouThink = GiveFeedback,
    }
}
