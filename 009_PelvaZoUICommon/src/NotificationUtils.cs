/*
 * Maps notification types and web threat categories to localized titles, descriptions and type
 * names, each by a switch that passes a key to TranslationService.GetValue. The Allowed* types
 * reuse the titles of their RtpBlock* counterparts. Their descriptions join a type name and a
 * shared sentence with a single space. Unmatched notification types resolve to the "Unknown" key,
 * while GetMWACThreatCategory returns an empty string instead. GetRtpTypeStr has no this modifier,
 * so it is called as NotificationUtils.GetRtpTypeStr(type). Its Malware, PUPType and PUMType keys
 * are the same ones GetDescription uses as prefixes.
 */
using PelvaZo.Services;
using PelvaZo.Services.Dto;

namespace PelvaZo.UICommon
{
    /// <summary>
    /// Utility class to translate notification type object to respective title or description
    /// </summary>
    public static class NotificationUtils
    {
        /// <summary>
        /// Get the full notification title
        /// </summary>
        public static string GetTitle(this NotificationType type)
        {
            // Several types share a title: AllowedMalware shows "MalwareBlocked" just like
            // RtpBlockMalware, and ArwFreemiumCtaAfterThreat shares "RansomwareBlocked" with
            // RtpBlockAnyArw. Only the descriptions tell these pairs apart.
            return type switch
            {
                NotificationType.RtpBlockMalware => TranslationService.GetValue("MalwareBlocked"),
                NotificationType.RtpBlockPup => TranslationService.GetValue("PUPBlockedFull"),
                NotificationType.RtpBlockPum => TranslationService.GetValue("PUMBlockedFull"),
                NotificationType.AllowedMalware => TranslationService.GetValue("MalwareBlocked"),
                NotificationType.AllowedPup => TranslationService.GetValue("PUPBlockedFull"),
                NotificationType.AllowedPum => TranslationService.GetValue("PUMBlockedFull"),
                NotificationType.RtpBlockAnyArw => TranslationService.GetValue("RansomwareBlocked"),
                NotificationType.ArwFreemiumCtaAfterThreat => TranslationService.GetValue("RansomwareBlocked"),
                NotificationType.BrowserProtection => TranslationService.GetValue("WebsiteBlockedDueTo"),
                NotificationType.RtpBlockExploit => TranslationService.GetValue("ExploitBlocked"),
                NotificationType.RdpBlocked => TranslationService.GetValue("RdpBlocked"),
                NotificationType.QuarantineRestore => TranslationService.GetValue("QuarantineItemRestored"),
                _ => TranslationService.GetValue("Unknown")
            };
        }

        /// <summary>
        /// Get the full notification description
        /// </summary>
        public static string GetDescription(this NotificationType type) =>
            type switch
            {
                NotificationType.RtpBlockMalware => TranslationService.GetValue("MalwareBlockedDescription"),
                NotificationType.RtpBlockPup => TranslationService.GetValue("PUPBlockedDescription"),
                NotificationType.RtpBlockPum => TranslationService.GetValue("PUMBlockedDescription"),
                NotificationType.AllowedMalware => TranslationService.GetValue("Malware") + " " + TranslationService.GetValue("RTPBlockNoLongerThreatDescription"),
                NotificationType.AllowedPup => TranslationService.GetValue("PUPType") + " " + TranslationService.GetValue("RTPBlockNoLongerThreatDescription"),
                NotificationType.AllowedPum => TranslationService.GetValue("PUMType") + " " + TranslationService.GetValue("RTPBlockNoLongerThreatDescription"),
                NotificationType.ArwFreemiumCtaAfterThreat => TranslationService.GetValue("ARWStoppedAndQuarantined"),
                NotificationType.RtpBlockAnyArw => TranslationService.GetValue("ARWStopped"),
                NotificationType.BrowserProtection => TranslationService.GetValue("WebsiteBlockExclusionsDescription"),
                NotificationType.RtpBlockExploit => TranslationService.GetValue("ExploitAttemptBlocked"),
                NotificationType.RdpBlocked => TranslationService.GetValue("RdbBlockedDescription"),
                NotificationType.QuarantineRestore => TranslationService.GetValue("QuarantineItemRestoredDescription"),
                _ => TranslationService.GetValue("Unknown")
            };

        /// <summary>
        /// Get the full notification description based on mwac category
        /// </summary>
        public static string GetMWACThreatCategory(this MWACThreatCategory type) =>
            type switch
            {
                MWACThreatCategory.EThreatAdware => TranslationService.GetValue("adware"),
                MWACThreatCategory.EThreatCompromised => TranslationService.GetValue("compromised"),
                MWACThreatCategory.EThreatExploit => TranslationService.GetValue("exploit"),
                MWACThreatCategory.EThreatFraud => TranslationService.GetValue("fraud"),
                MWACThreatCategory.EThreatHijack => TranslationService.GetValue("hijack"),
                MWACThreatCategory.EThreatMalvertising => TranslationService.GetValue("malvertising"),
                MWACThreatCategory.EThreatMalware => TranslationService.GetValue("malware"),
                MWACThreatCategory.EThreatPup => TranslationService.GetValue("PUP"),
                MWACThreatCategory.EThreatPharma => TranslationService.GetValue("pharma"),
                MWACThreatCategory.EThreatPhishing => TranslationService.GetValue("phishing"),
                MWACThreatCategory.EThreatRansomware => TranslationService.GetValue("ransomware"),
                MWACThreatCategory.EThreatRiskware => TranslationService.GetValue("riskware"),
                MWACThreatCategory.EThreatSpam => TranslationService.GetValue("spam"),
                MWACThreatCategory.EThreatSpyware => TranslationService.GetValue("spyware"),
                MWACThreatCategory.EThreatTrojan => TranslationService.GetValue("Trojan"),
                MWACThreatCategory.EThreatWorm => TranslationService.GetValue("worm"),
                MWACThreatCategory.BruteForceProtection => TranslationService.GetValue("Bruteforceprotection"),
                _ => ""
            };


        /// <summary>
        /// Get the RTP type based on the given type
        /// </summary>
        public static string GetRtpTypeStr(NotificationType type) =>
            type switch
            {
                NotificationType.RtpBlockMalware => TranslationService.GetValue("Malware"),
                NotificationType.RtpBlockPup => TranslationService.GetValue("PUPType"),
                NotificationType.RtpBlockPum => TranslationService.GetValue("PUMType"),
                NotificationType.AllowedMalware => TranslationService.GetValue("Malware"),
                NotificationType.AllowedPum => TranslationService.GetValue("PUMType"),
                NotificationType.AllowedPup => TranslationService.GetValue("PUPType"),
                _ => TranslationService.GetValue("Unknown")
            };
    }
}
