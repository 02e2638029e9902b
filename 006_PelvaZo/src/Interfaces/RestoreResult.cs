/*
 * Holds the outcome of a restore: success flag, item count, file size and error text.
 */
namespace PelvaZo.Interfaces;

public record RestoreResult
{
    public bool Success { get; init; }
    public int ItemsCount { get; init; }
    public long FileSize { get; init; }

    public string ErrorMessage { get; init; }

}
