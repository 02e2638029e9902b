/*
 * Names the numbers passed to and returned from the protection service's controllers. A member
 * with no initializer counts up from 0 in declaration order. Each alias is set equal to an earlier
 * member, so comparisons and casts treat all its spellings as one number. Enum.ToString on such a
 * value may return any of its names, and a switch cannot use two aliases of one value as separate
 * case labels. Enums with no members still hold any int by cast, and default to 0.
 */
namespace Draberia.Protection.Interop
{
    // Enums of the protection service's type library that the interop files and their callers use.
    // Where callers spell one value in several ways, the extra names are aliases of one member.

    public enum _ControllerId
    {
        /// <summary>
        /// CID_Policies is 0 and CID_UiAndIPC is 13. The names after CID_UiAndIPC reuse these
        /// numbers; for example, kLicense is 1.
        /// </summary>
        CID_Policies,
        CID_License,
        CID_Scan,
        CID_Remediation,
        CID_Update,
        CID_Cloud,
        CID_Telemetry,
        CID_SelfProtection,
        CID_VPN,
        CID_RTP,
        CID_MWAC,
        CID_ARW,
        CID_AE,
        CID_UiAndIPC,
        /// <summary>
        /// Every entry from here on is an alias. A new controller placed after
        /// ControllerId_information would get 14, but one placed after kLicense would get 2 and
        /// collide with CID_Scan, so new members belong before this line.
        /// </summary>
        kLicense = CID_License,
        ControllerId_PoliciesController = CID_Policies,
        ControllerIdScan = CID_Scan,
        ControllerId_Scan = CID_Scan,
        _CleanControllerId = CID_Remediation,
        ControllerId_UpdateController = CID_Update,
        ControllerIdCloud = CID_Cloud,
        ControllerId_TelemetryController = CID_Telemetry,
        PRODUCT_WRAPPER_RTP_CONTROLLER = CID_RTP,
        CIDMwac = CID_MWAC,
        COMPONENT_ARW = CID_ARW,
        ControllerAe = CID_AE,
        ControllerId_information = CID_UiAndIPC
    }

    public enum _ScanType
    {
        /// <summary>
        /// ThreatScan is 0, QuickScan 1, CustomScan 2 and ScanType_Full 3. The threat, smart and
        /// normal spellings below all mean 0.
        /// </summary>
        ThreatScan,
        QuickScan,
        CustomScan,
        ScanType_Full,
        Threat = ThreatScan,
        SCAN_TYPE_SMART = ThreatScan,
        ScanType_NORMAL = ThreatScan,
        ST_QUICK = QuickScan,
        ScanTypeQuick = QuickScan,
        QUICK_SCAN_TYPE = QuickScan,
        kScanTypeQuick = QuickScan,
        ST_CUSTOM = CustomScan,
        ScanType_Custom = CustomScan,
        ST_FULL = ScanType_Full,
        FULL_SCAN_TYPE = ScanType_Full
    }

    public enum _ScanState
    {
        /// <summary>
        /// Scanning 0, Paused 1, Completed 2, Cancelled 3, Error 4; no aliases.
        /// </summary>
        ScanState_Scanning,
        ScanState_Paused,
        ScanState_Completed,
        ScanState_Cancelled,
        ScanState_Error
    }

    public enum _ScanPhase
    {
        /// <summary>
        /// Ten phases in the order listed, from 0 (Startup) to 9 (PostScan).
        /// </summary>
        SpPhaseStartup,
        SpPhaseUpdate,
        SpPhasePreScan,
        SpPhaseMemory,
        SpPhaseRootkit,
        SpPhaseSystemExecutables,
        SpPhaseHostPositions,
        SpPhaseInstalledSoftware,
        SpPhaseFileSystem,
        SpPhasePostScan,
        /// <summary>
        /// PHASE_TYP_PREPARING equals SpPhasePreScan (2), and PHASE_TYP_ENUMERATING equals
        /// SpPhaseFileSystem (8).
        /// </summary>
        PHASE_TYP_PREPARING = SpPhasePreScan,
        PHASE_TYP_ENUMERATING = SpPhaseFileSystem
    }

    public enum _ScanPriority
    {
        ScanPriorityMedium,
        _ScanPriorityPrioritizeScans
    }

