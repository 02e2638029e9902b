/*
 * Orders the backup flow states, from choosing a destination to completion or failure.
 */
namespace PelvaZo.Enums;

public enum AllowListBackupState
{
    SelectDestination,
    DestinationSelected,
    BackupInProgress,
    BackupCompleted,
    BackupFailed
}
