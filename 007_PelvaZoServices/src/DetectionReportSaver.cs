/*
 * Builds a default file name for a history report and shows a save dialog through
 * IFileDialogService, remembering the chosen folder. ShowSaveDialog drives the flow:
 * GenerateFileName fills _fileName, the dialog opens at _saveLocation, and on OK
 * UpdateDefaultSavePath writes the new path to ScanSettings and to _saveLocation, so the next
 * dialog starts there. FileName stays null until ShowSaveDialog has run.
 */
using PelvaZo.Core.Abstractions;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;

namespace PelvaZo.Services;

public class DetectionReportSaver : IDetectionReportSaver
{
    private readonly IFileDialogService _fileDialogService;
    private readonly ICymeTro _settings;
    private string _fileName;
    private string _saveLocation;
    /// <summary>
    /// Pairs of label and pattern separated by '|', the format Windows Forms file dialogs expect.
    /// </summary>
    private readonly string _saveDialogNameFilter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

    public DetectionReportSaver(IFileDialogService fileDialogService, ICymeTro settings)
    {
        _fileDialogService = fileDialogService;
        _settings = settings;
        // Read once at construction; this instance does not see later changes to the setting made
        // elsewhere.
        _saveLocation = _settings.GetModel<ScanSettings>().DefaultReportSaveLocation;
    }

    public FileDialogResult ShowSaveDialog(HistoryReport<ReportDetails> reportEntry)
    {
        var saveResult = _fileDialogService.OpenSaveDialog(TranslationService.GetValue("SaveFile"), _saveDialogNameFilter, GenerateFileName(reportEntry), _saveLocation);
        // Only a confirmed dialog updates the stored location; cancelling leaves the settings
        // untouched.
        if (saveResult.DialogResult == System.Windows.Forms.DialogResult.OK)
            UpdateDefaultSavePath(_saveLocation, saveResult.SelectedPath, _settings);
        return saveResult;
    }

    public string FileName => _fileName;

    public string ReportSaveLocation => _saveLocation;

    private string GenerateFileName(HistoryReport<ReportDetails> reportEntry)
    {
        // Scan reports pick a label from the scan type string, and unknown scan types fall back to
        // the generic ScanReport label. Other log types get an empty label, which leaves two
        // spaces in the name.
        var logType = reportEntry.Type switch
        {
            _CCHistoryLogType.CCHistoryLogType_BlockList => TranslationService.GetValue("WebsiteBlockedReport"),
            _CCHistoryLogType.CCHistoryLogType_Exploit => TranslationService.GetValue("ExploitBlockedReport"),
            _CCHistoryLogType.CCHistoryLogType_Malware => TranslationService.GetValue("MalwareBlockedReport"),
            _CCHistoryLogType.CCHistoryLogType_Ransom => TranslationService.GetValue("RansomwareBlockedReport"),
            _CCHistoryLogType.CCHistoryLogType_Scan => reportEntry.ReportContent.SourceDetails.ScanOptions.ScanType switch
            {
                "custom" => TranslationService.GetValue("CustomScanReport"),
                "threat" => TranslationService.GetValue("ThreatScanReport"),
                "hyper" => TranslationService.GetValue("QuickScanReport"),
                "deep" => TranslationService.GetValue("DeepScanReport"),
                _ => TranslationService.GetValue("ScanReport")
            },
            _ => ""
        };

        // The time is converted to local time and formatted without colons, which Windows does not
        // allow in file names.
        _fileName = $"Draberia {logType} {reportEntry.ReportContent.DetectionDateTime.ToLocalTime():yyyy-MM-dd HHmmss}.txt";
        return _fileName;
    }

    private bool UpdateDefaultSavePath(string previousPath, string newPath, ICymeTro settings)
    {
        // Writing only when the path is non-empty and different avoids rewriting settings when the
        // user keeps the same folder.
        if (!string.IsNullOrEmpty(newPath) && previousPath != newPath)
        {
            settings.AddOrUpdate<ScanSettings>(s => s.DefaultReportSaveLocation = newPath);
            _saveLocation = newPath;
            return true;
        }
        return false;
    }
}
