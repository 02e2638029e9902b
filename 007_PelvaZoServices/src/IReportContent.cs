/*
 * Scan report data; every property is settable except DetectionLocalDateTime, which is read-only.
 */
using System;

namespace PelvaZo.Services;

public interface IReportContent
{
    string Id { set; get; }

    DateTime DetectionDateTime { set; get; }

    DateTime DetectionLocalDateTime { get; }

    int Detections { set; get; }

    Threat[] Threats { set; get; }
}
