using System.Collections.Generic;
using PelvaZo.Services.Enums.FileShredder;

namespace PelvaZo.Services;

/// <summary>
/// One file or folder on the shredder's list, with its size and shredding status.
/// </summary>
public record ShredderItem
{
    public int Id { get; init; }
    public ItemType Type { get; init; }
    public string Name { get; init; }
    public string Location { get; init; }
    public string Path { get; init; }
    public long SizeBytes { get; set; }
    public int FileCount { get; set; }
    public ItemStatus Status { get; set; }
    public IReadOnlyCollection<int> ErrorCodes { get; set; } = [];
}

/// <summary>
/// Totals of a shredding run: what is listed and what has been shredded so far.
/// </summary>
public record ShredDetails
{
    public long TotalSizeBytes { get; init; }
    public int TotalFileCount { get; init; }
    public long ShreddedSizeBytes { get; init; }
    public int ShreddedFileCount { get; init; }
    public double SizeProgressPercent => TotalSizeBytes == 0 ? 0 : ShreddedSizeBytes * 100.0 / TotalSizeBytes;
    public double FileProgressPercent => TotalFileCount == 0 ? 0 : ShreddedFileCount * 100.0 / TotalFileCount;
}
