/*
 * Orders the restore flow states, from choosing a source to completion or failure.
 */
namespace PelvaZo.Enums;

public enum AllowListRestoreState
{
    SelectSource,
    SourceSelected,
    RestoreInProgress,
    RestoreCompleted,
    RestoreFailed
}