    public enum _ScanObjectType
    {
        /// <summary>
        /// File is 0 and boot sector is 1.
        /// </summary>
        SCAN_OBJECT_TYPE_FILE,
        SCAN_OBJECT_TYPE_BOOT_SEC
    }

    public enum _ScanConfigOptionName
    {
        /// <summary>
        /// Six options, from 0 (AutoClean) to 5 (PuPHandling).
        /// </summary>
        ScanConfigOptionAutoClean,
        ScanConfigOptionArchiveScan,
        ScanConfigOptionExtraScan,
        ScanConfigOptionRootkitScan,
        ScanConfigOptionPuMHandling,
        ScanConfigOptionPuPHandling
    }

    public enum _ScanExclusionType
    {
        /// <summary>
        /// FILE 0, FOLDER 1, EXTENSION 2, HASH 3, Scanning_Domain 4, Scanning_TrustedDomain 5.
        /// </summary>
        SCAN_EXCLUSION_FILE,
        SCAN_EXCLUSION_FOLDER,
        SCAN_EXCLUSION_EXTENSION,
        SCAN_EXCLUSION_HASH,
        Scanning_Domain,
        Scanning_TrustedDomain,
        /// <summary>
        /// The three aliases map to 0, 1 and 3. An implicit member added after them would get 4 and
        /// collide with Scanning_Domain.
        /// </summary>
        Scanning_File_Dir = SCAN_EXCLUSION_FILE,
        Scanning_Entity = SCAN_EXCLUSION_FOLDER,
        Scanning_TrustedApplication = SCAN_EXCLUSION_HASH
    }

    public enum _ScanExclusionEventType
    {
        /// <summary>
        /// Adding 0, Removing 1, Updating 2, Clearing 3.
        /// </summary>
        ScanExclusionEventType_Adding,
        ScanExclusionEventType_Removing,
        ScanExclusionEventType_Updating,
        ScanExclusionEventType_Clearing
    }

    public enum _ScheduleFrequency
    {
        /// <summary>
        /// ONE_TIME is 0 and ON_SYSTEM_STARTUP is 5. SCAN_FREQUENCY_NEVER comes last, at 6.
        /// </summary>
        SCHEDULE_FREQ_ONE_TIME,
        SCHEDULE_FREQ_EVERY_HOUR,
        SCHEDULE_FREQ_DAILY,
        SCHEDULE_FREQ_WEEKLY,
        SCHEDULE_FREQ_MONTHLY,
        SCHEDULE_FREQ_ON_SYSTEM_STARTUP,
        SCAN_FREQUENCY_NEVER,
        /// <summary>
        /// Hourly is 1 and Daily 2. Weekly and SCHEDULE_FREQUENCY_WEEKLY are 3, and the three
        /// monthly aliases are all 4.
        /// </summary>
        Hourly = SCHEDULE_FREQ_EVERY_HOUR,
        Daily = SCHEDULE_FREQ_DAILY,
        Weekly = SCHEDULE_FREQ_WEEKLY,
        SCHEDULE_FREQUENCY_WEEKLY = SCHEDULE_FREQ_WEEKLY,
        SCHEDULE_FREQUENCY_MONTHLY = SCHEDULE_FREQ_MONTHLY,
        SF_MONTHLY = SCHEDULE_FREQ_MONTHLY,
        ScheduleFrequency_Monthly = SCHEDULE_FREQ_MONTHLY
    }

    public enum _ScheduledScanEventType
    {
        /// <summary>
        /// Adding 0, Removing 1, Updating 2. Unlike the exclusion event types, there is no clearing
        /// value.
        /// </summary>
        ScheduledScanEventType_Adding,
        ScheduledScanEventType_Removing,
        ScheduledScanEventType_Updating
    }

    public enum _PupPumHandling
    {
        /// <summary>
        /// Ignore 0, Warn 1, Quarantine 2.
        /// </summary>
        _PupPumHandlingIgnore,
        _PupPumHandlingWarn,
        _PupPumHandlingQuarantine,
        /// <summary>
        /// PUM_Ignore is 0. PUM_Quarantine, PUM_Remove and Block are all 2, so once stored, a
        /// remove or block setting cannot be told apart from quarantine. No alias names Warn (1).
        /// </summary>
        PUM_Ignore = _PupPumHandlingIgnore,
        PUM_Quarantine = _PupPumHandlingQuarantine,
        PUM_Remove = _PupPumHandlingQuarantine,
        Block = _PupPumHandlingQuarantine
    }

