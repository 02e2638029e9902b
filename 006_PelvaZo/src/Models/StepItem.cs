/*
 * Declares two step records with position flags; StepItem is fully init-only, while
 * OmniscanStepItem lets its ordinal and first/last flags change after creation.
 */
namespace PelvaZo.Models;

public record StepItem
{
    public int Ordinal { get; init; }
    public int DisplayNumber { get; init; }
    public bool IsFirst { get; init; }
    public bool IsLast { get; init; }
}

public record OmniscanStepItem
{
    public string? ItemName { get; init; }
    public string? IconKey { get; init; }
    public int Ordinal { get; set; }
    public bool IsFirst { get; set; }
    public bool IsLast { get; set; }
}
