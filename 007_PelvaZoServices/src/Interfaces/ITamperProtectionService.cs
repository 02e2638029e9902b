/*
 * Puts parts of the app behind a password: SetPassword stores it, SetProtection picks the
 * protected areas as a uint mask, and Unlock checks a password and returns bool. Each Is...Locked
 * query covers one area, and its promptForPasswordIfLocked flag asks for the password when that
 * area is locked. ProtectionChanged carries no data, so listeners query the lock states again.
 */
namespace PelvaZo.Services.Interfaces;

public interface ITamperProtectionService
{
    /// <summary>
    /// Passwords travel as SecureString rather than string, so the plaintext is not held in an
    /// ordinary immutable string.
    /// </summary>
    void SetPassword(System.Security.SecureString securePassword);
    void SetProtection(uint mask);
    bool Unlock(System.Security.SecureString securePassword);
    bool IsLocked();
    /// <summary>
    /// promptForPasswordIfLocked defaults to false, so a plain call only reports the lock state.
    /// </summary>
    bool IsShutDownDraberiaLocked(bool promptForPasswordIfLocked = false);
    bool IsScannerNodeLocked(bool promptForPasswordIfLocked = false);
    bool IsScanSchedulerLocked(bool promptForPasswordIfLocked = false);
    bool IsReportsLocked(bool promptForPasswordIfLocked = false);
    bool IsDetectionHistoryNodeLocked(bool promptForPasswordIfLocked = false);
    bool IsQuarantineLocked(bool promptForPasswordIfLocked = false);
    bool IsAllowListLocked(bool promptForPasswordIfLocked = false);
    bool IsHistoryLocked(bool promptForPasswordIfLocked = false);
    bool IsSettingsNodeLocked(bool promptForPasswordIfLocked = false);
    bool IsGeneralLocked(bool promptForPasswordIfLocked = false);
    bool IsScanAndDetectionsLocked(bool promptForPasswordIfLocked = false);
    bool IsProtectionLocked(bool promptForPasswordIfLocked = false);
    bool IsVpnLocked(bool promptForPasswordIfLocked = false);
    bool IsNotificationsLocked(bool promptForPasswordIfLocked = false);
    bool IsMySubscriptionLocked(bool promptForPasswordIfLocked = false);
    bool IsToolsLocked(bool promptForPasswordIfLocked = false);
    void ResetSettings();

    event Action ProtectionChanged;
}
