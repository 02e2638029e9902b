using System;
using PelvaZo.Core.Abstractions;
using PelvaZo.Core.Enums;
using PelvaZo.Services;

namespace PelvaZo.Models;

/// <summary>
/// One row of the detection history: a threat of a history report. A row is identified by the
/// report's file path, the threat ID and the location together. PossibleExclusionType is the
/// allow-list entry the row offers (UNKNOWN when it offers none); a website row keeps the IP as
/// AlternativeLocation when the location is the URL.
/// </summary>
public class HistoryItemDataModel
{
    public HistoryItemDataModel(HistoryReport<ReportSummary> parentReport, int id, string category, DateTime date,
        string detectionName, string result, string location, string alternativeLocation,
        CommonExclusionType possibleExclusionType)
    {
        ParentReport = parentReport;
        Id = id;
        Category = category;
        Date = date;
        DetectionName = detectionName;
        Result = result;
        Location = location;
        AlternativeLocation = alternativeLocation;
        PossibleExclusionType = possibleExclusionType;
    }

    public HistoryReport<ReportSummary> ParentReport { get; }
    public int Id { get; }
    public string Category { get; }
    public DateTime Date { get; }
    public string DetectionName { get; }
    public string Result { get; }
    public string Location { get; }
    public string AlternativeLocation { get; }
    public CommonExclusionType PossibleExclusionType { get; }
}