    public enum _RtpPupPumHandling
    {
        /// <summary>
        /// Same 0, 1, 2 order as _PupPumHandling but a distinct type, so a value needs a cast to
        /// move between the two.
        /// </summary>
        RtpPupPumHandlingIgnore,
        RtpPupPumHandlingWarn,
        RtpPupPumHandlingQuarantine
    }

    public enum _RTPState
    {
        /// <summary>
        /// Disabled 0, Enabled 1, restart needed 2, paused for game mode 3, error 4.
        /// </summary>
        RTPStateDisabled,
        RTPStateEnabled,
        RTP_ENABLED_RESTART_NEEDED,
        RTPStatePausedDueToGameMode,
        RTPSTATE_ERROR,
        /// <summary>
        /// RTPSTATE_RUNNING, RTP_ENABLED and RTPState_Enabled all equal 1.
        /// </summary>
        RTPSTATE_RUNNING = RTPStateEnabled,
        RTP_ENABLED = RTPStateEnabled,
        RTPState_Enabled = RTPStateEnabled
    }

    public enum _RTPStatus
    {
        /// <summary>
        /// Fourteen statuses, from 0 (UNKNOWN) to 13 (RTP_FINISHED_DISABLED_PRODUCT_INITIALIZING).
        /// </summary>
        RTPSTATUS_UNKNOWN,
        RTPSTATUS_DISABLED,
        RTPSTATUS_ENABLED,
        RTPSTATUS_ERROR,
        RTPSTATUS_ONDEMANDONLY,
        RTP_EnablingInProgress,
        RTP_Disabling,
        RTP_Updating,
        RTP_FINISHED_ENABLED_SUCCESS,
        RTP_FINISHED_ENABLED_PRODUCT_FAILURE,
        RTP_FINISHED_ENABLED_PRODUCT_INITIALIZING,
        RTP_FINISHED_DISABLED_SUCCESS,
        RTP_FINISHED_DISABLED_PRODUCT_FAILURE,
        RTP_FINISHED_DISABLED_PRODUCT_INITIALIZING,
        /// <summary>
        /// RTPStatus_Running is 2 (ENABLED) and RTPStatus_Stopped is 1 (DISABLED). UNKNOWN (0) has
        /// no alias.
        /// </summary>
        RTPStatus_Running = RTPSTATUS_ENABLED,
        RTPStatus_Stopped = RTPSTATUS_DISABLED
    }

    public enum _RTPConfigOptions
    {
        /// <summary>
        /// From 0 (AUTO_CLEAN) to 3 (WAC_INTEGRATION).
        /// </summary>
        RTP_AUTO_CLEAN,
        PROTECTION_MODULES,
        PUP_HANDLING,
        WAC_INTEGRATION
    }

    public enum _RTPDetectedThreatType
    {
        /// <summary>
        /// NONE is 0, and ALL is 5, the last value.
        /// </summary>
        RTP_THREAT_TYPE_NONE,
        kRTPDTT_Malware,
        kRTPDTT_MalwareCandidate,
        kRTPDTT_BlockedDriver,
        RTP_THREAT_TYPE_AMSI,
        RTP_THREAT_TYPE_ALL
    }

    public enum _RTPFeature
    {
        /// <summary>
        /// Basic 0, Advanced 1, AMSI 2, driver block 3, event subscription 4. These are the values
        /// get_RTPFeatureEnabled and set_RTPFeatureEnabled take.
        /// </summary>
        _RTPFeatureBasic,
        _RTPFeatureAdvanced,
        RTP_AMSIProtection,
        RTP_DriverBlock,
        RTP_EventSubscription
    }

    public enum _RTPPromptOptions
    {
        /// <summary>
        /// Remediate 0, RemediateOrBlock 1.
        /// </summary>
        kRTPPO_Remediate,
        kRTPPO_RemediateOrBlock
    }

    /// <summary>
    /// No named members. SendReply and SendReplyV2 take this type, so callers pass an int cast to
    /// _RTPAction.
    /// </summary>
    public enum _RTPAction
    {
    }

