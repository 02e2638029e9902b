/*
 * Defines bit flags for the app areas that can be locked, maps each flag or group to a localized
 * name, and decides whether an action needs the admin password. TamperProtectionLock checks the
 * RestrictAccess policy first. It then calls IsTamperLock, which needs both TimeLock and
 * IsTamperAreaLock to be true. TimeLock reads the shared static ProtectionActivationDateTime.
 * IsTamperAreaLock tests the mask against the policy's ProtectedAreas bitmask. If the area is
 * locked, a password dialog decides the result.
 */
using System;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Services.Dialogs;

namespace PelvaZo.UICommon
{
    public static class TamperProtectionUtils
    {
        // Scanner
        public const uint PROTECT_SCHEDULE = 0x00000001;
        public const uint PROTECT_REPORTS = 0x00000002;
        /// <summary>
        /// Group masks are ORs of single bits, here 0x1 | 0x2 = 0x3. IsTamperAreaLock treats a
        /// group as locked only if every one of its bits is set.
        /// </summary>
        public const uint PROTECT_SCANNER = PROTECT_SCHEDULE | PROTECT_REPORTS;

        // Settings
        public const uint PROTECT_SETTINGS_GENERAL = 0x00000004;
        public const uint PROTECT_SETTINGS_SCAN_AND_DETECTIONS = 0x00000008;
        public const uint PROTECT_SETTINGS_PROTECTION = 0x00000010;
        public const uint PROTECT_SETTINGS_VPN = 0x00000020;
        public const uint PROTECT_SETTINGS_NOTIFICATIONS = 0x00000040;
        /// <summary>
        /// Evaluates to 0x4 | 0x8 | 0x10 | 0x20 | 0x40 = 0x7C.
        /// </summary>
        public const uint PROTECT_SETTINGS = PROTECT_SETTINGS_GENERAL | PROTECT_SETTINGS_SCAN_AND_DETECTIONS | PROTECT_SETTINGS_PROTECTION | PROTECT_SETTINGS_VPN | PROTECT_SETTINGS_NOTIFICATIONS;

        // Shut-down & Uninstall
        public const uint PROTECT_SHUTDOWN_MB = 0x00000080;
        public const uint PROTECT_UNINSTALL_MB = 0x00000100;

        // RTP
        public const uint PROTECT_WEBPROTECTION = 0x00000200;
        public const uint PROTECT_MALWAREPROTECTION = 0x00000400;
        public const uint PROTECT_RANSOMWAREPROTECTION = 0x00000800;
        public const uint PROTECT_EXPLOITPROTECTION = 0x00001000;
        /// <summary>
        /// Evaluates to 0x200 | 0x400 | 0x800 | 0x1000 = 0x1E00.
        /// </summary>
        public const uint PROTECT_RTP = PROTECT_WEBPROTECTION | PROTECT_MALWAREPROTECTION | PROTECT_RANSOMWAREPROTECTION | PROTECT_EXPLOITPROTECTION;

        // Misc
        public const uint PROTECT_QUARANTINE = 0x00002000;
        public const uint PROTECT_HISTORY = 0x00004000;
        /// <summary>
        /// Evaluates to 0x2000 | 0x4000 | 0x8000 = 0xE000. It can use PROTECT_ALLOW_LIST before
        /// that constant is declared because const values do not depend on declaration order.
        /// </summary>
        public const uint PROTECT_DETECTIONS = PROTECT_QUARANTINE | PROTECT_HISTORY | PROTECT_ALLOW_LIST;

        public const uint PROTECT_ALLOW_LIST = 0x00008000;

        // All
        public const uint PROTECT_ALL = PROTECT_SCANNER | PROTECT_SETTINGS | PROTECT_SHUTDOWN_MB | PROTECT_RTP | PROTECT_DETECTIONS | PROTECT_ALLOW_LIST;

        /// <summary>
        /// Until this field is assigned it holds DateTime.MinValue, so TimeLock measures a huge
        /// span and returns true.
        /// </summary>
        public static DateTime ProtectionActivationDateTime;


