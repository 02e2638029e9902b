/*
 * Holds items as strings in a list that starts empty and is assignable only during initialization.
 */
namespace PelvaZo.Services.Dto;

using System.Collections.Generic;

public class Mb4DismissedItems
{
    public List<string> Items { get; init; } = [];
}
