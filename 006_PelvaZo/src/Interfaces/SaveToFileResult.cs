/*
 * Holds the outcome of saving to a file: success flag and error text.
 */
namespace PelvaZo.Interfaces;

public record SaveToFileResult
{
    public bool Success { get; init; }
    public string ErrorMessage { get; init; }


}
