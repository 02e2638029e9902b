namespace PelvaZo.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// A program seen using the webcam, with its access history.
/// </summary>
public class WebcamAccessApp
{
    public int Id { get; set; }

    public string App { get; set; }

    public string InstallLocation { get; set; }

    public bool Alert { get; set; } = false;

    /// <summary>
    /// LastAccess is filled in by queries, not stored.
    /// </summary>
    [NotMapped] // Not needed in the database, but we want to include it in query results.
    public DateTime LastAccess { get; set; }

    public ICollection<WebcamAccessEvent> AccessEvents { get; set; } = new List<WebcamAccessEvent>();
}
