/*
 * Holds the outcome of a backup: success flag, file size and error text.
 */
namespace PelvaZo.Interfaces;

public record BackupResult
{
    public bool Success { get; init; }
    public long FileSize { get; init; }

    public string ErrorMessage { get; init; }


}
