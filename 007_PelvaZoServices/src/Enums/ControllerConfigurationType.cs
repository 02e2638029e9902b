/*
 * Names one-off configuration steps, each prefixed by the controller or component it targets,
 * valued 0 to 5 in declared order.
 */
namespace PelvaZo.Services.Enums
{
    public enum ControllerConfigurationType
    {
        CleanController_EnableMassUnquarantine,
        ScannerController_SetDefaultScheduledScanToWeekly,
        CymeTro_ResetMarketingNotificationsSetting,
        CymeTro_MigrateCountOnboardingSeen,
        CymeTro_MigrateProtectionNotificationsSettings,
        ScannerController_RemoveRootkitScanFromNonCustomScans
    }
}
