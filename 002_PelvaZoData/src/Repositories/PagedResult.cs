/*
 * Pairs a success flag with a list of result items.
 */
using System.Collections.Generic;

namespace PelvaZo.Data.Repositories;

public class PagedResult<TResult>
{
    public bool Success { get; set; }
    /// <summary>
    /// Null until a caller assigns it, since nothing here initializes it.
    /// </summary>
    public List<TResult> Result { get; set; }
}
