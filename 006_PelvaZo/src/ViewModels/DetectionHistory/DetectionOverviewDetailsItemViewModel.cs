/*
 * Adapts one history report entry for display in a detection history list, keeping only the first
 * threat of the report and exposing its trace, website and exploit fields as read-only bindable
 * properties. Report path, type and date come straight from the entry, while DetectionType turns
 * the threat's object type into translated text.
 */
using System;
using System.Linq;
using PelvaZo.Services;
using Prism.Mvvm;

namespace PelvaZo.ViewModels.DetectionHistory;

/// <summary>
/// Detection overview report format
/// </summary>
public class DetectionOverviewDetailsItemViewModel : BindableBase
{

    #region Constructors
    /// <summary>
    /// When Threats is null or empty, _threat stays null, so every threat-based property then
    /// returns null.
    /// </summary>
    public DetectionOverviewDetailsItemViewModel(HistoryReport<ReportSummary> reportEntry)
    {
        _reportEntry = reportEntry;
        _threat = reportEntry.ReportContent.Threats?.FirstOrDefault();
    }
    #endregion

    #region Properties
    public string ReportPath => _reportEntry.FilePath;
    public Draberia.Protection.Interop._CCHistoryLogType ReportType => _reportEntry.Type;
    public DateTime Date => _reportEntry.ReportContent.DetectionLocalDateTime;
    public string DetectionType
    {
        get
        {
            if (_threat is null)
            {
                return TranslationService.GetValue("N/A");
            }

            string? objectType =  _threat.MainTrace?.ObjectType;
            WebsiteData? webData = _threat.MainTrace?.WebsiteData;
            // Only a website trace that carries website data is labeled by its direction; any
            // other object type, including null, goes to ReportUtils for conversion.
            if (webData is not null && objectType == "website")
            {
                if (!webData.IsInbound)
                {
                    return TranslationService.GetValue("Outbound");
                }
                else
                {
                    return TranslationService.GetValue("Inbound");
                }
            }
            
            return ReportUtils.ConvertDetectionItemType(objectType);
        }
    }
    /// <summary>
    /// These null-conditional chains give null when the trace or its nested data is missing.
    /// </summary>
    public string? DetectionThreat => _threat?.ThreatName;
    public string? DetectionLocation => _threat?.MainTrace?.ObjectPath;
    public int? DetectionId => _threat?.ThreatID;
    public string? DetectionDomain => _threat?.MainTrace?.WebsiteData?.Url;
    public string? DetectionIP => _threat?.MainTrace?.WebsiteData?.Ip;
    public int? DetectionPort => _threat?.MainTrace?.WebsiteData?.Port;
    public string? Action => _threat?.MainTrace?.ActionTaken;
    public string? ExploitLayer => _threat?.MainTrace?.ExploitData?.LayerText;
    #endregion

    #region Non-Public Members
    private readonly HistoryReport<ReportSummary> _reportEntry;
    private readonly Threat? _threat;
    #endregion
}