    public enum _RtpExclusionType
    {
        /// <summary>
        /// FILE 0, FOLDER 1, INVALID 2, then RealtimeProtection_ProgramMemoryExtensionCode 3.
        /// RealtimeProtection_File_Dir is an alias of 0.
        /// </summary>
        RTP_EXCLUSION_FILE,
        RTP_EXCLUSION_FOLDER,
        RTP_EXCLUSION_INVALID,
        RealtimeProtection_ProgramMemoryExtensionCode,
        RealtimeProtection_File_Dir = RTP_EXCLUSION_FILE
    }

    public enum _RtpExclusionEventType
    {
        /// <summary>
        /// ADDED 0, REMOVED 1, UPDATED 2, CLEARED 3.
        /// </summary>
        RTP_EVENT_EXCLUSION_ADDED,
        RTP_EVENT_EXCLUSION_REMOVED,
        RTP_EVENT_EXCLUSION_UPDATED,
        RTP_EVENT_EXCLUSIONS_CLEARED
    }

    public enum _WACIntegrationSetting
    {
        /// <summary>
        /// Disabled 0, Enabled 1; _WACIntegrationSettingEnabled is another name for 1.
        /// </summary>
        WacIntegrationDisabled,
        WacIntegrationEnabled,
        _WACIntegrationSettingEnabled = WacIntegrationEnabled
    }

    public enum _MwacState
    {
        /// <summary>
        /// Same five-state shape as _RTPState, from 0 (disabled) to 4 (error); both aliases equal
        /// 1.
        /// </summary>
        MwacStateDisabled,
        MwacStateEnabled,
        MWAC_ENABLED_RESTART_NEEDED,
        MwacStatePausedDueToGameMode,
        MwacStateError,
        MWAC_ENABLED = MwacStateEnabled,
        MwacState_Enabled = MwacStateEnabled
    }

    public enum _MwacStatus
    {
        /// <summary>
        /// Fourteen values from 0 (Unknown) to 13: Off is 1, On 2, Monitoring 3 and LastMonitoring
        /// 4.
        /// </summary>
        MwacStatusUnknown,
        MwacStatusOff,
        MwacStatusOn,
        MwacStatusMonitoring,
        MwacStatusLastMonitoring,
        MWAC_EnablingInProgress,
        MWAC_Disabling,
        MWAC_Updating,
        MWAC_FINISHED_ENABLED_SUCCESS,
        MWAC_FINISHED_ENABLED_PRODUCT_FAILURE,
        MWAC_FINISHED_ENABLED_PRODUCT_INITIALIZING,
        MWAC_FINISHED_DISABLED_SUCCESS,
        MWAC_FINISHED_DISABLED_PRODUCT_FAILURE,
        MWAC_FINISHED_DISABLED_PRODUCT_INITIALIZING,
        /// <summary>
        /// Running equals On (2), and Stopped equals Off (1).
        /// </summary>
        MwacStatus_Running = MwacStatusOn,
        MwacStatus_Stopped = MwacStatusOff
    }

    public enum _MwacExclusionType
    {
        /// <summary>
        /// DOMAIN 0, FILE 1, PROCESS 2, WILDCARDS 3, IP address 4, URL 5. SpecificDomain is an
        /// alias of 0, and Application an alias of 2.
        /// </summary>
        MWAC_EXCLUSION_DOMAIN,
        MWAC_EXCLUSION_FILE,
        MWAC_EXCLUSION_PROCESS,
        MWAC_EXCLUSION_WILDCARDS,
        MalwareWebAnticamping_IPAddress,
        MwacExclusionURL,
        MalwareWebAnticamping_SpecificDomain = MWAC_EXCLUSION_DOMAIN,
        MalwareWebAnticamping_Application = MWAC_EXCLUSION_PROCESS
    }

    public enum _ExclusionEventType
    {
        /// <summary>
        /// Added 0, Removed 1, Updated 2, Cleared 3.
        /// </summary>
        MwacExclusionEventAdded,
        MwacExclusionEventRemoved,
        MwacExclusionEventUpdated,
        MwacExclusionEventCleared
    }

    /// <summary>
    /// No named members, so an action passed to SendReply is cast from an int.
    /// </summary>
    public enum _MWACAction
    {
    }

    public enum _MWACFeature
    {
    }

