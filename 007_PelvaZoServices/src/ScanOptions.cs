/*
 * Holds one scan's settings in a record with settable properties, filled by object initializers or
 * copied with with-expressions.
 */
namespace PelvaZo.Services;

public record ScanOptions
{
    public string ScanType { get; set; }
    public bool ScanMemoryObjects { get; set; }
    public bool ScanStartupAndRegistry { get; set; }
    public bool ScanFileSystem { get; set; }
    public bool ScanArchives { get; set; }
    public bool ScanRookits { get; set; }
    public bool UseHeuristics { get; set; }
    public string PupHandling { get; set; }
    public string PumHandling { get; set; }
    /// <summary>
    /// Null unless set, since no default is given; record equality compares this array by
    /// reference, not by its contents.
    /// </summary>
    public string[] FilesToScan { get; set; }
}
