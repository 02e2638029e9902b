using System;
using System.Threading.Tasks;
using PelvaZo.Core;
using PelvaZo.Services;
using PelvaZo.Services.Dto.ScamGuard;
using Prism.Commands;
using Prism.Mvvm;

namespace PelvaZo.ViewModels.ScamGuard;

/// <summary>
/// View model for tool output items.
/// </summary>
public class ToolOutputViewModel : BindableBase
{
    /// <summary>
    /// Type is set first in each factory, so the ReportCommand it builds sees the other values as
    /// they are assigned.
    /// </summary>
    private CapabilityType _type;
    private ScanProgress _status;
    private IndicatorVerdict? _verdict;
    /// <summary>
    /// Set only by FromReportIndicatorTool; for a Report item it is the only source of
    /// ReportedItemType, which is empty if it was never set.
    /// </summary>
    private string? _reportedItemType;
    private bool _isReported;
    private bool _isReporting;
    private DelegateCommand? _reportCommand;

    /// <summary>
    /// Gets or sets the unique identifier for this output item.
    /// </summary>
    public string Id { get; set; } = null!;

    /// <summary>
    /// Gets or sets the display name (e.g., "URL", "Phone", "Email", "Report").
    /// </summary>
    public string DisplayName { get; set; } = null!;

    /// <summary>
    /// Gets or sets the target value being analyzed (e.g., the actual URL or phone number).
    /// </summary>
    public string? TargetValue { get; set; }

