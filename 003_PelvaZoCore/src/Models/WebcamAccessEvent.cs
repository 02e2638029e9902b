/*
 * Records one timestamped webcam access, linked to its WebcamAccessApp by both a foreign-key id
 * and a navigation property.
 */
namespace PelvaZo.Core.Models;

using System;

public class WebcamAccessEvent
{
    public int Id { get; set; }

    public DateTime Timestamp { get; set; }

    public int WebcamAccessAppId { get; set; }

    public WebcamAccessApp WebcamAccessApp { get; set; }
}