    public enum _BFPProtocolType
    {
        /// <summary>
        /// Only 0 has a name.
        /// </summary>
        BfpProtocolRDP
    }

    public enum _BGSettingsType
    {
        /// <summary>
        /// Mal 0, Scam 1, AdTracker 2, UserBlock 3.
        /// </summary>
        BgMal,
        BgScam,
        BgAdTracker,
        BgUserBlock
    }

    /// <summary>
    /// No named members, so browser ids from GetDefaultBrowser and GetDefaultBrowserEx can only be
    /// compared as numbers.
    /// </summary>
    public enum _WebBrowserID
    {
    }

    public enum _ArwState
    {
        /// <summary>
        /// Disabled 0, Enabled 1, restart needed 2, paused until reboot 3, error 4. The three
        /// aliases all equal 1.
        /// </summary>
        ArwStateDisabled,
        ArwStateEnabled,
        ARW_ENABLED_RESTART_NEEDED,
        ArwStatePausedUntilReboot,
        ARW_STATE_ERROR,
        ARW_ENABLED = ArwStateEnabled,
        ARW_STATE_ENABLED = ArwStateEnabled,
        ArwState_Enabled = ArwStateEnabled
    }

    public enum _ArwStateV2
    {
    }

    public enum _ArwStatus
    {
        /// <summary>
        /// DISABLED 0, ENABLED 1, EXPLOIT_PACK_DISABLED 2, PENDING 3, ERROR 4, then the progress
        /// and finished values from 5 to 12.
        /// </summary>
        ARW_STATUS_DISABLED,
        ARW_STATUS_ENABLED,
        ARW_STATUS_ENABLED_EXPLOIT_PACK_DISABLED,
        ARW_STATUS_PENDING,
        ARW_STATUS_ERROR,
        Arw_Disabling,
        Arw_Updating,
        ARW_FINISHED_ENABLED_SUCCESS,
        ARW_FINISHED_ENABLED_PRODUCT_FAILURE,
        ARW_FINISHED_ENABLED_PRODUCT_INITIALIZING,
        ARW_FINISHED_DISABLED_SUCCESS,
        ARW_FINISHED_DISABLED_PRODUCT_FAILURE,
        ARW_FINISHED_DISABLED_PRODUCT_INITIALIZING,
        /// <summary>
        /// Arw_EnablingInProgress equals PENDING (3). The RTP and MWAC status enums instead give
        /// their EnablingInProgress a value of its own, 5.
        /// </summary>
        Arw_EnablingInProgress = ARW_STATUS_PENDING,
        ArwStatus_Running = ARW_STATUS_ENABLED,
        ArwStatus_Stopped = ARW_STATUS_DISABLED
    }

    public enum _ArwStatusV2
    {
    }

    public enum _ArwExclusionType
    {
        /// <summary>
        /// FILE 0, FOLDER 1, ProcessPath 2. AntiRansomware_File_Dir is an alias of 0.
        /// </summary>
        ARW_EXCLUSION_FILE,
        ARW_EXCLUSION_FOLDER,
        AntiRansomware_ProcessPath,
        AntiRansomware_File_Dir = ARW_EXCLUSION_FILE
    }

    public enum _ArwExclusionEventType
    {
        /// <summary>
        /// ADD 0, REMOVE 1, UPDATE 2, CLEAR 3.
        /// </summary>
        ARW_EXCLUSION_EVENT_ADD,
        ARW_EXCLUSION_EVENT_REMOVE,
        ARW_EXCLUSION_EVENT_UPDATE,
        ARW_EXCLUSION_EVENT_CLEAR
    }

    public enum _ARWFeature
    {
    }

    public enum _AeState
    {
        /// <summary>
        /// Same five-state shape as the other controller states, from 0 (disabled) to 4
        /// (communication error).
        /// </summary>
        AeStateDisabled,
        AeStateEnabled,
        AE_ENABLED_RESTART_NEEDED,
        AeStatePausedUntilReboot,
        AeStateErrorCommunication,
        AE_ENABLED = AeStateEnabled,
        AeState_Enabled = AeStateEnabled
    }

