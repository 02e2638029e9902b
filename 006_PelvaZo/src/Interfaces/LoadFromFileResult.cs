/*
 * Holds the outcome of loading items from a file: success flag, item list and error text.
 */
using System.Collections.Generic;

namespace PelvaZo.Interfaces;

public record LoadFromFileResult<T>
{
    public bool Success { get; init; }
    public List<T> Data { get; init; }
    public string ErrorMessage { get; init; }

}
