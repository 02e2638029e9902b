/*
 * Names the two tabs of the allow-list backup and restore view.
 */
namespace PelvaZo.Enums;

public enum AllowListBackupRestoreTab
{
    Backup,
    Restore,
}