    public enum _AeStatus
    {
        /// <summary>
        /// Disabled 0, Enabled 1, Warning 2, ProblematicApps 3, ErrorCommunication 4. The finished
        /// values 5 to 10 come before the progress values 11 to 13, the reverse of the order in
        /// _RTPStatus.
        /// </summary>
        AeDisabled,
        AeEnabled,
        AeWarning,
        AeProblematicApps,
        AeErrorCommunication,
        AE_FINISHED_ENABLED_SUCCESS,
        AE_FINISHED_ENABLED_PRODUCT_FAILURE,
        AE_FINISHED_ENABLED_PRODUCT_INITIALIZING,
        AE_FINISHED_DISABLED_SUCCESS,
        AE_FINISHED_DISABLED_PRODUCT_FAILURE,
        AE_FINISHED_DISABLED_PRODUCT_INITIALIZING,
        Ae_EnablingInProgress,
        Ae_Disabling,
        Ae_Updating,
        /// <summary>
        /// Running is 1 and Stopped is 0.
        /// </summary>
        AeStatus_Running = AeEnabled,
        AeStatus_Stopped = AeDisabled
    }

    public enum _AeOptionName
    {
        /// <summary>
        /// Nineteen options, numbered 0 to 18 in the order listed. GetAeOption, SetAeOption and
        /// GetAeOptionValidFamilies take these.
        /// </summary>
        AEOption_RopTopLevel,
        AEOption_RopCallerProtection,
        AEOption_RopCallerCheckProtection,
        AEOption_RopStackPivotProtection,
        AEOption_RopStackPivotFallbackProtection,
        AEOption_RopUnmanagedStackPivotProtection,
        AEOption_RopSimExecProtection,
        AEOption_RopMemProtProtection,
        AEOption_RopTrapEmuProtection,
        AEOption_MemoryScan,
        AEOption_FlowReserved,
        AEOption_AttackSurfaceReduction,
        AEOption_Ransomware,
        AEOption_ASR_APIRules,
        AEOption_ASR_PowerShellRules,
        AEOption_ASR_UserCredentialsTheftRules,
        AEOption_ASR_InjectionRules,
        AeOption_CfgCreateProcessBlockOverrideNonSepManagedMsOfficeChildProcess,
        _AeOptionBlockMacOfficeThreats
    }

    public enum _AeAppFamilyId
    {
        /// <summary>
        /// Browser 0, ChromeBasedBrowser 1, MediaPlayer 2, MsOffice 3, PdfReader 4, Other 5,
        /// FAMILY_DRABERIA 6.
        /// </summary>
        AeFamilyIdBrowser,
        AeFamilyIdChromeBasedBrowser,
        AeFamilyIdMediaPlayer,
        AeFamilyIdMsOffice,
        AeFamilyIdPdfReader,
        AeFamilyIdOther,
        FAMILY_DRABERIA,
        /// <summary>
        /// FAMILY_MICROSOFT is 3 and FAMILY_ADOBE 4; both unknown spellings are 5.
        /// </summary>
        FAMILY_MICROSOFT = AeFamilyIdMsOffice,
        FAMILY_ADOBE = AeFamilyIdPdfReader,
        FAMILY_UNKNOWN = AeFamilyIdOther,
        PROCESS_FAMILY_UNKNOWN = AeFamilyIdOther
    }

    public enum _AeExclusionEventType
    {
        /// <summary>
        /// Added 0, Removed 1, Cleared 2. There is no updated value, so Cleared is 2 here but 3 in
        /// _AeProtectedAppEventType.
        /// </summary>
        AeExclusionEventTypeAdded,
        AeExclusionEventTypeRemoved,
        AeExclusionEventTypeCleared
    }

    public enum _AeExploitListEventType
    {
        /// <summary>
        /// Added 0, Removed 1, Cleared 2.
        /// </summary>
        AeExploitListEventTypeAdded,
        AeExploitListEventTypeRemoved,
        AeExploitListEventTypeCleared
    }

    public enum _AeProtectedAppEventType
    {
        /// <summary>
        /// Added 0, Removed 1, Updated 2, Cleared 3.
        /// </summary>
        AeProtectedAppEventTypeAdded,
        AeProtectedAppEventTypeRemoved,
        AeProtectedAppEventTypeUpdated,
        AeProtectedAppEventTypeCleared
    }

    public enum _SProtState
    {
        /// <summary>
        /// Disabled 0, Enabled 1; the alias is also 1.
        /// </summary>
        SProtStateDisabled,
        SProtStateEnabled,
        _SProtStateEnabled = SProtStateEnabled
    }