    /// <summary>
    /// Gets or sets the tool type.
    /// </summary>
    public CapabilityType Type
    {
        get => _type;
        set
        {
            // Type also drives ShowReportButton, ReportedItemType and the command's can-execute
            // state, so each of these is raised here even when SetProperty sees no change.
            SetProperty(ref _type, value);
            RaisePropertyChanged(nameof(ShowReportButton));
            RaisePropertyChanged(nameof(ReportedItemType));
            ReportCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Gets or sets the progress status.
    /// </summary>
    public ScanProgress Status
    {
        get => _status;
        set
        {
            // A change to Completed is what lets ShowReportButton and ReportCommand turn on, so
            // both are refreshed here.
            SetProperty(ref _status, value);
            RaisePropertyChanged(nameof(IsCompleted));
            RaisePropertyChanged(nameof(ShowReportButton));
            ReportCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Gets whether the status is completed.
    /// </summary>
    public bool IsCompleted => Status == ScanProgress.Completed;

    /// <summary>
    /// Gets whether the Report button should be shown (Report type with completed status).
    /// </summary>
    public bool ShowReportButton => Type == CapabilityType.Report && IsCompleted;

    /// <summary>
    /// Gets or sets whether the indicator is currently being reported.
    /// </summary>
    public bool IsReporting
    {
        get => _isReporting;
        set
        {
            // Refreshing can-execute here greys out the button for as long as a report is running.
            SetProperty(ref _isReporting, value);
            ReportCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Gets or sets whether the indicator has been reported.
    /// </summary>
    public bool IsReported
    {
        get => _isReported;
        set
        {
            // The button label switches between "Report" and "Reported", so its text is refreshed
            // along with the command state.
            SetProperty(ref _isReported, value);
            RaisePropertyChanged(nameof(ReportButtonText));
            ReportCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Gets the display text for the Report button based on reported state.
    /// </summary>
    public string ReportButtonText => IsReported
        ? TranslationService.GetValue("Reported")
        : TranslationService.GetValue("Report");

    /// <summary>
    /// Gets or sets the verdict for completed queries.
    /// </summary>
    public IndicatorVerdict? Verdict
    {
        get => _verdict;
        set
        {
            // A null verdict, as on Report items or when the scan returned no result, makes
            // VerdictText an empty string.
            SetProperty(ref _verdict, value);
            RaisePropertyChanged(nameof(VerdictText));
        }
    }

    /// <summary>
    /// Gets the display text for the verdict.
    /// </summary>
    public string VerdictText => Verdict switch
    {
        IndicatorVerdict.Safe => TranslationService.GetValue("Safe"),
        IndicatorVerdict.Suspicious => TranslationService.GetValue("Suspicious"),
        IndicatorVerdict.Malicious => TranslationService.GetValue("Malicious"),
        IndicatorVerdict.Unknown => TranslationService.GetValue("Unknown"),
        _ => ""
    };

    /// <summary>
    /// Gets the display text for the item type in the reported success message.
    /// </summary>
    public string ReportedItemType => Type switch
    {
        CapabilityType.ScanURL => "URL",
        CapabilityType.ScanPhone => TranslationService.GetValue("Phone"),
        CapabilityType.ScanEmail => TranslationService.GetValue("Email"),
        CapabilityType.Report => _reportedItemType ?? "",
        _ => ""
    };

    /// <summary>
    /// Gets or sets the callback invoked when Report is requested.
    /// </summary>
    public Func<string, Task<bool>>? OnReportRequestedAsync { get; set; }

    /// <summary>
    /// Gets the report command.
    /// </summary>
    public DelegateCommand ReportCommand => _reportCommand ??= new DelegateCommand(
        async () => await ExecuteReportAsync(),
        CanExecuteReport);

    /// <summary>
    /// Creates a ToolOutputViewModel for a ScanURL tool.
    /// </summary>
    /// <param name="tool">The ScanURL tool output DTO.</param>
    /// <returns>A configured ToolOutputViewModel.</returns>
    public static ToolOutputViewModel FromScanURLTool(ScanURLToolOutput tool) => new()
    {
        Type = CapabilityType.ScanURL,
        Id = tool.Id,
        DisplayName = "URL",
        TargetValue = tool.Url,
        Status = tool.Status,
        Verdict = tool.Result?.Verdict
    };

    /// <summary>
    /// Creates a ToolOutputViewModel for a ScanPhone tool.
    /// </summary>
    /// <param name="tool">The ScanPhone tool output DTO.</param>
    /// <returns>A configured ToolOutputViewModel.</returns>
    public static ToolOutputViewModel FromScanPhoneTool(ScanPhoneToolOutput tool) => new()
    {
        Type = CapabilityType.ScanPhone,
        Id = tool.Id,
        DisplayName = TranslationService.GetValue("Phone"),
        TargetValue = tool.Phone,
        Status = tool.Status,
        Verdict = tool.Result?.Verdict
    };

    /// <summary>
    /// Creates a ToolOutputViewModel for a ScanEmail tool.
    /// </summary>
    /// <param name="tool">The ScanEmail tool output DTO.</param>
    /// <returns>A configured ToolOutputViewModel.</returns>
    public static ToolOutputViewModel FromScanEmailTool(ScanEmailToolOutput tool) => new()
    {
        Type = CapabilityType.ScanEmail,
        Id = tool.Id,
        DisplayName = TranslationService.GetValue("Email"),
        TargetValue = tool.Email,
        Status = tool.Status,
        Verdict = tool.Result?.Verdict
    };

    /// <summary>
    /// Creates a ToolOutputViewModel for a ReportIndicator tool.
    /// </summary>
    /// <param name="tool">The ReportIndicator tool output DTO.</param>
    /// <returns>A configured ToolOutputViewModel.</returns>
    public static ToolOutputViewModel FromReportIndicatorTool(ReportIndicatorToolOutput tool) => new()
    {
        Type = CapabilityType.Report,
        Id = tool.Id,
        DisplayName = TranslationService.GetValue("Report"),
        TargetValue = tool.IndicatorValue,
        Status = tool.Status,
        _reportedItemType = tool.IndicatorType switch
        {
            IndicatorType.Url => "URL",
            IndicatorType.Email => TranslationService.GetValue("Email"),
            IndicatorType.Phone => TranslationService.GetValue("Phone"),
            _ => TranslationService.GetValue("Unknown")
        }
    };

    /// <summary>
    /// Runs only for a Report item that is neither reported nor in flight, so a second click while
    /// a report is pending does nothing even if the button state has not refreshed yet.
    /// </summary>
    private async Task ExecuteReportAsync()
    {
        if (Type != CapabilityType.Report || IsReported || IsReporting)
            return;

        IsReporting = true;

        // A missing callback gives a null task, so this await depends on a handler having been set
        // first. Only a result of true marks the item as reported; false leaves it open for
        // another try.
        if (await OnReportRequestedAsync?.Invoke(Id)! == true)
        {
            IsReported = true;
        }

        // IsReporting is cleared whatever the outcome, so a failed report enables the button
        // again.
        IsReporting = false;
        // The IsReporting setter already raises this; the repeat is harmless and keeps the button
        // state current after IsReported may have changed.
        ReportCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// The Report button is enabled only for a Report item whose scan has completed, that has not
    /// been reported and has no report in flight.
    /// </summary>
    private bool CanExecuteReport()
    {
        return Type == CapabilityType.Report && IsCompleted && !IsReported && !IsReporting;
    }
}