        /// <summary>
        /// Areas that can be locked down. This is sorted according to the ordering of the elements as they appear in the UI
        /// </summary>
        public static string NameByMask(uint mask) =>
            mask switch
            {
                PROTECT_SCANNER => TranslationService.GetValue("Scanner"),
                PROTECT_SCHEDULE => TranslationService.GetValue("ScanScheduler"),
                PROTECT_REPORTS => TranslationService.GetValue("Reports"),
                PROTECT_SHUTDOWN_MB => TranslationService.GetValue("ShutDownDraberia"),
                PROTECT_SETTINGS => TranslationService.GetValue("Settings"),
                PROTECT_SETTINGS_GENERAL => TranslationService.GetValue("General"),
                PROTECT_SETTINGS_SCAN_AND_DETECTIONS => TranslationService.GetValue("ScanAndDetections"),
                PROTECT_SETTINGS_PROTECTION => TranslationService.GetValue("Protection"),
                PROTECT_SETTINGS_VPN => TranslationService.GetValue("VPN"),
                PROTECT_SETTINGS_NOTIFICATIONS => TranslationService.GetValue("Notifications"),
                PROTECT_UNINSTALL_MB => TranslationService.GetValue("UninstallDraberia"),
                PROTECT_WEBPROTECTION => TranslationService.GetValue("WebProtection"),
                PROTECT_MALWAREPROTECTION => TranslationService.GetValue("MalwareProtection"),
                PROTECT_RANSOMWAREPROTECTION => TranslationService.GetValue("RansomwareProtection"),
                PROTECT_EXPLOITPROTECTION => TranslationService.GetValue("ExploitProtection"),
                PROTECT_QUARANTINE => TranslationService.GetValue("Quarantine"),
                PROTECT_HISTORY => TranslationService.GetValue("History"),
                PROTECT_RTP => TranslationService.GetValue("RealTimeProtection"),
                PROTECT_DETECTIONS => TranslationService.GetValue("DetectionHistory"),
                PROTECT_ALLOW_LIST => TranslationService.GetValue("AllowList"),
                _ => TranslationService.GetValue("Unknown")
            };

        public static bool TimeLock()
        {
            // Uses local time. This is true only once more than 30 minutes have passed since
            // activation; at exactly 30 minutes it is still false.
            return (DateTime.Now - ProtectionActivationDateTime).TotalMinutes > 30;
        }

        public static bool IsTamperAreaLock(uint mask, uint protectedAreas)
        {
            // Every bit of mask must be present. For example, mask PROTECT_SCANNER (0x3) with
            // protectedAreas 0x1 gives 0x1, not 0x3, so the result is false. A mask of 0 always
            // yields true.
            return ((protectedAreas & mask) == mask);
        }

        public static bool IsTamperLock(uint mask, uint protectedAreas)
        {
            // The time check runs first, and the area bits are tested only after it has passed.
            return TimeLock() && IsTamperAreaLock(mask, protectedAreas);
        }

        /// <summary>
        /// Returns true when the caller must stop and false when it may proceed.
        /// </summary>
        public static bool TamperProtectionLock(IPoliciesService policiesService, IDialogService dialogService, uint mask)
        {
            // check if the protection feature is enabled (RestrictAccess)
            // and if the condition to prompt for the admin password is true
            bool locked = false;

            // Short-circuit evaluation means that, when RestrictAccess is false, no lock check or
            // dialog happens and the result stays false.
            if (policiesService.RestrictAccess && IsTamperLock(mask, policiesService.ProtectedAreas))
            {
                // Prompt for admin credential (has to be part of the current thread -> callback in setter of StartScanViewModel)
                dialogService.ShowDialog("TamperProtectionPasswordDialog", null, r =>
                {
                    // The returned value reflects this callback because Prism's ShowDialog is
                    // modal and runs the callback before it returns. Any result other than OK,
                    // such as Cancel or None, leaves the action locked.
                    if (r.Result != ButtonResult.OK)
                    {
                        // Do not go further unless the credential are proven correct
                        locked = true;
                    }
                });
            }

            // OK to proceed, either because we are not enforcing protection or because we were able to validate admin credentials
            return locked;
        }
    }
}