    public enum _SProtStatus
    {
    }

    public enum _SpState
    {
    }

    public enum _SpOptionName
    {
    }

    public enum _SpStartMode
    {
        /// <summary>
        /// Lazy 0, early 1, model 2. This is the type of ISPControllerX.StartMode.
        /// </summary>
        SpStartModeLazy,
        _SpStartEarly,
        SpStartModeModel
    }

    public enum _VPNAutoConnectReason
    {
        /// <summary>
        /// WifiConnectedInsecure 0, EmailClientInitiatedNetworkAccess 1, PublicNetwork 2.
        /// InsecureWifi is an alias of 0.
        /// </summary>
        VPNCR_WifiConnectedInsecure,
        VPNCR_EmailClientInitiatedNetworkAccess,
        VPN_AUTOCONN_REASON_PublicNetwork,
        VPN_AUTOCONN_REASON_InsecureWifi = VPNCR_WifiConnectedInsecure
    }

    public enum _VPNConnectionMode
    {
        /// <summary>
        /// DIRECT 0, VPN_ENTRY_FULL 1.
        /// </summary>
        DIRECT,
        VPN_ENTRY_FULL
    }

    public enum _VPNConnectionRuleAction
    {
        /// <summary>
        /// RequireVpn 0, BypassVpn 1. The VPNCoRuleAction aliases map to the same two numbers.
        /// </summary>
        VPNConnectionRuleActionRequireVpn,
        VPNConnectionRuleActionBypassVpn,
        VPNCoRuleActionRequireVPN = VPNConnectionRuleActionRequireVpn,
        VPNCoRuleActionBypassVPN = VPNConnectionRuleActionBypassVpn
    }

    public enum _VPNConnectionRuleType
    {
        /// <summary>
        /// File path 0, IP address 1, port 2. The vcrt_ aliases map PROGRAM_NAME to the file path
        /// value.
        /// </summary>
        VPNConnectionRuleTypeFilePath,
        VPNConnectionRuleIpAddress,
        VPNConnectionRuleTypePortNumber,
        vcrt_PROGRAM_NAME = VPNConnectionRuleTypeFilePath,
        vcrt_IP = VPNConnectionRuleIpAddress,
        vcrt_PORT = VPNConnectionRuleTypePortNumber
    }

    public enum _VPNDriverType
    {
        /// <summary>
        /// Kernel 0, WireGuardNT 1.
        /// </summary>
        VPNCoDriverTypeKernel,
        VPNCoDriverTypeWireGuardNT
    }

    public enum _VPNConnectionState
    {
        /// <summary>
        /// 0 Disconnected, 1 Connecting, 2 Connected, 3 Disconnecting, 4 Paused, 5 Rerouting.
        /// </summary>
        VPNConnectionStateDisconnected,
        VPNConnectionStateConnecting,
        VPNConnectionStateConnected,
        VPNConnectionStateDisconnecting,
        VPNConnectionStatePaused,
        VPNConnectionStateRerouting
    }

    public enum _VPNIPAddressType
    {
        /// <summary>
        /// Public 0, Private 1.
        /// </summary>
        VPNIPAddressTypePublic,
        VPNIPAddressTypePrivate
    }

    public enum _VPNStatusCode
    {
        /// <summary>
        /// Success 0, NotEntitled 1.
        /// </summary>
        VPNStatusCodeSuccess,
        VPNStatusCodeNotEntitled
    }

    /// <summary>
    /// No named members, so BackendProvider values are numbers only.
    /// </summary>
    public enum _VPNBackendProvider
    {
    }

    public enum _CODATDatabaseMode
    {
        /// <summary>
        /// Only 0 has a name.
        /// </summary>
        CODATDatabaseMode_Deep
    }

    /// <summary>
    /// This enum and every enum below it have no named members. Each still holds any int by cast,
    /// and each defaults to 0.
    /// </summary>
    public enum _BackendAPIVersion
    {
    }

    public enum _CleanFeature
    {
    }

    public enum _ScanFeature
    {
    }

    public enum _CCWhiteListSourceV2
    {
    }

    public enum _DDSClassification
    {
    }

    public enum _ShurikenSdkClassification
    {
    }

    public enum _ShurikenSdkModelType
    {
    }
}
