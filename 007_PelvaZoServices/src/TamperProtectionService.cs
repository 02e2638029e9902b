/*
 * Guards areas of the UI behind a password. The password, a bitmask of protected areas and a
 * RestrictAccess switch live in IPoliciesService, while the time of the last successful Unlock is
 * kept only in memory. An area is locked when three things hold: restriction is on, every bit of
 * its mask is set in ProtectedAreas, and no unlock has happened in the last 30 minutes. Each
 * Is...Locked method maps one area to a fixed mask. It either reports that state or, when asked,
 * shows a password dialog. SetPassword, SetProtection and ResetSettings all clear the unlock time,
 * so any change relocks at once.
 */
using PelvaZo.Core.Extensions;
using PelvaZo.Services.Interfaces;
using Prism.Services.Dialogs;
using System;
using System.Security;

namespace PelvaZo.Services
{
    public class TamperProtectionService : ITamperProtectionService
    {
        private readonly IPoliciesService _policiesService;
        private readonly IDialogService _dialogService;
        private readonly IDateTimeService _dateTimeService;
        /// <summary>
        /// DateTime.MinValue means "not unlocked". The span from it to now is far above 30 minutes,
        /// so IsLocked reports locked.
        /// </summary>
        private DateTime _unlockTimestamp;

        private const int MINUTES_TO_UNLOCK = 30;

        public TamperProtectionService(IPoliciesService policiesService, IDialogService dialogService, IDateTimeService dateTimeService)
        {
            _policiesService = policiesService;
            _dialogService = dialogService;
            _dateTimeService = dateTimeService;
            _unlockTimestamp = DateTime.MinValue;
        }

        public event Action ProtectionChanged;

        public void SetPassword(SecureString securePassword)
        {
            _policiesService.Password = securePassword.ToUnsecureString();
            // This turns restriction on even when ProtectedAreas is 0. IsTamperProtected still
            // needs the mask bits, so a zero mask protects nothing.
            _policiesService.RestrictAccess = true;
            _unlockTimestamp = DateTime.MinValue;
        }

        public void SetProtection(uint mask)
        {
            _policiesService.ProtectedAreas = mask;
            // A mask of 0 turns restriction off entirely. ProtectionChanged subscribers are told
            // only after the policy and unlock state are updated.
            _policiesService.RestrictAccess = mask != 0;
            _unlockTimestamp = DateTime.MinValue;
            ProtectionChanged?.Invoke();
        }

        public bool Unlock(SecureString securePassword)
        {
            var unsecurePassword = securePassword.ToUnsecureString();
            // Plain string equality against the stored password. On a mismatch the unlock time is
            // left as it was.
            if (_policiesService.Password == unsecurePassword)
            {
                _unlockTimestamp = _dateTimeService.UtcNow;
                return true;
            }

            return false;
        }

        public bool IsLocked()
        {
            var timeSinceUnlock = _dateTimeService.UtcNow - _unlockTimestamp;
            var timePermittedUnlock = new TimeSpan(0, MINUTES_TO_UNLOCK, 0);

            // The test is strictly greater, so exactly 30 minutes after an unlock still counts as
            // unlocked. Example: unlocked at 10:00, this is false at 10:30 and true at 10:30:01.
            // With RestrictAccess off it is always false.
            return _policiesService.RestrictAccess && timeSinceUnlock > timePermittedUnlock;
        }

        public bool IsShutDownDraberiaLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(128u);
            }

            return PromptForPasswordIfLocked(128u);
        }

        public bool IsScannerNodeLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                // 3 is 1 | 2, the scheduler and reports bits, so the scanner node is locked only
                // when both are protected.
                return IsTamperProtected(3u);
            }

            return PromptForPasswordIfLocked(3u);
        }

        public bool IsScanSchedulerLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(1u);
            }

            return PromptForPasswordIfLocked(1u);
        }

        public bool IsReportsLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(2u);
            }

            return PromptForPasswordIfLocked(2u);
        }

        public bool IsDetectionHistoryNodeLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                // 57344 is 8192 | 16384 | 32768, the quarantine, history and allow-list bits, and
                // all three must be protected.
                return IsTamperProtected(57344u);
            }

            return PromptForPasswordIfLocked(57344u);
        }

        public bool IsQuarantineLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(8192u);
            }

            return PromptForPasswordIfLocked(8192u);
        }

        public bool IsAllowListLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(32768u);
            }

            return PromptForPasswordIfLocked(32768u);
        }

        public bool IsHistoryLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(16384u);
            }

            return PromptForPasswordIfLocked(16384u);
        }

        public bool IsSettingsNodeLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                // 124 is 4 + 8 + 16 + 32 + 64. Those are the general, scan and detections,
                // protection, VPN and notifications bits.
                return IsTamperProtected(124u);
            }

            return PromptForPasswordIfLocked(124u);
        }

        public bool IsGeneralLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(4u);
            }

            return PromptForPasswordIfLocked(4u);
        }

        public bool IsScanAndDetectionsLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(8u);
            }

            return PromptForPasswordIfLocked(8u);
        }

        public bool IsProtectionLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(16u);
            }

            return PromptForPasswordIfLocked(16u);
        }

        public bool IsVpnLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(32u);
            }

            return PromptForPasswordIfLocked(32u);
        }

        public bool IsNotificationsLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(64u);
            }

            return PromptForPasswordIfLocked(64u);
        }

        public bool IsMySubscriptionLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(65536u);
            }

            return PromptForPasswordIfLocked(65536u);
        }

        public bool IsToolsLocked(bool promptForPasswordIfLocked = false)
        {
            if (!promptForPasswordIfLocked)
            {
                return IsTamperProtected(2097152u);
            }

            return PromptForPasswordIfLocked(2097152u);
        }

        public void ResetSettings()
        {
            _policiesService.Password = string.Empty;
            _policiesService.ProtectedAreas = 0;
            _policiesService.RestrictAccess = false;
            // Also clears TamperProtection, which the other methods of this class leave untouched.
            _policiesService.TamperProtection = false;
            _unlockTimestamp = DateTime.MinValue;
        }

        private bool IsTamperProtected(uint mask)
        {
            // (ProtectedAreas & mask) == mask requires every bit of the mask. Example:
            // ProtectedAreas = 1 with mask 3 gives 1 & 3 = 1, not 3, so the result is false.
            return _policiesService.RestrictAccess && ((_policiesService.ProtectedAreas & mask) == mask) && IsLocked();
        }

        private bool PromptForPasswordIfLocked(uint mask)
        {
            var locked = false;

            // The result is true only when the dialog closes with anything other than OK. An area
            // that is not locked, or an OK result, gives false. locked is read after ShowDialog
            // returns, so this relies on the dialog being modal, which means the callback has
            // already run.
            if (_policiesService.RestrictAccess && IsTamperProtected(mask) && IsLocked())
            {
                _dialogService.ShowDialog("TamperProtectionPasswordDialog", null, r =>
                {
                    if (r.Result != ButtonResult.OK)
                    {
                        locked = true;
                    }
                });
            }

            return locked;
        }
    }
}
