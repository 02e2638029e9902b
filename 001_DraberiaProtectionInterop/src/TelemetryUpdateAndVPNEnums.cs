/*
 * Defines integer-backed enumerations for quarantine telemetry actions, update configuration
 * options, update controller states, update controller option names, update package kinds, update
 * phases and VPN states. Several members are aliases that reuse an earlier member's number, so
 * both names convert to and compare as the same value.
 */
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    /// <summary>
    /// No member has the value 0, so default(_TelemetryQuarantineAction), or a field never
    /// assigned, holds 0 and matches no named action.
    /// </summary>
    public enum _TelemetryQuarantineAction
    {
        TelemetryQuarantineAction_Add = 1,
        TelemetryQuarantineAction_Delete = 2,
        TelemetryQuarantineAction_Restore = 3,
        TelemetryQuarantineAction_Restore_MUR = 4,
    }
    
    public enum _UpdateConfigOptions
    {
        /// <summary>
        /// The numbering starts at 1, so 0 is unnamed here as well; the members from
        /// UpdateConfigOptions_UpdateCheckInterval down are aliases that add no new values.
        /// </summary>
        UCO_UpdateCheckInterval = 1,
        UCO_MaxIncrementalDBUpdates = 2,
        UCO_ForceFullDBUpdates = 3,
        UCO_EnableAutoUpdateDBCLS = 4,
        UCO_EnableAutoUpdateSDKCtlr = 5,
        UCO_BetaChannelOptIn = 6,
        UCO_MessageAdded = 7,
        UCO_MessageUpdated = 8,
        UCO_MessageRemoved = 9,
        UCO_UpdateChannel = 10,
        /// <summary>
        /// UpdateConfigOptions_UpdateCheckInterval equals UCO_UpdateCheckInterval, which is 1. When
        /// several names share a value, Enum.ToString may return any one of them.
        /// </summary>
        UpdateConfigOptions_UpdateCheckInterval = UCO_UpdateCheckInterval,
        UpdateConfigOptions_AutoUpdateDbCls = UCO_EnableAutoUpdateDBCLS,
        UpdateConfigOptions_AutoUpdateSdkCtlr = UCO_EnableAutoUpdateSDKCtlr,
        UpdateConfigOption_BetaChannelUpdates = UCO_BetaChannelOptIn
    }
    public enum _UpdateControllerState
    {
        UpdateControllerIdle = 0,
        UpdateControllerStarted = 1,
        UpdateControllerStopping = 2,
        UpdateControllerOnline = 3,
        UpdateControllerOffline = 4,
        UpdateControllerNoHashHotfix = 5,
    }
    
    public enum _UpdateCtlrConfigOptionName
    {
        UpdateCtlrConfigOption_AllowDataCollection = 1,
        UpdateCtlrConfigOption_UseStagingEnvironment = 2,
        UpdateCtlrConfigOption_InitialDelayTime = 3,
        UpdateCtlrConfigOption_RetryInterval = 4,
        UpdateCtlrConfigOption_MaxRecordAge = 5,
        UpdateCtlrConfigOption_BTOCByteCountsResetInterval = 6,
        UpdateCtlrConfigOption_ByteCountsResetInterval = 7,
        UpdateCtlrConfigOption_FN_ByteCounter = 8,
        UpdateCtlrConfigOption_FP_ByteCounter = 9,
        UpdateCtlrConfigOption_LP_ByteCounter = 10,
        UpdateCtlrConfigOption_DDSOnly_ByteCounter = 11,
        UpdateCtlrConfigOption_Total_ByteCounter = 12,
        /// <summary>
        /// This alias equals UpdateCtlrConfigOption_AllowDataCollection, which is 1, so
        /// Enum.GetNames lists 13 names for 12 distinct values.
        /// </summary>
        _UpdateCtlrConfigOptionName_AllowDataCollection = UpdateCtlrConfigOption_AllowDataCollection
    }

    public enum _UpdatePackageType
    {
        AppInstaller = 0,
        SdkControllers = 1,
        DbClsEng = 2,
        AE_dyn_config = 3,
        AE_exclusions = 4,
        MB_UI_components = 5,
        MB_UI_langfiles = 6,
        IRIS_Data = 7,
        DbUpdaterPkg = 8,
        /// <summary>
        /// UPT_NA is 99, well outside the contiguous 0 to 8 range. A range check such as value
        /// &lt;= DbUpdaterPkg therefore excludes it.
        /// </summary>
        UPT_NA = 99,
        SDK = SdkControllers,
        UpdatePackageType_Controllers = SdkControllers,
        UpdatePackageType_DBClsPkg = DbClsEng,
        UpdatePackageType_Installer = AppInstaller
    }
    public enum _UpdatePhase
    {
        UpdatePhaseIdle = 0,
        UpdatePhaseCheck = 1,
        UpdatePhaseFoundUpdate = 2,
        UpdatePhaseDownload = 3,
        UpdatePhaseApply = 4,
        UpdatePhaseComplete = 5,
        UpdatePhaseNeedReboot = 6,
        /// <summary>
        /// UpdatePhase_Installing is 4 and UpdatePhase_InstallDone is 5, the same numbers as
        /// UpdatePhaseApply and UpdatePhaseComplete.
        /// </summary>
        UpdatePhase_Installing = UpdatePhaseApply,
        UpdatePhase_InstallDone = UpdatePhaseComplete
    }
    
    public enum _VPNStateEnum
    {
        VPNStateUnknown = 0,
        VPNStateNotInstalled = 1,
        VPNStateInstalled = 2,
        VPNStateRunning = 3,
        VPNStateActive = 4,
    }
}
